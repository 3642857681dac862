// Stand-in for the Unity engine, not Unity itself: vectors, rotations (System.Numerics does the
// math), colours, random numbers and ray casts against sphere colliders.
using System;
using System.Linq;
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

        internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
        internal N.Vector3 Num => new N.Vector3(x, y, z);

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => Num.Length();
        public float sqrMagnitude => Num.LengthSquared();
        public Vector3 normalized => magnitude > 1e-5f ? this * (1f / magnitude) : new Vector3();

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.Num + b.Num);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.Num - b.Num);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.Num * d);
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        internal N.Quaternion m_q;

        internal Quaternion(N.Quaternion q)
        {
            m_q = q;
        }

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        /// <summary>Degrees; z first, then x, then y, as Unity turns.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            const float rad = MathF.PI / 180f;
            return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad));
        }

        /// <summary>Turns Vector3.forward onto the direction, keeping the world up.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward.sqrMagnitude < 1e-10f)
            {
                return identity;
            }
            N.Vector3 z = N.Vector3.Normalize(forward.Num);
            N.Vector3 x = N.Vector3.Cross(N.Vector3.UnitY, z);
            x = x.LengthSquared() < 1e-10f ? N.Vector3.UnitX : N.Vector3.Normalize(x);
            N.Vector3 y = N.Vector3.Cross(z, x);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
        }

        public static Quaternion Inverse(Quaternion q) => new Quaternion(N.Quaternion.Inverse(q.m_q));
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.m_q * b.m_q);
        public static Vector3 operator *(Quaternion q, Vector3 v) => new Vector3(N.Vector3.Transform(v.Num, q.m_q));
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
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Random
    {
        /// <summary>
        /// NextDouble stays below one, so the float Range here never returns max, unlike Unity's
        /// float Range, which can.
        /// </summary>
        static readonly System.Random s_random = new System.Random();

        /// <summary>The max is excluded.</summary>
        public static int Range(int min, int max) => s_random.Next(min, max);

        /// <summary>Both ends are included.</summary>
        public static float Range(float min, float max) => min + (float)s_random.NextDouble() * (max - min);

        /// <summary>Any hue, saturation and value, opaque.</summary>
        public static Color ColorHSV()
        {
            float h = Range(0f, 1f), s = Range(0f, 1f), v = Range(0f, 1f);
            Func<float, float> channel = n =>
            {
                float k = (n + h * 6f) % 6f;
                return v - v * s * Math.Max(0f, Math.Min(k, Math.Min(4f - k, 1f)));
            };
            return new Color(channel(5), channel(3), channel(1), 1f);
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest enabled sphere collider on an active object that the ray enters within
        /// maxDistance, on a layer of the mask (by default every layer but Ignore Raycast, 2).
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = ~4)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            N.Vector3 d = N.Vector3.Normalize(direction.Num);
            foreach (GameObject g in Engine.s_objects.Where(g => g.activeSelf && (layerMask & (1 << g.layer)) != 0))
            {
                // Only sphere colliders are hit here; Unity's Raycast hits every collider type.
                SphereCollider c = g.GetComponent<SphereCollider>();
                if (c == null || !c.enabled)
                {
                    continue;
                }
                N.Vector3 oc = g.transform.position.Num - origin.Num;
                float along = N.Vector3.Dot(oc, d);
                float inside = c.radius * c.radius - (oc.LengthSquared() - along * along);
                float t = along - MathF.Sqrt(Math.Max(inside, 0f));
                if (inside >= 0f && t >= 0f && t <= maxDistance && t < hitInfo.distance)
                {
                    hitInfo = new RaycastHit { transform = g.transform, distance = t };
                }
            }
            return hitInfo.transform != null;
        }
    }
}
