// Stands in for Unity's value types, RectTransform, Sprite, Texture2D and the other small types
// that RaycastMask, CoinScript and MenuManager use.
using System;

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
    }

    /// <summary>A sprite's border: left, bottom, right, top.</summary>
    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public class Camera : Component { }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    /// <summary>position is the pivot's point on the screen; rect is relative to the pivot.</summary>
    public class RectTransform : Transform
    {
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Rect rect;
    }

    public static class RectTransformUtility
    {
        /// <summary>For a screen-space canvas (cam null): the point relative to the pivot.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = new Vector2(screenPoint.x - rect.position.x, screenPoint.y - rect.position.y);
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect textureRect;
        public Vector4 border;
    }

    public class Texture2D : Object
    {
        public readonly int width, height;
        public bool isReadable = true;
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        /// <summary>Coordinates outside the texture are clamped to its edge.</summary>
        public Color GetPixel(int x, int y)
        {
            if (!isReadable) throw new UnityException("Texture '" + name + "' is not readable");
            return pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
        }

        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
    }
}

// MenuManager imports these namespaces and calls nothing from them.
namespace UnityEngine.Purchasing { static class Unused { } }
namespace UnityEngine.Purchasing.Security { static class Unused { } }
