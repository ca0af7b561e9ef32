// Plain stand-in for the Unity engine: vectors, rotations, colours and random numbers.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y) : this(x, y, 0) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		internal static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 back => new Vector3(0, 0, -1);

		internal float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		// Equal within a tiny tolerance, as in Unity.
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && v == this;
		public override int GetHashCode() => HashCode.Combine(x, y, z);
		public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float max_delta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			if (m <= max_delta || m == 0)
				return target;
			return current + d / m * max_delta;
		}

		internal N.Vector3 n => new N.Vector3(x, y, z);
		internal static Vector3 of(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	/// <summary>A rotation; eulerAngles read back as they were set, normalised to [0, 360).</summary>
	public struct Quaternion
	{
		internal N.Quaternion q;
		Vector3 euler;

		/// <summary>
		/// The stored angles are returned as they were set. Unity works them out from the rotation
		/// instead, so an x of 100 set there reads back as (80, 180, 180).
		/// </summary>
		public Vector3 eulerAngles => euler;

		internal static Quaternion Euler(Vector3 e)
		{
			Quaternion r;
			r.euler = new Vector3(normal(e.x), normal(e.y), normal(e.z));
			const float rad = (float)(Math.PI / 180);
			r.q = N.Quaternion.CreateFromYawPitchRoll(e.y * rad, e.x * rad, e.z * rad);
			return r;
		}

		internal static Quaternion of(N.Quaternion q)
		{
			// Unity's order: z, then x, then y.
			N.Matrix4x4 m = N.Matrix4x4.CreateFromQuaternion(N.Quaternion.Normalize(q));
			const double deg = 180 / Math.PI;
			// The matrix is row-vector: m.Mij maps axis i into component j.
			double sx = Math.Clamp(-m.M32, -1f, 1f);
			double x = Math.Asin(sx), y, z;
			if (Math.Abs(sx) < 0.99999) {
				y = Math.Atan2(m.M31, m.M33);
				z = Math.Atan2(m.M12, m.M22);
			} else {
				y = Math.Atan2(-m.M13, m.M11);
				z = 0;
			}
			Quaternion r = Euler(new Vector3((float)Math.Round(x * deg, 4), (float)Math.Round(y * deg, 4), (float)Math.Round(z * deg, 4)));
			r.q = q;
			return r;
		}

		internal static float normal(float a)
		{
			a %= 360f;
			if (a < 0)
				a += 360f;
			return a >= 360f ? 0 : a;
		}
	}

	public static class Random
	{
		internal static System.Random source = new System.Random();
		/// <summary>
		/// NextDouble gives values in [0, 1), never 1, whereas Unity's Random.value includes 1 in
		/// its range.
		/// </summary>
		public static float value => (float)source.NextDouble();
	}
}
