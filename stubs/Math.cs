// Stand-in for the Unity engine's Vector3, Quaternion and Random: Unity's conventions (y up,
// z forward, left-handed), with the arithmetic handed on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => V.Length();

        internal N.Vector3 V => new N.Vector3(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.V + b.V);
        public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.V - b.V);
        public static Vector3 operator *(Vector3 a, float d) => From(a.V * d);
        public static Vector3 operator *(float d, Vector3 a) => From(a.V * d);

        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.V, b.V);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float d = Distance(current, target);
            return d <= maxDistanceDelta || d == 0 ? target : current + (target - current) * (maxDistanceDelta / d);
        }

        /// <summary>Turns the direction of a toward b and moves its length toward b's, by t in 0..1.</summary>
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            float la = a.magnitude, lb = b.magnitude;
            if (la == 0 || lb == 0) return a + (b - a) * t;
            N.Vector3 na = a.V / la, nb = b.V / lb;
            float angle = MathF.Acos(Math.Clamp(N.Vector3.Dot(na, nb), -1, 1));
            if (MathF.Sin(angle) < 1e-5f) return a + (b - a) * t;
            var dir = (na * MathF.Sin((1 - t) * angle) + nb * MathF.Sin(t * angle)) / MathF.Sin(angle);
            return From(dir * (la + (lb - la) * t));
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
        const float Deg = MathF.PI / 180;

        internal N.Quaternion Q => new N.Quaternion(x, y, z, w);
        static Quaternion From(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);

        public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.Q * b.Q);
        public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(N.Vector3.Transform(v.V, q.Q));

        /// <summary>z degrees about z, then x about x, then y about y.</summary>
        public static Quaternion Euler(float x, float y, float z) => From(N.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg));

        /// <summary>
        /// Nearly equal rotations give a small angle here, while Unity returns 0 once the dot
        /// product is within its tolerance of 1.
        /// </summary>
        public static float Angle(Quaternion a, Quaternion b) => 2 * MathF.Acos(Math.Min(Math.Abs(N.Quaternion.Dot(a.Q, b.Q)), 1)) / Deg;

        /// <summary>The rotation whose forward is forward and whose up leans toward upwards.</summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            // A zero forward normalizes to NaN here, while Unity logs that the viewing vector is
            // zero and returns identity.
            var f = N.Vector3.Normalize(forward.V);
            var r = N.Vector3.Normalize(N.Vector3.Cross(upwards.V, f));
            var u = N.Vector3.Cross(f, r);
            return From(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
        }

        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            float angle = Angle(from, to);
            return angle == 0 ? to : From(N.Quaternion.Slerp(from.Q, to.Q, Math.Min(1, maxDegreesDelta / angle)));
        }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do v = new Vector3(rng.NextSingle() * 2 - 1, rng.NextSingle() * 2 - 1, rng.NextSingle() * 2 - 1);
                while (v.magnitude > 1);
                return v;
            }
        }
    }
}
