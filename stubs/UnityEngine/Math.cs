// Stand-in for the Unity engine's vectors, rotations, colours and maths helpers.
using N = System.Numerics;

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

		public static Vector3 zero => default;

		public float magnitude => Mathf.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		internal static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistance)
		{
			float distance = Distance(current, target);
			return distance <= maxDistance ? target : current + (target - current) * (maxDistance / distance);
		}

		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	/// <summary>Euler angles in degrees, applied z, x, then y, as in Unity.</summary>
	public struct Quaternion
	{
		N.Quaternion q;

		public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad) };
		}

		public static Quaternion Inverse(Quaternion rotation) => new Quaternion { q = N.Quaternion.Inverse(rotation.q) };

		public static Quaternion operator *(Quaternion lhs, Quaternion rhs) => new Quaternion { q = lhs.q * rhs.q };

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			var v = N.Vector3.Transform(new N.Vector3(point.x, point.y, point.z), rotation.q);
			return new Vector3(v.X, v.Y, v.Z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red => new Color(1, 0, 0, 1);
	}

	public static class Mathf
	{
		public const float Deg2Rad = System.MathF.PI / 180;

		public static float Sqrt(float f) => System.MathF.Sqrt(f);

		/// <summary>
		/// System.Math.Clamp throws when min exceeds max, unlike Unity's Mathf.Clamp, which just
		/// compares.
		/// </summary>
		public static float Clamp(float value, float min, float max) => System.Math.Clamp(value, min, max);

		/// <summary>Goes from 0 up to length and back down as t grows.</summary>
		public static float PingPong(float t, float length)
		{
			// For negative t the remainder is negative and is returned as is, unlike Unity, which
			// first wraps t into 0 to 2 × length.
			float x = t % (2 * length);
			return x <= length ? x : 2 * length - x;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>From min up to max, max excluded.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}
}
