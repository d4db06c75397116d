// A plain stand-in for the Unity engine's math types, written from the game's calls: Y up, Z
// forward, angles in degrees, Euler(x, y, z) = AngleAxis(y, up) * AngleAxis(x, right) *
// AngleAxis(z, forward). System.Numerics does the arithmetic.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        /// <summary>The angle in degrees between two directions.</summary>
        public static float Angle(Vector3 from, Vector3 to)
        {
            // A zero-length vector makes this NaN, unlike Unity, which returns 0 for it.
            float d = N.Vector3.Dot(N.Vector3.Normalize(from.Num), N.Vector3.Normalize(to.Num));
            return MathF.Acos(Math.Clamp(d, -1f, 1f)) * Mathf.Rad2Deg;
        }

        /// <summary>
        /// Turns current toward target by at most maxRadiansDelta; its length moves toward the
        /// target's by at most maxMagnitudeDelta.
        /// </summary>
        public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
        {
            float length = current.Num.Length(), targetLength = target.Num.Length();
            length += Math.Clamp(targetLength - length, -maxMagnitudeDelta, maxMagnitudeDelta);
            N.Vector3 axis = N.Vector3.Cross(current.Num, target.Num);
            float angle = Angle(current, target) * Mathf.Deg2Rad;
            if (axis.LengthSquared() < 1e-12f) return From(N.Vector3.Normalize(current.Num) * length);
            var turn = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), Math.Min(angle, maxRadiansDelta));
            return From(N.Vector3.Transform(N.Vector3.Normalize(current.Num), turn) * length);
        }

        internal N.Vector3 Num => new N.Vector3(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

        public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
    }

    public struct Quaternion
    {
        internal N.Quaternion q;

        Quaternion(N.Quaternion q) { this.q = q; }

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        public static Quaternion AngleAxis(float angle, Vector3 axis) =>
            new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.Num), angle * Mathf.Deg2Rad));

        public static Quaternion Euler(float x, float y, float z) =>
            AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);

        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        /// <summary>The Euler angles of this rotation, each in [0, 360).</summary>
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 r = this * Vector3.right, u = this * Vector3.up, f = this * Vector3.forward;
                float x = MathF.Asin(Math.Clamp(-f.y, -1f, 1f)), y = MathF.Atan2(f.x, f.z), z = MathF.Atan2(r.y, u.y);
                if (MathF.Abs(f.y) > 0.9999f) { y = MathF.Atan2(-r.z, r.x); z = 0; }
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
        }

        static float Degrees(float radians)
        {
            float d = radians * Mathf.Rad2Deg % 360;
            return d <= 0 ? (d + 360) % 360 : d;
        }

        public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);

        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            if (forward.Num.LengthSquared() < 1e-12f) return identity;
            N.Vector3 f = N.Vector3.Normalize(forward.Num), r = N.Vector3.Cross(upwards.Num, f);
            if (r.LengthSquared() < 1e-12f) return FromToRotation(Vector3.forward, forward);
            r = N.Vector3.Normalize(r);
            N.Vector3 u = N.Vector3.Cross(f, r);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(
                new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0f, 1f)));

        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            N.Vector3 f = N.Vector3.Normalize(fromDirection.Num), t = N.Vector3.Normalize(toDirection.Num);
            float d = N.Vector3.Dot(f, t);
            if (d > -0.999999f) return new Quaternion(N.Quaternion.Normalize(new N.Quaternion(N.Vector3.Cross(f, t), 1 + d)));
            N.Vector3 axis = N.Vector3.Cross(N.Vector3.UnitX, f);
            if (axis.LengthSquared() < 1e-6f) axis = N.Vector3.Cross(N.Vector3.UnitY, f);
            return new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), MathF.PI));
        }

        internal static Quaternion Inverse(Quaternion r) => new Quaternion(N.Quaternion.Inverse(r.q));

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
        public static Vector3 operator *(Quaternion r, Vector3 v) => Vector3.From(N.Vector3.Transform(v.Num, r.q));
    }

    public struct Matrix4x4
    {
        N.Matrix4x4 m;

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4
        {
            m = N.Matrix4x4.CreateScale(s.Num) * N.Matrix4x4.CreateFromQuaternion(q.q) * N.Matrix4x4.CreateTranslation(pos.Num)
        };

        public Matrix4x4 inverse
        {
            get { N.Matrix4x4.Invert(m, out N.Matrix4x4 i); return new Matrix4x4 { m = i }; }
        }

        public Vector3 MultiplyVector(Vector3 vector) => Vector3.From(N.Vector3.TransformNormal(vector.Num, m));
    }

    public static class Mathf
    {
        internal const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;

        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Random
    {
        /// <summary>
        /// Always seeded with 1, unlike Unity, whose generator starts from a different seed each
        /// run, so every test run draws the same numbers.
        /// </summary>
        internal static System.Random generator = new System.Random(1);

        /// <summary>A whole number from min up to, but not including, max.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

        public override string ToString() => FormattableString.Invariant($"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})");
    }
}
