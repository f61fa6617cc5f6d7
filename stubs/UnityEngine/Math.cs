// Stand-in for the Unity engine, written for this project: vectors and rotations, with the real arithmetic
// done by System.Numerics (Unity's left-handed axes: z forward, y up).
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        internal N.Vector3 Numeric => new N.Vector3(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.Numeric + b.Numeric);
        public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.Numeric - b.Numeric);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.Numeric, b.Numeric);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) =>
            From(N.Vector3.Lerp(a.Numeric, b.Numeric, Math.Clamp(t, 0f, 1f)));

        // Turns the direction of current toward target by at most maxRadiansDelta,
        // and moves its length toward target's by at most maxMagnitudeDelta.
        public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
        {
            var from = current.Numeric;
            var to = target.Numeric;
            float fromLength = from.Length(), toLength = to.Length();
            if (fromLength == 0 || toLength == 0)
            {
                var step = to - from;
                if (step.Length() > maxMagnitudeDelta) step = N.Vector3.Normalize(step) * maxMagnitudeDelta;
                return From(from + step);
            }
            var a = from / fromLength;
            var b = to / toLength;
            var angle = MathF.Acos(Math.Clamp(N.Vector3.Dot(a, b), -1f, 1f));
            var length = fromLength + Math.Clamp(toLength - fromLength, -maxMagnitudeDelta, maxMagnitudeDelta);
            if (angle <= maxRadiansDelta) return From(b * length);
            var axis = N.Vector3.Cross(a, b);
            if (axis.LengthSquared() < 1e-12f) axis = N.Vector3.Cross(a, N.Vector3.UnitY);
            if (axis.LengthSquared() < 1e-12f) axis = N.Vector3.Cross(a, N.Vector3.UnitX);
            var turn = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), maxRadiansDelta);
            return From(N.Vector3.Transform(a, turn) * length);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        // The rotation that turns world forward (z) to forward, keeping world up (y) up.
        public static Quaternion LookRotation(Vector3 forward)
        {
            var z = N.Vector3.Normalize(forward.Numeric);
            var x = N.Vector3.Cross(N.Vector3.UnitY, z);
            x = x.LengthSquared() < 1e-12f ? N.Vector3.UnitX : N.Vector3.Normalize(x);
            var y = N.Vector3.Cross(z, x);
            var q = N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
                x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1));
            return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };
        }
    }

    /// <summary>
    /// Bounds here holds only center and extents as plain fields, unlike Unity's, which also gives
    /// size, min and max derived from them.
    /// </summary>
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 extents;
    }

    /// <summary>
    /// Ray2D has no members in this stub, unlike Unity's, which carries an origin and a direction.
    /// </summary>
    public struct Ray2D
    {
    }

    /// <summary>
    /// RaycastHit2D is empty here, unlike Unity's, which reports the collider hit, the point, the
    /// normal and the distance.
    /// </summary>
    public struct RaycastHit2D
    {
    }
}
