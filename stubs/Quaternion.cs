// Stand-in for Unity: Quaternion, a rotation; System.Numerics does the arithmetic.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		private N.Quaternion n { get { return new N.Quaternion(x, y, z, w); } }
		private static Quaternion From(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

		// Unity's order: z, then x, then y, in degrees.
		public static Quaternion Euler(float x, float y, float z)
		{
			float r = Mathf.PI / 180;
			return From(N.Quaternion.CreateFromYawPitchRoll(y * r, x * r, z * r));
		}

		// In degrees, each from 0 to 360.
		public Vector3 eulerAngles
		{
			get
			{
				float m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y), m12 = 2 * (y * z - w * x);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				float ax = (float)Math.Asin(Math.Clamp(-m12, -1f, 1f));
				float ay = (float)Math.Atan2(m02, m22);
				float az = (float)Math.Atan2(m10, m11);
				if (Math.Abs(m12) > 0.9999f)
				{
					ay = (float)Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
					az = 0;
				}
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
		}

		private static float Degrees(float radians)
		{
			// Rounding to four decimals is this stub's own; Unity's eulerAngles are not rounded.
			float d = (float)Math.Round(radians * 180 / Mathf.PI, 4) % 360;
			if (d < 0)
				d += 360;
			return d == 0 ? 0 : d;
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			return Euler(-(float)Math.Asin(f.y) * 180 / Mathf.PI, (float)Math.Atan2(f.x, f.z) * 180 / Mathf.PI, 0);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return From(N.Quaternion.Slerp(a.n, b.n, Math.Clamp(t, 0, 1)));
		}

		internal static Quaternion Inverse(Quaternion q) { return From(N.Quaternion.Inverse(q.n)); }

		public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.n * b.n); }

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.n);
			return new Vector3(r.X, r.Y, r.Z);
		}
	}
}
