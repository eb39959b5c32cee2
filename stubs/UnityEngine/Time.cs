// Stand-in for the Unity engine's Time: frames advance at the Engine's fixed step, scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        internal static float timeSinceLevelLoadStart;

        public static int renderedFrameCount
        {
            get { return frameCount; }
        }

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            time += deltaTime;
            unscaledTime += step;
            // This moves by the fixed step here, not by wall-clock time as in Unity.
            realtimeSinceStartup += step;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = unscaledDeltaTime = time = unscaledTime = realtimeSinceStartup = timeSinceLevelLoadStart = 0f;
            frameCount = 0;
        }
    }
}
