// Stand-in for the Unity engine: random numbers, seeded anew by each Engine.Reset as Unity seeds each run.
namespace UnityEngine
{
	public static class Random
	{
		static int currentSeed;
		static System.Random rng = new System.Random();

		public static int seed
		{
			get { return currentSeed; }
			set { currentSeed = value; rng = new System.Random(value); }
		}

		public static int Range(int min, int max) => min < max ? rng.Next(min, max) : min;
	}
}
