// Stand-in for UnityEngine: Random, backed by System.Random (int Range excludes max, float Range includes it).
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();

		public static int seed
		{
			set { rng = new System.Random(value); }
		}

		public static int Range(int min, int max)
		{
			if (min == max)
				return min;
			return min < max ? rng.Next(min, max) : rng.Next(max + 1, min + 1);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)rng.NextDouble();
		}
	}
}
