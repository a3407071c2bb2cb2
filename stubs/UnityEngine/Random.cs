// Stand-in for Unity: UnityEngine.Random.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random s_Random = new System.Random();

        // The upper bound is exclusive, as in Unity (Range(1, 2) is always 1).
        public static int Range(int min, int max)
        {
            return s_Random.Next(min, max);
        }
    }
}
