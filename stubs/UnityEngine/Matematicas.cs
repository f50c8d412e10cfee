// Stand-in for Unity (UnityEngine): vectors, rotations, rects, colours and Mathf/Random with real maths.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        static Quaternion Eje(Vector3 eje, float grados)
        {
            double m = grados * Math.PI / 360, s = Math.Sin(m);
            return new Quaternion((float)(eje.x * s), (float)(eje.y * s), (float)(eje.z * s), (float)Math.Cos(m));
        }

        // Unity's order: z first, then x, then y
        public static Quaternion Euler(Vector3 e) => Eje(Vector3.up, e.y) * Eje(Vector3.right, e.x) * Eje(Vector3.forward, e.z);

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 ex = this * Vector3.right, ey = this * Vector3.up, ez = this * Vector3.forward;
                float sx = Mathf.Clamp(-ez.y, -1, 1);
                double ax = Math.Asin(sx), ay, az;
                if (Math.Abs(sx) < 0.99999f) { ay = Math.Atan2(ez.x, ez.z); az = Math.Atan2(ex.y, ey.y); }
                else { ay = Math.Atan2(-ex.z, ex.x); az = 0; }
                return new Vector3(Grados(ax), Grados(ay), Grados(az));
            }
            set { this = Euler(value); }
        }

        static float Grados(double r)
        {
            double g = r * 180 / Math.PI % 360;
            if (g < 0) g += 360;
            // Angles are rounded to four decimals, so an angle within rounding of 360 comes back
            // as 0. Unity returns the unrounded float.
            return (float)Math.Round(g, 4) % 360;
        }

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion LookRotation(Vector3 adelante)
        {
            float h = (float)Math.Sqrt(adelante.x * adelante.x + adelante.z * adelante.z);
            float yaw = (float)(Math.Atan2(adelante.x, adelante.z) * 180 / Math.PI);
            float pitch = (float)(Math.Atan2(-adelante.y, h) * 180 / Math.PI);
            return Euler(new Vector3(pitch, yaw, 0));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            double c = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (c < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); c = -c; }
            double ka = 1 - t, kb = t;
            if (c < 0.9995)
            {
                double ang = Math.Acos(c), s = Math.Sin(ang);
                ka = Math.Sin((1 - t) * ang) / s; kb = Math.Sin(t * ang) / s;
            }
            var q = new Quaternion((float)(ka * a.x + kb * b.x), (float)(ka * a.y + kb * b.y), (float)(ka * a.z + kb * b.z), (float)(ka * a.w + kb * b.w));
            float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public static float Abs(float f) => Math.Abs(f);
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static float Clamp01(float v) => Clamp(v, 0, 1);
        public static float InverseLerp(float a, float b, float v) => a != b ? Clamp01((v - a) / (b - a)) : 0;
        public static float Min(float a, float b) => a < b ? a : b;
        public static int Min(int a, int b) => a < b ? a : b;
        public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
        public static float Sign(float f) => f >= 0 ? 1 : -1;
    }

    public static class Random
    {
        public static System.Random generador = new System.Random();
        public static int Range(int min, int max) => max > min ? generador.Next(min, max) : min;
        /// <summary>
        /// NextDouble never reaches 1, so this stub never returns max. Unity's float Range can
        /// return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)generador.NextDouble() * (max - min);
    }
}
