// Stand-in for UnityEngine.Time (Unity engine): frame clock advanced by a fixed step of 1/60 s per frame
namespace UnityEngine
{
    /// <summary>
    /// Repeatable clock: PlayerLoop.RunFrame advances it by FrameStep (scaled by timeScale for time).
    /// FixedUpdate runs once a frame, so fixedDeltaTime is the same step.
    /// </summary>
    public static class Time
    {
        public const float FrameStep = 1f / 60f;

        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime => FrameStep * timeScale;
        public static float unscaledDeltaTime => FrameStep;
        public static float fixedDeltaTime { get; set; } = FrameStep;

        internal static void Advance()
        {
            time += FrameStep * timeScale;
            unscaledTime += FrameStep;
            realtimeSinceStartup += FrameStep;
            frameCount++;
        }

        internal static void Reset()
        {
            time = 0f;
            unscaledTime = 0f;
            realtimeSinceStartup = 0f;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = FrameStep;
        }
    }
}
