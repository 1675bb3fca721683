// A plain stand-in of the Unity engine for running the game's scripts headless (no drawing, no sound output, no real physics).
using System;

namespace UnityEngine {

public struct Vector3 {
	public float x, y, z;
	public static readonly Vector3 forward = new Vector3(0, 0, 1), up = new Vector3(0, 1, 0);

	public Vector3 (float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public float sqrMagnitude { get { return x * x + y * y + z * z; } }
	public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
	public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
	public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 operator * (float d, Vector3 a) { return a * d; }
	public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

	public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
		Vector3 d = target - current;
		float m = d.magnitude;
		if (m <= maxDistanceDelta || m == 0)
			return target;
		return current + d / m * maxDistanceDelta;
	}
}

public struct Quaternion {
	public float x, y, z, w;
	public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

	internal Quaternion (float x, float y, float z, float w) {
		this.x = x;
		this.y = y;
		this.z = z;
		this.w = w;
	}

	static Quaternion Mul (Quaternion a, Quaternion b) {
		return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	static Quaternion Axis (float deg, float ax, float ay, float az) {
		double h = deg * Math.PI / 360;
		float s = (float)Math.Sin(h);
		return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
	}

	static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

	public static Quaternion Euler (Vector3 degrees) {
		return Mul(Axis(degrees.y, 0, 1, 0), Mul(Axis(degrees.x, 1, 0, 0), Axis(degrees.z, 0, 0, 1)));
	}

	public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
		t = Mathf.Clamp01(t);
		float d = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		if (d < 0) {
			d = -d;
			b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
		}
		float ka = 1 - t, kb = t;
		if (d < 0.9995f) {
			double th = Math.Acos(d), s = Math.Sin(th);
			ka = (float)(Math.Sin(ka * th) / s);
			kb = (float)(Math.Sin(t * th) / s);
		}
		Quaternion q = new Quaternion(a.x * ka + b.x * kb, a.y * ka + b.y * kb, a.z * ka + b.z * kb, a.w * ka + b.w * kb);
		float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		return n > 0 ? new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n) : identity;
	}

	public static Quaternion LookRotation (Vector3 forward, Vector3 up) {
		if (forward.sqrMagnitude == 0)
			return identity;
		Vector3 f = forward / forward.magnitude;
		Vector3 r = Cross(up, f);
		if (r.sqrMagnitude < 1e-12f)
			r = Cross(Math.Abs(f.y) < 0.9f ? Vector3.up : new Vector3(1, 0, 0), f);
		r = r / r.magnitude;
		Vector3 u = Cross(f, r);
		float tr = r.x + u.y + f.z;
		if (tr > 0) {
			float s = (float)Math.Sqrt(tr + 1) * 2;
			return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
		}
		if (r.x > u.y && r.x > f.z) {
			float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
			return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
		}
		if (u.y > f.z) {
			float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
			return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
		}
		float k = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
		return new Quaternion((f.x + r.z) / k, (f.y + u.z) / k, k / 4, (r.y - u.x) / k);
	}

	public static Vector3 operator * (Quaternion q, Vector3 v) {
		Vector3 a = new Vector3(q.x, q.y, q.z);
		Vector3 t = Cross(a, v) * 2;
		return v + t * q.w + Cross(a, t);
	}
}

public static class Mathf {
	public static float Clamp01 (float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }
	public static float Round (float f) { return (float)Math.Round(f); }
	public static float Clamp (float v, float min, float max) { return v < min ? min : v > max ? max : v; }
	public static int Max (int a, int b) { return a > b ? a : b; }
	public static float Abs (float f) { return Math.Abs(f); }
}

public struct Color {
	public float r, g, b, a;
	public static readonly Color white = new Color(1, 1, 1), red = new Color(1, 0, 0);

	public Color (float r, float g, float b, float a) {
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}

	public Color (float r, float g, float b) : this(r, g, b, 1) {}

	/// <summary>
	/// t is not clamped here, unlike Unity's Color.Lerp, which clamps it to 0..1.
	/// </summary>
	public static Color Lerp (Color a, Color b, float t) {
		return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
	}
}

public static class Random {
	static System.Random rng = new System.Random();
	/// <summary>
	/// NextDouble never returns 1, while Unity's Random.value can return 1.0 because its range is
	/// inclusive.
	/// </summary>
	public static float value { get { return (float)rng.NextDouble(); } }
	public static int seed { set { rng = new System.Random(value); } }
	public static int Range (int min, int maxExclusive) { return maxExclusive > min ? rng.Next(min, maxExclusive) : min; }
}

}
