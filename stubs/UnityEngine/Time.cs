// Stand-in for UnityEngine (Unity engine API), written from this project's calls.
namespace UnityEngine
{
    // Advanced by Engine.Step(dt).
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeSinceLevelLoad => time - Engine.s_levelLoadTime;
        /// <summary>
        /// Unsmoothed: the same as deltaTime, where Unity averages it over frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float fixedTime => time;
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedUnscaledDeltaTime => fixedDeltaTime;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int captureFramerate { get; set; }
    }
}
