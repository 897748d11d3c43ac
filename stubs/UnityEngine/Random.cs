// Stand-in for Unity's UnityEngine.Random, written for this project.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();

        internal static void InitState(int seed) { rng = new System.Random(seed); }

        public static float value => (float)rng.NextDouble();

        // max is exclusive; min is returned when min == max.
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            if (min < max) return rng.Next(min, max);
            return min - rng.Next(0, min - max);
        }
    }
}
