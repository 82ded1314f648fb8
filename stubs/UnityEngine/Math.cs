// Stand-in for Unity's engine (UnityEngine), not Unity: vectors, rotations, rectangles and colours.
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, whose eulerAngles is computed from the stored x, y, z and w and read back as
    /// angles from 0 to 360, this stub keeps the angles as a field, exactly as given or summed, so
    /// negative angles stay negative.
    /// </summary>
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static Vector3 operator /(Vector3 a, float d)
        {
            return new Vector3(a.x / d, a.y / d, a.z / d);
        }

        public override string ToString()
        {
            // Unity prints fixed decimals; here "0.##" drops trailing zeros, so (1.5, 0, 2) prints
            // as "(1.5, 0, 2)".
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    // a rotation is kept as its Euler angles in degrees; Transform.Rotate adds them
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public Quaternion(float x, float y, float z, float w)
        {
            float toDegrees = 180 / MathF.PI;
            eulerAngles = new Vector3(
                MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1)) * toDegrees,
                MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)) * toDegrees,
                MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z)) * toDegrees);
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion { eulerAngles = euler };
        }
    }

    public static class Mathf
    {
        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }

        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }

        public static int Min(int a, int b)
        {
            return Math.Min(a, b);
        }

        public static float Ceil(float f)
        {
            return MathF.Ceiling(f);
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public Vector2 center
        {
            get { return new Vector2(x + width / 2, y + height / 2); }
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }

    public struct Color
    {
        public static readonly Color black = new Color(0, 0, 0, 1);
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }
}
