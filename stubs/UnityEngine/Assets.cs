// Stand-in for UnityEngine (Unity engine API), written from this project's calls.
// No prefab or art exists: a loaded asset is a blank placeholder named after it (see Engine.Placeholder).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static partial class Engine
    {
        // The scripts a prefab would carry, by prefab name (type names, found in any loaded assembly): the start fills it.
        public static readonly Dictionary<string, string[]> PrefabScripts = new Dictionary<string, string[]>();

        // A blank asset named after `path`: a placeholder prefab (GameObject, or the component T on one),
        // a blank Sprite, Texture, Material, Shader...; AudioClip and unknown kinds give null.
        public static Object Placeholder(string path, Type type)
        {
            // Resources and asset bundles all load through AssetCache. It keys each request by
            // path and kind, with every GameObject or component request sharing one prefab entry.
            // On first use, or once the cached object is destroyed, it builds a blank placeholder
            // through Placeholder. A component request then takes that component from the
            // placeholder's GameObject.
            var name = Path.GetFileNameWithoutExtension(path ?? "");
            if (type == null || type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var g = new GameObject(name, true, true) { m_placeholder = true, m_asset = true };
                MakeListed(g, name);
                if (type == null || type == typeof(Object) || type == typeof(GameObject)) return g;
                return g.GetComponent(type);
            }
            if (type == typeof(Sprite)) return Sprite.Blank(name);
            if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(2, 2) { name = name };
            if (type == typeof(Material)) return new Material(Shader.Find("Standard")) { name = name };
            if (type == typeof(Shader)) return Shader.Find(name);
            if (type == typeof(Font)) return new Font(name);
            if (type == typeof(AssetBundleManifest)) return new AssetBundleManifest { name = name };
            if (type == typeof(RuntimeAnimatorController)) return new RuntimeAnimatorController { name = name, animationClips = new[] { new AnimationClip { name = name } } };
            if (type == typeof(AnimationClip)) return new AnimationClip { name = name };
            if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract) { var s = ScriptableObject.CreateInstance(type); s.name = name; return s; }
            return null;
        }
    }

    internal sealed class AssetCache
    {
        readonly Dictionary<string, Object> m_map = new Dictionary<string, Object>();
        public Object Get(string path, Type type)
        {
            if (type == null) type = typeof(GameObject);
            bool prefab = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            var key = (prefab ? "prefab" : type.FullName) + ":" + path;
            if (!m_map.TryGetValue(key, out var o) || !o)
                m_map[key] = o = Engine.Placeholder(path, prefab ? typeof(GameObject) : type);
            if (o is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
            return o;
        }
        public void Clear() => m_map.Clear();
    }

    public sealed class ResourceRequest : AsyncOperation
    {
        internal ResourceRequest(Object asset) : base(true) { this.asset = asset; }
        public Object asset { get; }
    }

    public static class Resources
    {
        static readonly AssetCache s_cache = new AssetCache();
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type systemTypeInstance) => s_cache.Get(path, systemTypeInstance);
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => new ResourceRequest(Load(path, typeof(T)));
        public static ResourceRequest LoadAsync(string path) => new ResourceRequest(Load(path));
        public static ResourceRequest LoadAsync(string path, Type type) => new ResourceRequest(Load(path, type));
        /// <summary>
        /// Always empty here, while Unity returns every asset of that type under the folder.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object => new T[0];
        public static Object[] LoadAll(string path) => new Object[0];
        public static Object[] LoadAll(string path, Type systemTypeInstance) => new Object[0];
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.FindObjectsOfType<T>();
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation(true);
    }

    public class AssetBundleManifest : Object
    {
        /// <summary>
        /// Always empty in this stub, unlike Unity, which lists the bundles the manifest records.
        /// </summary>
        public string[] GetAllAssetBundles() => new string[0];
        public string[] GetAllDependencies(string assetBundleName) => new string[0];
        public string[] GetDirectDependencies(string assetBundleName) => new string[0];
        public Hash128 GetAssetBundleHash(string assetBundleName) => default;
    }
    public struct Hash128 { public override string ToString() => "00000000000000000000000000000000"; }

    // A bundle is any file at the path; its assets are blank placeholders named after them.
    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> s_loaded = new List<AssetBundle>();
        readonly AssetCache m_cache = new AssetCache();
        internal string m_path;
        public bool isStreamedSceneAssetBundle => m_path != null && m_path.Replace('\\', '/').Contains("scenes/");

        public static AssetBundle LoadFromFile(string path) => LoadFromFile(path, 0, 0);
        public static AssetBundle LoadFromFile(string path, uint crc) => LoadFromFile(path, crc, 0);
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
        {
            // Any existing file is accepted, and crc and offset are ignored; Unity reads and
            // checks the archive itself.
            if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            var full = Path.GetFullPath(path);
            lock (s_loaded)
            {
                if (s_loaded.Exists(b => b && b.m_path == full)) { Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded."); return null; }
                var ab = new AssetBundle { m_path = full, name = Path.GetFileName(path) };
                s_loaded.Add(ab);
                return ab;
            }
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) => new AssetBundleCreateRequest(() => LoadFromFile(path));
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc) => LoadFromFileAsync(path);
        /// <summary>
        /// The bytes are ignored here; Unity parses them as a bundle.
        /// </summary>
        public static AssetBundle LoadFromMemory(byte[] binary) { var ab = new AssetBundle { name = "memory" }; lock (s_loaded) s_loaded.Add(ab); return ab; }
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) => new AssetBundleCreateRequest(() => LoadFromMemory(binary));
        public static AssetBundle[] GetAllLoadedAssetBundles() { lock (s_loaded) { s_loaded.RemoveAll(b => !b); return s_loaded.ToArray(); } }
        public static void UnloadAllAssetBundles(bool unloadAllObjects) { foreach (var b in GetAllLoadedAssetBundles()) b.Unload(unloadAllObjects); }

        /// <summary>
        /// Always true in this stub, while Unity answers true only for assets the bundle holds.
        /// </summary>
        public bool Contains(string name) => true;
        public string[] GetAllAssetNames() => new string[0];
        public string[] GetAllScenePaths() => new string[0];
        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public Object LoadAsset(string name, Type type) => m_cache.Get(name, type);
        public AssetBundleRequest LoadAssetAsync(string name) => new AssetBundleRequest(new[] { LoadAsset(name) });
        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object => new AssetBundleRequest(new[] { LoadAsset(name, typeof(T)) });
        public AssetBundleRequest LoadAssetAsync(string name, Type type) => new AssetBundleRequest(new[] { LoadAsset(name, type) });
        public Object[] LoadAssetWithSubAssets(string name) => new[] { LoadAsset(name) };
        public T[] LoadAssetWithSubAssets<T>(string name) where T : Object => new[] { LoadAsset<T>(name) };
        public Object[] LoadAssetWithSubAssets(string name, Type type) => new[] { LoadAsset(name, type) };
        public AssetBundleRequest LoadAssetWithSubAssetsAsync(string name) => LoadAssetAsync(name);
        public AssetBundleRequest LoadAssetWithSubAssetsAsync<T>(string name) where T : Object => LoadAssetAsync<T>(name);
        public Object[] LoadAllAssets() => new Object[0];
        public T[] LoadAllAssets<T>() where T : Object => new T[0];
        public Object[] LoadAllAssets(Type type) => new Object[0];
        public AssetBundleRequest LoadAllAssetsAsync() => new AssetBundleRequest(new Object[0]);
        public AssetBundleRequest LoadAllAssetsAsync<T>() where T : Object => new AssetBundleRequest(new Object[0]);
        public AssetBundleRequest LoadAllAssetsAsync(Type type) => new AssetBundleRequest(new Object[0]);
        /// <summary>
        /// The argument is ignored here; Unity also destroys the assets loaded from the bundle when
        /// it is true.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            lock (s_loaded) s_loaded.Remove(this);
            m_destroyed = true;
        }
    }

    // Completes on the next frame.
    public class AssetBundleCreateRequest : AsyncOperation
    {
        readonly Func<AssetBundle> m_load;
        AssetBundle m_bundle; bool m_loaded;
        internal AssetBundleCreateRequest(Func<AssetBundle> load) : base(false) { m_load = load; m_onActivate = () => Finish(); }
        void Finish() { if (!m_loaded) { m_loaded = true; m_bundle = m_load(); } }
        // Reading the bundle before completion finishes the load at once, as Unity does.
        public AssetBundle assetBundle { get { Finish(); m_done = true; return m_bundle; } }
    }
    public class AssetBundleRequest : AsyncOperation
    {
        readonly Object[] m_all;
        internal AssetBundleRequest(Object[] all) : base(true) { m_all = all; }
        public Object asset => m_all.Length > 0 ? m_all[0] : null;
        public Object[] allAssets => m_all;
    }
}
