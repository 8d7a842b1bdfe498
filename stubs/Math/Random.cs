// Stand-in for UnityEngine.Random (Unity engine random numbers), written from the game's calls.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();

        // Unity: starts the sequence over from a seed (the tests use it to replay the same traffic).
        public static void InitState(int seed) { lock (rng) rng = new System.Random(seed); }

        // Unity: a float in [0, 1], both ends inclusive.
        public static float value { get { lock (rng) return (float)(rng.Next(0, 16777217) / 16777216.0); } }

        // Float overload: min and max both inclusive.
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

        // Int overload: max exclusive; Unity returns min when max <= min (swapping when max < min).
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive == minInclusive) return minInclusive;
            lock (rng)
                return maxExclusive > minInclusive ? rng.Next(minInclusive, maxExclusive) : maxExclusive + 1 + rng.Next(0, minInclusive - maxExclusive);
        }
    }
}
