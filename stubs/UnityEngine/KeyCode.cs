// Stand-in for UnityEngine.KeyCode (Unity engine): the keys and joystick buttons the game reads (Unity's numbers).
namespace UnityEngine
{
    public enum KeyCode
    {
        F1 = 282,
        F3 = 284,
        JoystickButton0 = 330,
        JoystickButton1 = 331,
        JoystickButton2 = 332,
        JoystickButton3 = 333,
        JoystickButton6 = 336,
        JoystickButton7 = 337
    }
}
