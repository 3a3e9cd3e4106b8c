// Stand-in for Unity's Time: a fixed step each frame, scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        public const float step = 1f / 30f;
        public static float timeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float fixedDeltaTime = step;
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            deltaTime = step * timeScale;
            time += deltaTime;
            frameCount++;
        }
    }
}
