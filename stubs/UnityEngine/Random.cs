// Stands in for Unity's UnityEngine.Random: not Unity. A seeded generator, so runs are deterministic;
// the int Range excludes its upper bound and the float Range includes it, as in Unity.
namespace UnityEngine
{
	public sealed class Random
	{
		static System.Random s_Random = new System.Random(1);

		public static float value { get { return (float)s_Random.NextDouble(); } }
		/// <summary>
		/// NextDouble stays below 1, so unlike Unity this never returns max.
		/// </summary>
		public static float Range(float min, float max) { return min + (max - min) * (float)s_Random.NextDouble(); }
		public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }

		internal static void Reset() { s_Random = new System.Random(1); }
	}
}
