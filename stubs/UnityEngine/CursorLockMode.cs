// Stand-in for UnityEngine.CursorLockMode (Unity engine): how the mouse cursor is held.
namespace UnityEngine
{
    public enum CursorLockMode
    {
        None = 0,
        Locked = 1
    }
}
