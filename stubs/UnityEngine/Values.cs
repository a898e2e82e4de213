// Stand-in for Unity's value types and math (Vector3, Quaternion, Space, Mathf, Random, Rect):
// only the members that src/ and its host call. Rotations use System.Numerics, whose quaternion
// formulas give the same numbers as Unity's.
using System;
using Num = System.Numerics;

namespace UnityEngine
{
    public enum Space { World, Self }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        internal Vector3(Num.Vector3 v) : this(v.X, v.Y, v.Z)
        {
        }

        internal Num.Vector3 N
        {
            get { return new Num.Vector3(x, y, z); }
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public Vector3 normalized
        {
            get { return N.Length() > 1e-5f ? new Vector3(Num.Vector3.Normalize(N)) : zero; }
        }

        public void Scale(Vector3 scale)
        {
            x *= scale.x;
            y *= scale.y;
            z *= scale.z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.N + b.N);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.N - b.N);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.N * d);
        }

        public override string ToString()
        {
            return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Quaternion
    {
        internal Num.Quaternion q;

        internal Quaternion(Num.Quaternion q)
        {
            this.q = q;
        }

        public static Quaternion identity { get { return new Quaternion(Num.Quaternion.Identity); } }

        // Unity's order: z first, then x, then y.
        internal static Quaternion Euler(Vector3 e)
        {
            return new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(e.y * Mathf.Deg2Rad, e.x * Mathf.Deg2Rad, e.z * Mathf.Deg2Rad));
        }

        internal static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            return new Quaternion(Num.Quaternion.CreateFromAxisAngle(axis.normalized.N, angle * Mathf.Deg2Rad));
        }

        /// <summary>Read back from where the rotation sends forward, right and up; each in [0, 360).</summary>
        internal Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * Vector3.forward, r = this * new Vector3(1, 0, 0), u = this * Vector3.up;
                return new Vector3(Wrap(Math.Asin(Math.Clamp(-f.y, -1, 1))), Wrap(Math.Atan2(f.x, f.z)), Wrap(Math.Atan2(r.y, u.y)));
            }
        }

        static float Wrap(double radians)
        {
            // Rounds to four decimal places before wrapping, which Unity's eulerAngles does not,
            // so a reading such as 359.99997 comes back as 0 rather than just under 360.
            float degrees = (float)Math.Round(radians * Mathf.Rad2Deg, 4);
            return (degrees % 360 + 360) % 360;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.q * b.q);
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            return new Vector3(Num.Vector3.Transform(point.N, rotation.q));
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public const float Rad2Deg = (float)(180 / Math.PI);

        /// <summary>Lerps by t (held to 0..1) the shorter way around the circle.</summary>
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360 + 360) % 360;
            if (delta > 180)
                delta -= 360;
            return a + delta * Math.Clamp(t, 0, 1);
        }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)source.NextDouble() * (max - min);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
