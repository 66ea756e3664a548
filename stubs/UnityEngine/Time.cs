// Stand-in for UnityEngine.Time (Unity engine): clock values advanced by Engine.Frame at a fixed 60 frames a second.
namespace UnityEngine
{
    /// <summary>
    /// Clock that game code reads; unlike Unity, which measures real time, unscaledDeltaTime here
    /// is a fixed 1/60 second once unscaled time has started, and 0 before.
    /// </summary>
    public static class Time
    {
        internal const float FrameLength = 1f / 60f;
        internal static double scaledTime;
        internal static double unscaledTimeValue;
        internal static double fixedTimeValue;
        internal static float deltaValue;
        internal static bool inFixedStep;
        private static float scale = 1f;

        public static float fixedDeltaTime = 0.02f;

        public static float time
        {
            get { return inFixedStep ? (float)fixedTimeValue : (float)scaledTime; }
        }

        public static float deltaTime
        {
            get { return inFixedStep ? fixedDeltaTime : deltaValue; }
        }

        public static float unscaledTime
        {
            get { return (float)unscaledTimeValue; }
        }

        public static float unscaledDeltaTime
        {
            get { return unscaledTimeValue > 0 ? FrameLength : 0f; }
        }

        public static int frameCount
        {
            get { return Engine.frameCount; }
        }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value < 0f ? 0f : value; }
        }

        internal static void Reset()
        {
            scaledTime = 0;
            unscaledTimeValue = 0;
            fixedTimeValue = 0;
            deltaValue = 0f;
            inFixedStep = false;
            scale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
