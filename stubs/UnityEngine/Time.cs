// Stand-in for Unity: frame time; StandIn.Frame advances it.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }

        // Frame seconds added up unscaled: Time.timeScale does not slow it.
        public static float realtimeSinceStartup { get; internal set; }

        public static float timeScale { get; set; } = 1f;

        public static int frameCount { get; internal set; }
    }
}
