/*
 * Loads assets and scene bundles from AssetBundle files in the writable bundle directory, and
 * falls back to Resources when no bundle is found. Dependencies come from the main manifest, which
 * is read once on first need. Sync loads and async requests share a static cache keyed by bundle
 * name, and an async request already in flight is reused by name. Update must run each frame to
 * cache finished requests and fire their callbacks, and then to fire group callbacks for scene
 * loads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;


public class JDResources {
    public static T LoadInstance<T>(string assetName) where T : Object {
        return Object.Instantiate(Load<T>(assetName));
    }
	/// <summary>
	/// The bundle name is built from the asset name and type; a null bundle, from a missing file,
	/// sends the lookup to Resources.Load with the original name.
	/// </summary>
	public static T Load<T>(string assetName) where T : Object {
        string bundleName = AssetNameToAssetBundleName(assetName, typeof(T));
        AssetBundle assetBundle = LoadAssetBundle(bundleName);
        if (assetBundle != null)
        {
            return LoadAsset(assetBundle, assetName, typeof(T)) as T;
        }
        else
        {
            return UnityEngine.Resources.Load<T>(assetName);
        }

    }

    public static AssetBundle LoadSceneAssetBundle(string sceneName)
    {
        // The scene name is lowered before the bundle name is built, as in the async variant,
        // since bundle names are stored in lowercase.
        AssetBundle bundle = LoadAssetBundle( "scenes/" + sceneName.ToLower() + ".unity3d");

        //load dependence
        if (mainManifest == null)
        {
            // The main manifest sits in a bundle named "AssetBundle" and is read once into
            // mainManifest. That bundle is then unloaded with false, which keeps the manifest
            // object usable while releasing the bundle and its cache entry.
            AssetBundle mainbundle = LoadAssetBundle("AssetBundle");
            mainManifest = mainbundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
            UnloadAssetBundle(mainbundle);
        }

        // GetAllDependencies lists direct and indirect dependencies. Loading them into the cache
        // lets the scene's cross-bundle references resolve, so their return values are not needed.
        string[] dependencies = mainManifest.GetAllDependencies(bundle.name);
        foreach (string dependance in dependencies)
        {
            LoadAssetBundle(dependance);
        }
        return bundle;
    }


    static Object LoadAsset(AssetBundle assetBundle, string assetName, Type type)
    {
        if (mainManifest == null)
        {
            AssetBundle mainbundle = LoadAssetBundle("AssetBundle");
            mainManifest = mainbundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
            UnloadAssetBundle(mainbundle);
        }
        //加载其他包
        string[] dependencies = mainManifest.GetAllDependencies(assetBundle.name);
        foreach (string dependance in dependencies)
        {
            LoadAssetBundle(dependance);
        }

        // Only the file part of the name is used inside the bundle, with its original case and
        // spaces, e.g. "UI/Icons/Hero 1" looks up "Hero 1".
        string fileName = Path.GetFileName(assetName);
        Object asset = null;

        // Components are stored as prefabs, so the GameObject is loaded and the component is taken
        // from its root; a prefab lacking that component gives null.
        if (type.IsSubclassOf(typeof(Component)))//如果是组件类型  
        {
           
            asset = (assetBundle.LoadAsset<GameObject>(fileName)).GetComponent(type);
        }
        else
        {
            
            asset = assetBundle.LoadAsset(fileName, type);
        }
		return asset;
    }







    /// <summary>
    /// Keyed by bundle name. A bundle whose file was not found is stored as null, so later lookups
    /// return null without touching the disk and Load falls back to Resources.
    /// </summary>
    static readonly Dictionary<string, AssetBundle> loadedAssetBundle = new Dictionary<string, AssetBundle>();
    static AssetBundle LoadAssetBundle(string assetBundleName)
    {
        AssetBundle bundle = null;
        if(loadedAssetBundle.ContainsKey(assetBundleName))
        {
            return loadedAssetBundle[assetBundleName];
        }

        // A name still loading asynchronously is served from its request. Reading assetBundle
        // early makes Unity finish that load at once, and the cache entry is left for Update to
        // add.
        for (int i = 0; i < asynBundleLoaders.Count; i++)
        {
            if (asynBundleLoaders[i].AssetBundleName == assetBundleName)
            {
                return asynBundleLoaders[i].Request.assetBundle;
            }
        }

        string bundlepath = FileStrategy.WritableAssetBundleDir + "/" + assetBundleName;
        if (File.Exists(bundlepath))
        {
            bundle =AssetBundle.LoadFromFile(bundlepath);
        }
        loadedAssetBundle.Add(assetBundleName, bundle);
        return bundle;
    }

    /// <summary>
    /// One request per bundle name; OnLoaded is a multicast delegate, so several callers can wait
    /// on the same request.
    /// </summary>
    public class AssetBundleLoader
    {
        public readonly string AssetBundleName;
        public readonly AssetBundleCreateRequest Request;
        public Action<AssetBundle> OnLoaded;
        internal AssetBundleLoader(string abName, AssetBundleCreateRequest request, Action<AssetBundle> onLoaded)
        {
            this.AssetBundleName = abName;
            this.Request = request;
            this.OnLoaded = onLoaded;
        }
    }

    static readonly List<AssetBundleLoader> asynBundleLoaders = new List<AssetBundleLoader>();
    /// <summary>
    /// Groups the requests a scene needs so that one callback fires when all of them finish; Name
    /// keeps the scene name as passed, not lowered.
    /// </summary>
    public class MultiBundleLoader
    {
        public readonly string Name;
        public Action OnAllLoaded;
        public readonly List<AssetBundleLoader> Loaders = new List<AssetBundleLoader>();

        internal MultiBundleLoader(string name, Action onAllLoaded)
        {
            this.Name = name;
            this.OnAllLoaded = onAllLoaded;
        }

        public bool IsDone()
        {
            bool isDone = true;
            for (int i = 0; i < Loaders.Count; i++)
            {
                if (!Loaders[i].Request.isDone)
                {
                    isDone = false;
                    break;
                }
            }
            return isDone;
        }

        /// <summary>
        /// Average of the member requests, e.g. 1.0, 0.5 and 0 give 0.5; an empty group reports 1,
        /// just as IsDone treats it as done.
        /// </summary>
        public float GetProgress()
        {
            int loaderCnt = Loaders.Count;
            if (loaderCnt == 0)
            {
                return 1.0f;
            }

            float progress = 0;
            for (int i = 0; i < Loaders.Count; i++)
            {
                progress += Loaders[i].Request.progress;
            }
            progress = progress / loaderCnt;

            return progress;
        }
    }

    static readonly List<MultiBundleLoader> multiBundleLoaders = new List<MultiBundleLoader>();

    /// <summary>
    /// As in the sync path, the scene name is lowered here before the bundle name is built.
    /// </summary>
    public static MultiBundleLoader LoadSceneAssetBundleAsyn(string sceneName, Action onSceneLoaded)
    {
        //load dependence
        if (mainManifest == null)
        {
            AssetBundle mainbundle = LoadAssetBundle("AssetBundle");
            mainManifest = mainbundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
            UnloadAssetBundle(mainbundle);
        }

        string sceneBundleName = "scenes/" + sceneName.ToLower() + ".unity3d";
        MultiBundleLoader multiBundleLoader = new MultiBundleLoader(sceneName, onSceneLoaded);

        AssetBundleLoader sceneLoader = LoadAssetBundleAsyn(sceneBundleName, null);
        // A null loader means the bundle is already cached or its file is missing. Leaving it out
        // of the group keeps it from holding IsDone back.
        if (sceneLoader != null)
        {
            multiBundleLoader.Loaders.Add(sceneLoader);
        }

        string[] dependencies = mainManifest.GetAllDependencies(sceneBundleName);
        foreach (string dependance in dependencies)
        {
            AssetBundleLoader loader = LoadAssetBundleAsyn(dependance, null);
            if (loader != null)
            {
                multiBundleLoader.Loaders.Add(loader);
            }
        }
        multiBundleLoaders.Add(multiBundleLoader);

        return multiBundleLoader;
    }

    /// <summary>
    /// Returns null after calling onLoaded at once for a cached bundle, the existing request for a
    /// bundle already loading, a new request for a file on disk, and null after a report for a
    /// missing file.
    /// </summary>
    static AssetBundleLoader LoadAssetBundleAsyn(string assetBundleName, Action<AssetBundle> onLoaded)
    {
        //如果已加载成功，就直接回调，如果正在加载，就追加回调
        if (loadedAssetBundle.ContainsKey(assetBundleName))
        {
            if (onLoaded != null)
            {
                onLoaded(loadedAssetBundle[assetBundleName]);
            }
            return null;
        }

        for (int i = 0; i < asynBundleLoaders.Count; i++)
        {
            AssetBundleLoader loader = asynBundleLoaders[i];
            if (loader.AssetBundleName == assetBundleName)
            {
                if (onLoaded != null)
                {
                    loader.OnLoaded += onLoaded;
                }
                return loader;
            }
        }

        string bundlepath = FileStrategy.WritableAssetBundleDir + "/" + assetBundleName;
        if (File.Exists(bundlepath))
        {
            AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(bundlepath);
            AssetBundleLoader loader = new AssetBundleLoader(assetBundleName, request, onLoaded);
            asynBundleLoaders.Add(loader);
            return loader;
        }
        else
        {
            // Unlike the sync path, a missing file is not cached, so the next call checks the disk
            // again.
            BuglyAgent.ReportException( "assetbundle not exist", "assetbundle not exist path : " + assetBundleName, string.Empty);
            return null;
        }


    }

    /// <summary>
    /// Spaces become underscores and the name is lowered, e.g. "Prefabs/Main Menu" becomes
    /// "prefabs/main_menu.unity3d". Sprite names also have their last character replaced by 'x', so
    /// "UI/Icons/Hero 1" becomes "ui/icons/hero_x.unity3d", and an empty Sprite name throws.
    /// </summary>
    static string AssetNameToAssetBundleName(string path, Type type)
    {
        string assetBundleName = path.Replace(' ', '_');

        if (type == typeof(Sprite))
        {
            string lower = assetBundleName.ToLower();
            lower = lower.Substring(0, lower.Length - 1) + 'x';
            return lower + ".unity3d";
        }
        else
        {
            return assetBundleName.ToLower() + ".unity3d";
        }
    }

    /// <summary>
    /// Single requests are handled first, so bundles whose requests finished are cached before any
    /// group callback runs.
    /// </summary>
    public static void Update()
    {
        // Walks backwards so RemoveAt does not skip the next entry.
        for (int i = asynBundleLoaders.Count - 1; i >= 0; i--)
        {
            AssetBundleLoader loader = asynBundleLoaders[i];
            if (loader.Request.isDone)
            {
                asynBundleLoaders.RemoveAt(i);
                // Guards Dictionary.Add, which throws on a duplicate key.
                if (!loadedAssetBundle.ContainsKey(loader.AssetBundleName))
                {
                    loadedAssetBundle.Add(loader.AssetBundleName, loader.Request.assetBundle);
                }

                if (loader.OnLoaded != null)
                {
                    loader.OnLoaded(loader.Request.assetBundle);
                }
            }
        }

        for (int i = multiBundleLoaders.Count - 1; i >= 0; i--)
        {
            MultiBundleLoader loader = multiBundleLoaders[i];
            if (loader.IsDone())
            {
                multiBundleLoaders.RemoveAt(i);
                if (loader.OnAllLoaded != null)
                {
                    loader.OnAllLoaded();
                }
            }

        }

    }

    static AssetBundleManifest mainManifest;
    /// <summary>
    /// Drops the cache entry under the bundle's own name, then unloads with false so assets already
    /// loaded from it stay valid.
    /// </summary>
    static void UnloadAssetBundle(AssetBundle assetBundle)
    {
        loadedAssetBundle.Remove(assetBundle.name);
        assetBundle.Unload(false);
    }
}
