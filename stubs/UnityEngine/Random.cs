// Stand-in for UnityEngine.Random: a seedable System.Random. Range(int,int) excludes max, Range(float,float)
// includes both ends, value is in [0,1].
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Rng = new System.Random();

		public static void InitState(int seed) { s_Rng = new System.Random(seed); }

		public static int Range(int min, int max) { return max <= min ? min : s_Rng.Next(min, max); }

		public static float Range(float min, float max) { return min + (max - min) * value; }

		public static float value { get { return (float)(s_Rng.Next(0, 16777217) / 16777216.0); } }
	}
}
