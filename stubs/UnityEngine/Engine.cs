// Stand-in for the Unity engine: time, screen, platform, log, maths and the attributes.
using System;

namespace UnityEngine
{
    public static class Time
    {
        // Set by the host's frame step.
        public static float unscaledDeltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }

        /// <summary>
        /// Width and height change at once here, whereas in Unity the new resolution takes effect
        /// only after the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        // Set by the host.
        public static RuntimePlatform platform { get; set; }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public override string ToString() => width + " x " + height;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    }

    public static class Mathf
    {
        public static float Min(float a, float b) => a < b ? a : b;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color black => new Color { a = 1 };
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public class ExecuteInEditMode : Attribute { }
    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// The bounds are dropped here, while Unity's RangeAttribute keeps them in its min and max
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }
}

namespace UnityEngine.UI
{
    // The engine's UI namespace, which SetAndroidResolution names; nothing of it is called.
    internal class Namespace { }
}
