// Stand-in for UnityEngine.Screen (Unity engine): a 1920x1080 screen whose resolution and full-screen mode are kept as set.
namespace UnityEngine
{
    public static class Screen
    {
        private static int widthValue = 1920;
        private static int heightValue = 1080;
        private static FullScreenMode mode = FullScreenMode.FullScreenWindow;

        public static int width
        {
            get { return widthValue; }
        }

        public static int height
        {
            get { return heightValue; }
        }

        public static bool fullScreen
        {
            get { return mode != FullScreenMode.Windowed; }
            set { mode = value ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed; }
        }

        public static FullScreenMode fullScreenMode
        {
            get { return mode; }
            set { mode = value; }
        }

        public static Resolution currentResolution
        {
            get { return new Resolution { width = widthValue, height = heightValue }; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            SetResolution(width, height, fullscreen ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed);
        }

        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode)
        {
            // Unity applies a resolution change only when the current frame ends; this stub
            // updates width, height and mode at once.
            widthValue = width;
            heightValue = height;
            mode = fullscreenMode;
        }

        internal static void Reset()
        {
            SetResolution(1920, 1080, FullScreenMode.FullScreenWindow);
        }
    }
}
