// Stand-in for the Unity engine's value types, assets and text enums: only the members that the
// project calls.
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// Value types with only the arithmetic the project uses, plus name-only assets and enums with
    /// few members.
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
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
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

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Color
    {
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

        public static Color black
        {
            get { return new Color(0, 0, 0, 1); }
        }

        public static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float x { get; set; }
        public float y { get; set; }
        public float width { get; set; }
        public float height { get; set; }
    }

    public struct Bounds
    {
        public Vector3 size { get; set; }
    }

    /// <summary>There is no asset database: a sprite is a blank placeholder with a name.</summary>
    public class Sprite : Object
    {
        /// <summary>
        /// Unity gives Sprite no public constructor; there, sprites come from assets or
        /// Sprite.Create.
        /// </summary>
        public Sprite(string name)
        {
            this.name = name;
        }

        public Bounds bounds { get; set; }
    }

    public class Material : Object
    {
    }

    public class Font : Object
    {
    }

    public enum FontStyle
    {
        Normal
    }

    public enum TextAnchor
    {
        UpperLeft
    }

    public enum HorizontalWrapMode
    {
        Wrap
    }

    public enum VerticalWrapMode
    {
        Truncate
    }

    public enum KeyCode
    {
        None,
        /// <summary>
        /// Escape is 1 here, whereas Unity's KeyCode.Escape is 27.
        /// </summary>
        Escape
    }
}
