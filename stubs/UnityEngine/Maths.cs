// Stand-in for the Unity engine: vectors, rotations, colours and random numbers, handed on to System.Numerics and System.Random.
using System;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal N.Vector3 n => new N.Vector3 (x, y, z);
		internal static Vector3 From (N.Vector3 v) => new Vector3 (v.X, v.Y, v.Z);
		internal float this [int i] => n [i];

		public static Vector3 up => new Vector3 (0, 1, 0);
		public float sqrMagnitude => n.LengthSquared ();

		public static Vector3 operator + (Vector3 a, Vector3 b) => From (a.n + b.n);
		public static Vector3 operator - (Vector3 a, Vector3 b) => From (a.n - b.n);
		public static Vector3 operator - (Vector3 a) => From (-a.n);
		public static Vector3 operator * (Vector3 a, float f) => From (a.n * f);
		/// <summary>
		/// Exact comparison of every component; Unity's == also counts vectors that differ by a
		/// tiny amount as equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) => a.n == b.n;
		public static bool operator != (Vector3 a, Vector3 b) => a.n != b.n;

		public static Vector3 MoveTowards (Vector3 from, Vector3 to, float step) {
			N.Vector3 d = to.n - from.n;
			return d.Length () <= step ? to : From (from.n + N.Vector3.Normalize (d) * step);
		}

		public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion {
		N.Quaternion q;

		Quaternion (N.Quaternion q) {
			this.q = q;
		}

		public static Quaternion identity => new Quaternion (N.Quaternion.Identity);

		// The rotation that turns the z axis toward forward, with no roll.
		public static Quaternion LookRotation (Vector3 forward) {
			if (forward.sqrMagnitude == 0) {
				return identity;
			}
			N.Vector3 f = N.Vector3.Normalize (forward.n);
			return new Quaternion (N.Quaternion.CreateFromYawPitchRoll (MathF.Atan2 (f.X, f.Z), -MathF.Asin (f.Y), 0));
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new Quaternion (N.Quaternion.Slerp (a.q, b.q, Math.Clamp (t, 0, 1)));
		public static Quaternion Inverse (Quaternion a) => new Quaternion (N.Quaternion.Inverse (a.q));
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (a.q * b.q);
		public static Vector3 operator * (Quaternion a, Vector3 v) => Vector3.From (N.Vector3.Transform (v.n, a.q));
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf {
		public const float Rad2Deg = 180 / MathF.PI;

		public static float Abs (float f) => MathF.Abs (f);
		public static float Clamp (float f, float min, float max) => Math.Clamp (f, min, max);
		public static float Atan2 (float y, float x) => MathF.Atan2 (y, x);
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		// The top is left out.
		public static int Range (int min, int max) => random.Next (min, max);
		/// <summary>
		/// max itself is never returned, since NextDouble stays below 1; Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range (float min, float max) => min + (float) random.NextDouble () * (max - min);

		public static Vector3 insideUnitSphere {
			get {
				Vector3 v;
				do {
					v = new Vector3 (Range (-1f, 1f), Range (-1f, 1f), Range (-1f, 1f));
				} while (v.sqrMagnitude > 1);
				return v;
			}
		}
	}
}
