// Stand-in for the Unity 4 engine's math types (vectors, quaternion, matrix, Mathf, Random, Color),
// with real math, written from what the game's scripts call.
using System;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero { get { return new Vector2(0, 0); } }
	public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
	public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
	public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
	public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	/// <summary>
	/// Prints each part in the default float format, as (1, 2), and Vector3 and Quaternion below do
	/// the same; Unity prints one decimal place, as (1.0, 2.0).
	/// </summary>
	public override string ToString() { return "(" + x + ", " + y + ")"; }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	public static Vector3 one { get { return new Vector3(1, 1, 1); } }
	public static Vector3 right { get { return new Vector3(1, 0, 0); } }
	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

	public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistance) {
		Vector3 d = target - current;
		float m = d.magnitude;
		return m <= maxDistance || m == 0 ? target : current + d / m * maxDistance;
	}

	// Turns a towards b and blends their lengths; t is clamped to 0..1.
	public static Vector3 Slerp(Vector3 a, Vector3 b, float t) {
		t = Mathf.Clamp(t, 0, 1);
		double ma = a.magnitude, mb = b.magnitude;
		Vector3 lerp = a + (b - a) * t;
		if (ma == 0 || mb == 0) return lerp;
		double[] da = { a.x / ma, a.y / ma, a.z / ma }, db = { b.x / mb, b.y / mb, b.z / mb };
		double dot = da[0] * db[0] + da[1] * db[1] + da[2] * db[2];
		double[] side = { db[0] - da[0] * dot, db[1] - da[1] * dot, db[2] - da[2] * dot };
		double sin = Math.Sqrt(side[0] * side[0] + side[1] * side[1] + side[2] * side[2]);
		if (sin < 1e-9) return lerp;
		double angle = Math.Atan2(sin, dot) * t, m = ma + (mb - ma) * t;
		Func<int, float> axis = i => (float)((da[i] * Math.Cos(angle) + side[i] / sin * Math.Sin(angle)) * m);
		return new Vector3(axis(0), axis(1), axis(2));
	}
	public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

	// Degrees; applied about z, then x, then y.
	public static Quaternion Euler(float x, float y, float z) {
		return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
	}
	public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

	static Quaternion Axis(float ax, float ay, float az, float degrees) {
		double h = degrees * Math.PI / 360;
		float s = (float)Math.Sin(h);
		return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) {
		return new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator *(Quaternion q, Vector3 v) {
		Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
		return new Vector3(r.x, r.y, r.z);
	}
	public override string ToString() { return "(" + x + ", " + y + ", " + z + ", " + w + ")"; }
}

public struct Matrix4x4 {
	float[] m; // row major; a copy is made on write, so a copied matrix stays apart

	public float this[int row, int column] {
		get { return m == null ? 0 : m[row * 4 + column]; }
		set { m = m == null ? new float[16] : (float[])m.Clone(); m[row * 4 + column] = value; }
	}

	public static Matrix4x4 identity { get { return TRS(Vector3.zero, Quaternion.identity, Vector3.one); } }

	// Translation, rotation and scale; a point is scaled, then rotated, then moved.
	public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) {
		Matrix4x4 r = new Matrix4x4();
		Vector3[] axes = { q * new Vector3(s.x, 0, 0), q * new Vector3(0, s.y, 0), q * new Vector3(0, 0, s.z), pos };
		for (int c = 0; c < 4; c++) {
			r[0, c] = axes[c].x;
			r[1, c] = axes[c].y;
			r[2, c] = axes[c].z;
		}
		r[3, 3] = 1;
		return r;
	}

	public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) {
		Matrix4x4 r = new Matrix4x4();
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < 4; j++) {
				float sum = 0;
				for (int k = 0; k < 4; k++) sum += a[i, k] * b[k, j];
				r[i, j] = sum;
			}
		}
		return r;
	}

	public Vector3 MultiplyPoint(Vector3 p) {
		return new Vector3(this[0, 0] * p.x + this[0, 1] * p.y + this[0, 2] * p.z + this[0, 3],
			this[1, 0] * p.x + this[1, 1] * p.y + this[1, 2] * p.z + this[1, 3],
			this[2, 0] * p.x + this[2, 1] * p.y + this[2, 2] * p.z + this[2, 3]);
	}
}

public static class Mathf {
	public const float Rad2Deg = (float)(180 / Math.PI);
	public static float Abs(float f) { return Math.Abs(f); }
	public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
	public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }

	// A critically damped spring towards target over about smoothTime seconds, one frame long.
	public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime) {
		float omega = 2f / Math.Max(0.0001f, smoothTime), x = omega * Time.deltaTime;
		float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
		float change = current - target, temp = (currentVelocity + omega * change) * Time.deltaTime;
		currentVelocity = (currentVelocity - omega * temp) * decay;
		float output = target + (change + temp) * decay;
		if (target - current > 0 == output > target) {
			currentVelocity = 0;
			return target;
		}
		return output;
	}
}

public static class Random {
	internal static System.Random source = new System.Random();
	// The upper bound is excluded.
	public static int Range(int min, int max) { return source.Next(min, max); }
	/// <summary>
	/// Gives min up to but never max, since NextDouble stays below 1; Unity's float Range can also
	/// return max itself.
	/// </summary>
	public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color red { get { return new Color(1, 0, 0, 1); } }
	public static Color green { get { return new Color(0, 1, 0, 1); } }
	public static Color blue { get { return new Color(0, 0, 1, 1); } }
	public static Color white { get { return new Color(1, 1, 1, 1); } }
	public static Color grey { get { return new Color(.5f, .5f, .5f, 1); } }
	public static Color magenta { get { return new Color(1, 0, 1, 1); } }
	/// <summary>
	/// Prints each part in the default float format; Unity prints three decimal places, as
	/// RGBA(1.000, 0.000, 0.000, 1.000).
	/// </summary>
	public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
}

}
