// Stand-in for Unity: Random.
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random random = new System.Random();

		// The upper bound is excluded, as in Unity's int overload.
		public static int Range(int min, int max) { return min < max ? random.Next(min, max) : min; }
	}
}
