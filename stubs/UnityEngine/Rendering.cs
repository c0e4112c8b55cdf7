// Stand-in for the game engine's rendering and device state: it keeps values and draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }

    public class Camera : Behaviour
    {
        public DepthTextureMode depthTextureMode;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                // Only the object's active state is checked, not whether the Camera component is
                // enabled, which Unity also requires.
                return Scene.objects.ToArray().Where(go => go.tag == "MainCamera" && go.activeInHierarchy)
                    .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);
            }
        }
    }

    public class Shader : Object
    {
        /// <summary>Stand-in: the host may mark a shader unsupported.</summary>
        public bool isSupported { get; set; } = true;
        /// <summary>
        /// Any name yields a new shader here; Unity's Shader.Find gives null when no shader has
        /// that name.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Material(Shader shader) { name = shader != null ? shader.name : string.Empty; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; floats.TryGetValue(name, out v); return v; }
        public bool HasProperty(string name) { return floats.ContainsKey(name); }
    }

    public class Mesh : Object
    {
        Vector2[] uvValue = new Vector2[0];
        public Vector2[] uv { get { return (Vector2[])uvValue.Clone(); } set { uvValue = (Vector2[])value.Clone(); } }
    }

    public class Texture : Object { }

    public class Font : Object { }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(Texture source, RenderTexture dest) { }
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, PVRTC_RGB4 = 31, PVRTC_RGBA4 = 33, ETC_RGB4 = 34, ETC2_RGB = 45, ETC2_RGBA8 = 47, ASTC_RGB_4x4 = 48, ASTC_RGBA_4x4 = 54 }

    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, Default = 7, RGFloat = 12, RFloat = 14, Default_HDR = 9 }

    public static class SystemInfo
    {
        public static bool supportsImageEffects { get; set; } = true;
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
        public static bool SupportsTextureFormat(TextureFormat format) { return format == TextureFormat.RGBA32 || format == TextureFormat.ARGB32 || format == TextureFormat.RGB24; }
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return format == RenderTextureFormat.ARGB32 || format == RenderTextureFormat.Default; }
        public static bool SupportsBlendingOnRenderTextureFormat(RenderTextureFormat format) { return SupportsRenderTextureFormat(format); }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];

        /// <summary>Whether the world point lies inside the polygon, taken in the object's space.</summary>
        public bool OverlapPoint(Vector2 point)
        {
            Vector2 p = point - (Vector2)transform.position - offset;
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                Vector2 a = points[i], b = points[j];
                if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x) inside = !inside;
            }
            return inside;
        }
    }
}
