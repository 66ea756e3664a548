// Stand-in for Rewired.ControllerType (Rewired input package): the kinds of controller.
namespace Rewired
{
    public enum ControllerType
    {
        Keyboard,
        Mouse,
        Joystick,
        Custom
    }
}
