// Stand-in for the Unity engine's maths, time and random numbers.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp(t, 0, 1); }

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static int Min(int a, int b) { return a < b ? a : b; }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		/// <summary>
		/// The numbers come from System.Random, so a seed gives a sequence unlike the one Unity's
		/// generator gives for the same seed.
		/// </summary>
		public static void InitState(int seed) { generator = new System.Random(seed); }

		/// <summary>From min to max - 1, as Unity's integer Range.</summary>
		public static int Range(int min, int max) { return generator.Next(min, max); }

		/// <summary>From 0 to 1, both ends included.</summary>
		public static float value { get { return (float)generator.Next(0, 1000001) / 1000000; } }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float unscaledDeltaTime { get; private set; }
		public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
		public static int frameCount { get; private set; }

		internal static void Advance(float seconds)
		{
			unscaledDeltaTime = seconds;
			frameCount++;
		}
	}
}
