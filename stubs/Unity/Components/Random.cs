// Stand-in for UnityEngine.Random (Unity engine): a System.Random that the stand-in can seed for repeatable runs.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>Restarts the sequence from a seed (tests seed it; the game itself calls no InitState).</summary>
        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>An int from min (included) to max (excluded); min when they are equal.</summary>
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            if (min < max) return generator.Next(min, max);
            return max + 1 + generator.Next(min - max);
        }

        /// <summary>A float from min to max, both included.</summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }
}
