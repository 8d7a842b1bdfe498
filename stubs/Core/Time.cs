// Stand-in for UnityEngine.Time (Unity engine core): frame and game time, advanced by the frame loop.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// This moves only as frames advance, while Unity's reads real time, which also passes
        /// within a frame.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static float timeScale = 1f;

        internal static void Reset() { deltaTime = time = unscaledDeltaTime = unscaledTime = 0; timeScale = 1f; }

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
    }
}
