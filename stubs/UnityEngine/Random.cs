// Stand-in for UnityEngine.Random (Unity engine): seedable deterministic random numbers
namespace UnityEngine
{
    /// <summary>Backed by System.Random; InitState(seed) restarts the sequence (PlayerLoop.Reset seeds 0).</summary>
    public static class Random
    {
        static System.Random s_Random = new System.Random(0);

        public static void InitState(int seed)
        {
            s_Random = new System.Random(seed);
        }

        /// <summary>min inclusive, max exclusive (returns min when max &lt;= min).</summary>
        public static int Range(int min, int max) => max <= min ? min : s_Random.Next(min, max);

        /// <summary>min and max inclusive.</summary>
        public static float Range(float min, float max) => min + (float)s_Random.NextDouble() * (max - min);
    }
}
