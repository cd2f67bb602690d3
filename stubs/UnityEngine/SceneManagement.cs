// Stand-in for UnityEngine.SceneManagement (Unity engine API), written from this project's calls.
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal string m_name;
        internal int m_index;
        public string name => m_name;
        public string path => m_name == null ? null : "Assets/Scenes/" + m_name + ".unity";
        public int buildIndex => m_index;
        public bool isLoaded => m_name != null;
        public bool IsValid() => m_name != null;
        public int handle => m_name == null ? 0 : m_name.GetHashCode();
        public GameObject[] GetRootGameObjects() => SceneManager.RootsOf(m_name);
        public int rootCount => GetRootGameObjects().Length;
        public static bool operator ==(Scene a, Scene b) => a.m_name == b.m_name;
        public static bool operator !=(Scene a, Scene b) => a.m_name != b.m_name;
        public override bool Equals(object o) => o is Scene s && s == this;
        public override int GetHashCode() => handle;
    }

    // No scene files exist: loading a scene makes a blank placeholder root named after it, and the other
    // roots the prefab list gives as "Scene: Root..."; Single mode first destroys the roots not marked
    // DontDestroyOnLoad. Loads happen on the next frame; unloading a scene destroys the roots it made.
    public static class SceneManager
    {
        static Scene s_active = new Scene { m_name = "Main", m_index = 0 };
        static readonly System.Collections.Generic.Dictionary<string, GameObject[]> s_loaded = new System.Collections.Generic.Dictionary<string, GameObject[]>();
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;
        /// <summary>
        /// Stays 1 even after additive loads, where Unity counts every loaded scene.
        /// </summary>
        public static int sceneCount => 1;
        public static int sceneCountInBuildSettings => 1;

        public static Scene GetActiveScene() => s_active;
        /// <summary>
        /// Takes any scene, even one never loaded, and returns true, where Unity refuses a scene
        /// that is not loaded.
        /// </summary>
        public static bool SetActiveScene(Scene scene) { s_active = scene; return true; }
        public static Scene GetSceneByName(string name) => s_active.m_name == name ? s_active : s_loaded.ContainsKey(name) ? new Scene { m_name = name } : default;
        internal static GameObject[] RootsOf(string name) => name != null && s_loaded.TryGetValue(name, out var r) ? System.Array.FindAll(r, g => g) : Engine.Roots();
        /// <summary>
        /// Ignores the index and always gives the active scene.
        /// </summary>
        public static Scene GetSceneAt(int index) => s_active;

        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadSceneAsync(sceneName, mode);
        public static void LoadScene(int sceneBuildIndex) => LoadSceneAsync("Scene" + sceneBuildIndex, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => LoadSceneAsync("Scene" + sceneBuildIndex, mode);
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync("Scene" + sceneBuildIndex, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation(false);
            op.m_onActivate = () => Load(sceneName, mode);
            return op;
        }
        /// <summary>
        /// Acts at once, not over later frames, and returns an operation marked done even when the
        /// name was never loaded.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            if (sceneName != null && s_loaded.TryGetValue(sceneName, out var roots))
            {
                s_loaded.Remove(sceneName);
                foreach (var r in roots) Object.Destroy(r);
                sceneUnloaded?.Invoke(new Scene { m_name = sceneName });
            }
            return new AsyncOperation(true);
        }
        public static AsyncOperation UnloadSceneAsync(Scene scene) => UnloadSceneAsync(scene.m_name);

        static void Load(string sceneName, LoadSceneMode mode)
        {
            var old = s_active;
            var scene = new Scene { m_name = sceneName, m_index = old.m_index + 1 };
            if (mode == LoadSceneMode.Single)
            {
                foreach (var r in Engine.Roots()) if (!r.m_dontDestroy) Object.DestroyImmediate(r);
                sceneUnloaded?.Invoke(old);
                s_loaded.Clear();
                s_active = scene;
                Engine.s_levelLoadTime = Time.time;
            }
            var names = new System.Collections.Generic.List<string> { sceneName };
            if (Engine.PrefabScripts.TryGetValue(sceneName + ":", out var more)) names.AddRange(more);
            var roots = names.ConvertAll(n => new GameObject(n) { m_placeholder = true });
            s_loaded[sceneName] = roots.ToArray();
            for (int i = 0; i < roots.Count; i++) Engine.MakeListed(roots[i], names[i]);
            sceneLoaded?.Invoke(scene, mode);
            if (mode == LoadSceneMode.Single) activeSceneChanged?.Invoke(old, scene);
        }
    }
}
