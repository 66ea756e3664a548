// Stand-in for UnityEngine.FullScreenMode (Unity engine): how the game window fills the display.
namespace UnityEngine
{
    public enum FullScreenMode
    {
        FullScreenWindow = 1,
        Windowed = 3
    }
}
