// Stand-in for the Unity engine's transform and math types: vectors, rotations kept as Euler angles,
// Mathf, a seeded Random, Bounds, Plane, Ray, Rect and Color.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 localEuler;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position, e = eulerAngles;
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
                // Only position and rotation are restored, so under a scaled parent the world
                // scale changes in this stub, unlike Unity, whose parent setter also adjusts
                // localScale to keep the world scale.
                position = p;
                eulerAngles = e;
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + Rotate(parent.eulerAngles, Vector3.Scale(parent.lossyScale, localPosition)); }
            set
            {
                if (parent == null)
                    localPosition = value;
                else
                {
                    Vector3 v = Unrotate(parent.eulerAngles, value - parent.position), s = parent.lossyScale;
                    localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
                }
            }
        }

        public Vector3 localEulerAngles
        {
            get { return localEuler; }
            set { localEuler = Normalize(value); }
        }

        public Vector3 eulerAngles
        {
            // World angles are the parent's angles plus the local ones, unlike Unity, which
            // composes the two rotations; the results agree only when both turn about the same
            // single axis.
            get { return parent == null ? localEuler : Normalize(parent.eulerAngles + localEuler); }
            set { localEuler = Normalize(parent == null ? value : value - parent.eulerAngles); }
        }

        public Quaternion localRotation
        {
            get { return Quaternion.Euler(localEuler); }
            set { localEulerAngles = value.eulerAngles; }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(eulerAngles); }
            set { eulerAngles = value.eulerAngles; }
        }

        public Vector3 lossyScale
        {
            get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation)
        {
            position += Rotate(eulerAngles, translation);
        }

        public void Rotate(Vector3 eulers)
        {
            // Adds the angles to the local Euler angles, unlike Unity, which multiplies the local
            // rotation by the new one; the results match only for turns about one shared axis.
            localEulerAngles = localEuler + eulers;
        }

        public void Rotate(Vector3 axis, float angle)
        {
            // Scaling the axis by the angle and treating the product as Euler angles matches
            // Unity's turn about an axis only for a unit axis along x, y or z.
            Rotate(axis * angle);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            float flat = Mathf.Sqrt(d.x * d.x + d.z * d.z);
            eulerAngles = new Vector3(-Mathf.Atan2(d.y, flat) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }

        static Vector3 Normalize(Vector3 e)
        {
            return new Vector3(((e.x % 360) + 360) % 360, ((e.y % 360) + 360) % 360, ((e.z % 360) + 360) % 360);
        }

        // Unity's order: z, then x, then y.
        internal static Vector3 Rotate(Vector3 e, Vector3 v)
        {
            return Axis(Axis(Axis(v, 2, e.z), 0, e.x), 1, e.y);
        }

        static Vector3 Unrotate(Vector3 e, Vector3 v)
        {
            return Axis(Axis(Axis(v, 1, -e.y), 0, -e.x), 2, -e.z);
        }

        static Vector3 Axis(Vector3 v, int axis, float degrees)
        {
            float c = Mathf.Cos(degrees * Mathf.Deg2Rad), s = Mathf.Sin(degrees * Mathf.Deg2Rad);
            if (axis == 0)
                return new Vector3(v.x, v.y * c - v.z * s, v.y * s + v.z * c);
            if (axis == 1)
                return new Vector3(v.x * c + v.z * s, v.y, -v.x * s + v.z * c);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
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

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        public static Vector3 Min(Vector3 a, Vector3 b) { return new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z)); }
        public static Vector3 Max(Vector3 a, Vector3 b) { return new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z)); }
        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp(t, 0, 1); return a + (b - a) * t; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 v && this == v; }
        public override int GetHashCode() { return (x, y, z).GetHashCode(); }
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    /// <summary>A rotation, kept as the Euler angles it was made from.</summary>
    public struct Quaternion
    {
        /// <summary>
        /// Keeps the angles exactly as given, so Euler(0, -90, 0).eulerAngles reads back as (0,
        /// -90, 0), where Unity gives (0, 270, 0).
        /// </summary>
        public Vector3 eulerAngles;

        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
        public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public const float Rad2Deg = (float)(180 / Math.PI);

        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
        public static float InverseLerp(float a, float b, float value) { return a == b ? 0 : Clamp((value - a) / (b - a), 0, 1); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
    }

    /// <summary>A xorshift generator whose whole state is the seed, so setting a seed gives the same sequence again.</summary>
    public static class Random
    {
        static int state = Environment.TickCount | 1;

        public static int seed
        {
            get { return state; }
            set { state = value == 0 ? 0x2545F491 : value; }
        }

        static uint Next()
        {
            uint x = (uint)state;
            x ^= x << 13;
            x ^= x >> 17;
            x ^= x << 5;
            state = (int)x;
            return x;
        }

        public static float value { get { return Next() / (float)uint.MaxValue; } }

        /// <summary>From min up to max, max excluded.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : min + (int)(Next() % (uint)(max - min));
        }

        /// <summary>From min to max, both included.</summary>
        public static float Range(float min, float max)
        {
            return min + value * (max - min);
        }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            extents = size / 2;
        }

        public Vector3 size { get { return extents * 2; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }

        public void Encapsulate(Bounds bounds)
        {
            Vector3 lo = Vector3.Min(min, bounds.min), hi = Vector3.Max(max, bounds.max);
            center = (lo + hi) / 2;
            extents = (hi - lo) / 2;
        }

        public bool Intersects(Bounds b)
        {
            return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
        }
    }

    public struct Plane
    {
        public Vector3 normal;
        public float distance;

        public Plane(Vector3 inNormal, float d)
        {
            // Stores the normal as given, unlike Unity, which normalizes it, so GetDistanceToPoint
            // here scales with the normal's length.
            normal = inNormal;
            distance = d;
        }

        public float GetDistanceToPoint(Vector3 point) { return Vector3.Dot(normal, point) + distance; }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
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

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1); } }
        /// <summary>
        /// Compares channels exactly, unlike Unity, whose Color equality allows a tiny tolerance.
        /// </summary>
        public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
        public static bool operator !=(Color x, Color y) { return !(x == y); }
        public override bool Equals(object other) { return other is Color c && this == c; }
        public override int GetHashCode() { return (r, g, b, a).GetHashCode(); }
    }
}
