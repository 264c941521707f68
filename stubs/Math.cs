// Stand-in for the Unity engine's value types and maths: Vector2, Vector3, Quaternion (a turn
// about z only), Color, Bounds, Mathf and Random.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 && (Vector3)o == this; }
		public override int GetHashCode () { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }

		public static Vector3 Scale (Vector3 a, Vector3 b) {
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp(t, 0, 1);
		}

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString () {
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	/// <summary>
	/// A rotation about the z axis only, in degrees, which is all a 2D game turns by.
	/// </summary>
	public struct Quaternion {
		public float z;
		public static readonly Quaternion identity = new Quaternion(0);

		internal Quaternion (float z) {
			this.z = z;
		}

		public static Quaternion Euler (Vector3 euler) {
			return new Quaternion(euler.z);
		}

		internal Vector3 Turn (Vector3 v) {
			double a = z * Math.PI / 180;
			float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
			return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color white = new Color(1, 1, 1), red = new Color(1, 0, 0), green = new Color(0, 1, 0);

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public float this[int index] {
			get { return index == 0 ? r : index == 1 ? g : index == 2 ? b : a; }
		}
	}

	public struct Bounds {
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public Vector3 extents { get { return size / 2; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public static class Mathf {
		public static float Floor (float f) { return (float)Math.Floor(f); }
		public static float Abs (float f) { return Math.Abs(f); }
		public static float Clamp (float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static void InitState (int seed) {
			random = new System.Random(seed);
		}

		/// <summary>In [min, max), and min when max is not above it.</summary>
		public static int Range (int min, int max) {
			return max <= min ? min : random.Next(min, max);
		}

		/// <summary>In [min, max].</summary>
		public static float Range (float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}
}
