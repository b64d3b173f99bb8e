// Stands in for UnityEngine.Time: simulated clock, advanced by Engine.Step (1/30 s per frame, scaled by timeScale).
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_time, s_unscaledTime, s_levelLoadTime;
        static float s_timeScale = 1f;
        static int s_frameCount;

        public static float timeScale { get => s_timeScale; set => s_timeScale = value < 0 ? 0 : value; }
        public static float deltaTime => Engine.FrameSeconds * s_timeScale;
        /// <summary>
        /// Starts at one frame's length, not Unity's default of 0.02 seconds.
        /// </summary>
        public static float fixedDeltaTime { get; set; } = Engine.FrameSeconds;
        public static float time => (float)s_time;
        public static float unscaledTime => (float)s_unscaledTime;
        public static float realtimeSinceStartup => (float)s_unscaledTime;
        public static float timeSinceLevelLoad => (float)(s_time - s_levelLoadTime);
        public static int frameCount => s_frameCount;

        internal static void Advance()
        {
            s_frameCount++;
            s_time += Engine.FrameSeconds * (double)s_timeScale;
            s_unscaledTime += Engine.FrameSeconds;
        }
        internal static void ResetClock()
        {
            s_time = s_unscaledTime = s_levelLoadTime = 0;
            s_frameCount = 0;
            s_timeScale = 1f;
            fixedDeltaTime = Engine.FrameSeconds;
        }
    }
}
