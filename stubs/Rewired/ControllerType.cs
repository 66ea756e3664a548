// Stand-in for Rewired.ControllerType (Rewired input package): the kind of a controller; none is named, as nothing asks for one.
namespace Rewired
{
    public enum ControllerType
    {
    }
}
