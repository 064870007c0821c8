// Stand-in for the Unity engine's value types and maths: Vector2, Vector3, Color, Mathf and Random.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1f, 1f, 1f);
		public static Color green => new Color(0f, 1f, 0f);
	}

	public static class Mathf
	{
		public static float Floor(float f) => (float)System.Math.Floor(f);
		public static float Ceil(float f) => (float)System.Math.Ceiling(f);
		public static float Abs(float f) => System.Math.Abs(f);
		public static int Min(int a, int b) => System.Math.Min(a, b);
		public static int Max(int a, int b) => System.Math.Max(a, b);
		public static float Clamp01(float t) => t < 0f ? 0f : t > 1f ? 1f : t;
		public static float Repeat(float t, float length) => t - Floor(t / length) * length;

		public static float SmoothStep(float from, float to, float t)
		{
			t = Clamp01(t);
			t = -2f * t * t * t + 3f * t * t;
			return to * t + from * (1f - t);
		}

		/// <summary>Goes the shorter way round, as angles do.</summary>
		public static float LerpAngle(float a, float b, float t)
		{
			float roznica = Repeat(b - a, 360f);
			if (roznica > 180f)
				roznica -= 360f;
			return a + roznica * Clamp01(t);
		}
	}

	/// <summary>
	/// Unity's float Range can return max itself, but here NextDouble stays below 1, so max comes
	/// back only when the float rounds up.
	/// </summary>
	public static class Random
	{
		static readonly System.Random los = new System.Random();

		/// <summary>The upper bound is left out.</summary>
		public static int Range(int min, int max) => max > min ? los.Next(min, max) : min;

		/// <summary>Both bounds are included.</summary>
		public static float Range(float min, float max) => min + (float)los.NextDouble() * (max - min);
	}
}
