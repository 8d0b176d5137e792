// Stand-in for the Unity engine's rendering: no renderer runs here; textures have a size and a
// format, materials keep what is set on them, and every draw is recorded for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        public string name;

        // Stands for the shader asset assigned in the inspector.
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public readonly Shader shader;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Material(Shader shader) { this.shader = shader; }

        public void SetTexture(string name, Texture value) => values[name] = value;
        public void SetFloat(string name, float value) => values[name] = value;
        public void SetVector(string name, Vector4 value) => values[name] = value;
        public Texture GetTexture(string name) => (Texture)values[name];
        public float GetFloat(string name) => (float)values[name];
    }

    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum RenderTextureFormat { ARGB32, Default }

    public class Texture : Object
    {
        public int width, height;
        public FilterMode filterMode;
    }

    public class Texture2D : Texture
    {
        public TextureWrapMode wrapMode;
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
        // The temporaries handed out and not yet released.
        public static readonly HashSet<RenderTexture> held = new HashSet<RenderTexture>();
        public RenderTextureFormat format;

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format = RenderTextureFormat.Default)
        {
            this.width = width;
            this.height = height;
            this.format = format;
        }

        public static RenderTexture GetTemporary(int width, int height, int depth, RenderTextureFormat format = RenderTextureFormat.Default)
        {
            var rt = new RenderTexture(width, height, depth, format);
            held.Add(rt);
            return rt;
        }

        public static void ReleaseTemporary(RenderTexture rt) => held.Remove(rt);
    }

    public static class Graphics
    {
        public record Draw(Texture source, RenderTexture destination, Material material, int pass);

        public static readonly List<Draw> draws = new List<Draw>();

        public static void Blit(Texture source, RenderTexture destination, Material material = null, int pass = -1)
            => draws.Add(new Draw(source, destination, material, pass));
    }

    public static class GUI
    {
        // What this frame's OnGUI drew: a texture or a label's text, and where.
        public static readonly List<(Rect rect, object content)> drawn = new List<(Rect, object)>();

        public static void DrawTexture(Rect position, Texture image) => drawn.Add((position, image));
        public static void Label(Rect position, string text) => drawn.Add((position, text));
    }
}
