// Stand-in for Unity: frame time; StandIn.Frame advances it (settable so a host or test can set it).
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; set; }

        public static float deltaTime { get; set; }

        public static float fixedTime { get; set; }

        public static float realtimeSinceStartup { get; set; }

        public static float timeScale { get; set; } = 1f;

        public static int frameCount { get; set; }
    }
}
