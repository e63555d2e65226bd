// Stand-in for the engine's random number source (repeatable after InitState).
using System;

namespace UnityEngine
{
    public static class Random
    {
        const int Steps = 1 << 24;
        static System.Random rng = new System.Random();

        public static void InitState(int seed) { rng = new System.Random(seed); }

        // In 0..1, both ends included.
        public static float value => rng.Next(0, Steps + 1) / (float)Steps;

        // The maximum is excluded; with the bounds reversed the result lies in (max, min].
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            return min < max ? rng.Next(min, max) : rng.Next(max + 1, min + 1);
        }

        // Both ends included.
        public static float Range(float min, float max)
        {
            float t = value;
            return t >= 1f ? max : t <= 0f ? min : min + (max - min) * t;
        }

        // Uniformly distributed inside the unit circle.
        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = rng.NextDouble() * 2.0 * Math.PI;
                double r = Math.Sqrt(rng.NextDouble());
                return new Vector2((float)(r * Math.Cos(angle)), (float)(r * Math.Sin(angle)));
            }
        }
    }
}
