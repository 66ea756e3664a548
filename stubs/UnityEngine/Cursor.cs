// Stand-in for UnityEngine.Cursor (Unity engine): mouse cursor visibility and lock, kept as set.
namespace UnityEngine
{
    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState = CursorLockMode.None;
    }
}
