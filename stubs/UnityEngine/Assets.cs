// Stand-in for the game engine's asset loading: Resources files under Application.dataPath,
// asset bundles as text files naming their assets, and sprite atlases.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; internal set; } = true;
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>A blank object of the asked type named after the file Application.dataPath/Resources/path.*, or null.</summary>
        public static Object Load(string path, Type type)
        {
            string dir = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path) ?? string.Empty);
            string name = Path.GetFileName(path);
            if (!Directory.Exists(dir) || !Directory.GetFiles(dir, name + ".*").Any(f => !f.EndsWith(".meta"))) return null;
            return Blank(type, name);
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest { asset = Load(path, type) }; }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

        internal static Object Blank(Type type, string name)
        {
            Object o = type == typeof(GameObject) ? new GameObject(name, false) : (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }
    }

    public class AssetBundle : Object
    {
        string[] assets;

        /// <summary>A bundle file is a text file naming the assets it holds, one a line; a missing file gives null.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) return null;
            return new AssetBundle { name = Path.GetFileName(path), assets = File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0).ToArray() };
        }

        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }

        public Object LoadAsset(string name, Type type) { return assets.Contains(name) ? Resources.Blank(type, name) : null; }

        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object { return new AssetBundleRequest { asset = LoadAsset<T>(name) }; }
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object { }

    public static class SpriteAtlasManager
    {
        public static event Action<string, Action<SpriteAtlas>> atlasRequested;

        internal static void Reset() { atlasRequested = null; }

        /// <summary>Stand-in only: the engine asks for the atlas of a tag, as when a sprite of it is first drawn.</summary>
        public static void RequestAtlas(string tag, Action<SpriteAtlas> callback)
        {
            if (atlasRequested != null) atlasRequested(tag, callback);
        }
    }
}
