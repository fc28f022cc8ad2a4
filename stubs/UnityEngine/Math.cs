// Stand-in for Unity's math types (Vector2, Vector3, Mathf, Random): only the members the game calls.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public float magnitude { get { return Mathf.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }

		public static Vector3 Lerp (Vector3 from, Vector3 to, float t)
		{
			t = Mathf.Clamp01 (t);
			return from + (to - from) * t;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 delta = target - current;
			float distance = delta.magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + delta / distance * maxDistanceDelta;
		}

		public override string ToString () { return "(" + x.ToString ("0.00") + ", " + y.ToString ("0.00") + ", " + z.ToString ("0.00") + ")"; }
	}

	public static class Mathf
	{
		public static float Abs (float f) { return System.Math.Abs (f); }
		public static float Sqrt (float f) { return (float)System.Math.Sqrt (f); }
		public static float Clamp01 (float f) { return f < 0 ? 0 : f > 1 ? 1 : f; }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();

		// The upper bound is excluded, as Unity's int Range does.
		public static int Range (int min, int max) { return generator.Next (min, max); }

		/// <summary>
		/// This gives min up to but never max, since NextDouble stays below 1; Unity's float Range
		/// includes max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)generator.NextDouble () * (max - min); }
	}
}
