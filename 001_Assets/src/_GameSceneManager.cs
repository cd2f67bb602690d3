/*
 * Loads, tracks and switches the fixed set of game scenes. Each scene loads in two steps, its
 * asset bundle and then an additive async scene load, tracked in _sceneBundleLoaders and
 * _sceneLoaders. Unity's sceneLoaded event finalises each scene, and once all are loaded the
 * finish callback and dialog listeners run a frame later. SwitchScene hides the old scene, shows
 * the new one unless a full-screen dialog covers it, and broadcasts the change. Destroy resets the
 * singleton so the next Instance starts fresh after logout.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;
using System;

public class _GameSceneManager
{
    /// <summary>
    /// Pairs a scene with its in-flight LoadSceneAsync operation so progress and completion can be
    /// matched back to it.
    /// </summary>
    public class SceneLoader
    {
        internal SceneLoader(GameScene scene,AsyncOperation asyncOperation)
        {
            Scene = scene;
            AsyncOperation = asyncOperation;
        }

       public GameScene Scene { get; private set; }

        public AsyncOperation AsyncOperation { get; private set; }
    }
    private static _GameSceneManager _instance;

    private Action _callback;

    /// <summary>
    /// ActiveAllScene is hooked to LoadingFinish once per manager instance.
    /// </summary>
    private _GameSceneManager()
    {
    CanShowPlayerLvUpMessage = true;
    EventCenter.Instance.LoadingFinish.AddListener(ActiveAllScene);
    }
    public GameScene CurrentScene
    {
        get{ return _currentScene; }
    }

    public GameScene LastScene { get; private set; }
    
    /// <summary> 是否可以显示角色升级公告，由场景的逻辑进行控制 </summary>
    public bool CanShowPlayerLvUpMessage { get; set; }

    /// <summary>
    /// Created lazily; after Destroy sets _instance to null, the next access builds a new manager.
    /// </summary>
    public static _GameSceneManager Instance
    {
        get { return _instance ?? (_instance = new _GameSceneManager()); }
    }

    /// <summary>
    /// Ignores Unity scenes that are not in _scenes or not loading through this manager. Loaders
    /// are cleared once all scenes are loaded, and the completion work is deferred one frame.
    /// </summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        GameScene gameScene = FindScene(scene.name);
        if (gameScene == null)
        {
            return;
        }
        if (IsLoading(gameScene))
        {
            HandleLoadedScene(scene);
            if (HasAllSceneLoaded())
            {
                _sceneLoaders.Clear();
                _Scheduler.Instance.PerformInNextFrame(OnAllScenesLoaded);
            }
        }
    }

    /// <summary>
    /// Linear match on Name; unknown names, including "None", return null.
    /// </summary>
    public GameScene FindScene(string name)
    {
        foreach (var scene in _scenes)
        {
            if (scene.Name == name)
            {
                return scene;
            }
        }
        return null;
    }

    /// <summary>
    /// Binds the Unity scene, finds the root object named after the scene, runs OnCreate and leaves
    /// the scene hidden, then drops its loader so it stops counting as loading.
    /// </summary>
    private void HandleLoadedScene(Scene s)
    {
        string sceneName = s.name;

        JDDebug.TimeStart(2);
        GameScene scene = FindScene(sceneName);
        scene.Scene = s;
        scene.State = GameScene.SceneState.Loaded;
        
        scene.transform = GameObject.Find("/" + scene.Name).transform;

        if (!scene.transform)
        {
            throw new Exception("Can't find the scene Root: "+scene.Name);
        }
        // 创建场景数据对象
        scene.OnCreate();
        scene.State = GameScene.SceneState.Created;

        SetSceneVisible(scene, false);
        
        int size = _sceneLoaders.Count;
        for (int i = size - 1; i >= 0; i--)
        {
            if (_sceneLoaders[i].Scene == scene)
            {
                _sceneLoaders.RemoveAt(i);  // 移除此场景
                break;
            }
        }
        JDDebug.TimeEnd(2, "handle scene");
    }

    /// <summary>
    /// The finish callback runs once and is cleared; IsLoadingSceneAsyn is reset last.
    /// </summary>
    private void OnAllScenesLoaded()
    {
        if (_callback != null)
        {
            _callback();
            _callback = null;
        }

        // 初始化监听者（关心场景显示消失的监听者必须要监听加载结束事件触发后才能注册）
        InitEventListeners();
        Game.IsLoadingSceneAsyn = false;
    }

    /// <summary>
    /// Each of the N scenes weighs 1/N: a loaded scene counts fully, a bundle load covers the first
    /// half with its progress, and an async scene load covers the second half as (progress+1)/2.
    /// With N=5, two loaded scenes, one bundle at 0.6 and one scene at 0.4 give 0.4+0.06+0.14,
    /// roughly 60. Values above 0.99 snap to 100.
    /// </summary>
    public int GetLoadingProgress()
    {
        float progress = 0;

        int loadedCount = 0;
        foreach (var scene in _scenes)
        {
            if (HasLoaded(scene))
            {
                loadedCount++;
            }
        }
        // 已加载对于总进度的进度
        progress += (float) loadedCount/_scenes.Length;

        // 场景资源加载未加载对于总进度的进度
        for (int i = 0; i < _sceneBundleLoaders.Count; i++)
        {
            var sceneBundleLoader = _sceneBundleLoaders[i];
            progress += sceneBundleLoader.GetProgress()*1f/2/_scenes.Length;
        }

        // 正在加载场景（内存中的场景）对于总进度的进度
        for (int i = 0; i < _sceneLoaders.Count; i++)
        {
            var asyn = _sceneLoaders[i].AsyncOperation;
            progress += (asyn.progress+1)*1f/2/_scenes.Length;
        }

        if (progress > 0.99f)
        {
            progress = 1f;
        }

        return Mathf.FloorToInt(progress*100);
    }

    public bool HasAllSceneLoaded()
    {
        foreach (var scene in _scenes)
        {
            if (!HasLoaded(scene))
            {
                return false;
            }
        }
        return true;
    }
    
    private bool HasLoaded(GameScene scene)
    {
        return scene.State >= GameScene.SceneState.Loaded;
    }

    /// <summary>
    /// Unsubscribing first keeps a single sceneLoaded handler however often this or LoadAllScenes
    /// runs.
    /// </summary>
    public void PreLoadLoadingScene()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
        SceneManager.sceneLoaded += OnSceneLoaded;

        Game.IsLoadingSceneAsyn = true;
        LoadScene(FindScene("Loading"));
    }

    /// <summary>
    /// If everything is already loaded, onFinish runs synchronously. Otherwise scenes already
    /// loaded or loading, such as the preloaded Loading scene, are skipped, and onFinish is kept
    /// for OnAllScenesLoaded.
    /// </summary>
    public void LoadAllScenes(Action onFinish)
    {
        if (HasAllSceneLoaded())
        {
            if (onFinish != null)
            {
                onFinish();
            }
            return;
        }
        SceneManager.sceneLoaded -= OnSceneLoaded;
        SceneManager.sceneLoaded += OnSceneLoaded;

        Game.IsLoadingSceneAsyn = true;

        int size = _scenes.Length;
        for (int i = 0; i < size; i++)
        {
            LoadScene(_scenes[i]);
        }
        _callback = onFinish;
    }

    /// <summary>
    /// Calls OnStart on every scene; a scene already first-shown keeps that state instead of
    /// dropping back to Started.
    /// </summary>
    public void ActiveAllScene()
    {
        foreach (GameScene temp in _scenes)
        {
            temp.OnStart();
            if (temp.State != GameScene.SceneState.FirstShowed)
            {
                temp.State = GameScene.SceneState.Started;
            }
        }
    }

    /// <summary>
    /// Hides the current scene when a hiding dialog opens and reshows it when such a dialog closes
    /// with no full-screen dialog left; the level-up message is skipped in World or when
    /// CanShowPlayerLvUpMessage is false.
    /// </summary>
    private void InitEventListeners()
    {
        EventCenter.Instance.DialogShow.AddListener(dialog =>
        {
            if (dialog.IfHideBelow() && dialog.ShouldHideScene())
            {
                HideCurrentScene();
            }
        });
        EventCenter.Instance.DialogClose.AddListener(dialog =>
        {
            if (dialog.IfHideBelow() && !DialogManager.HasFullScreenDialogShow())
            {
                ReShowCurrentScene();
            }
        });

        EventCenter.Instance.PlayerLvUp.AddListener(() =>
        {
            if (CanShowPlayerLvUpMessage)
            {
                if (CurrentScene.Name != "World")
                {
                    MessageManager.Show(Lang.Get("指挥官升级: Lv.{0}"), Uinfo.Instance.Player.Info.ulevel);
                }
            }
        });

    }

    /// <summary>
    /// OnFirstShow runs once, before the first OnShow; hiding always calls OnHide.
    /// </summary>
    private void SetSceneVisible(GameScene scene, bool visible)
    {
        scene.SetVisible(visible);

        if (visible)
        {
            if (scene.State != GameScene.SceneState.FirstShowed)
            {
                scene.OnFirstShow();
                scene.State = GameScene.SceneState.FirstShowed;
            }
            scene.OnShow();
        }
        else
        {
            scene.OnHide();
        }
    }

    public void HideCurrentScene()
    {
        SetSceneVisible(CurrentScene, false);
    }

    public void ReShowCurrentScene()
    {
        SetSceneVisible(CurrentScene, true);
    }

    public void SwitchToLastScene()
    {
        //这里一定得推到下一帧，因为战斗或引导中生成的新场景在跳场景的时候会被自动删除 
        _Scheduler.Instance.PerformInNextFrame(() =>
        {
            // LastScene stays null until the first SwitchScene.
            if (LastScene != null)
            {
                SwitchScene(LastScene.Name);
            }
        });
    }

    /// <summary>
    /// Switching to the current scene or to "None" does nothing; an unknown name throws.
    /// </summary>
    public void SwitchScene(string sceneName)
    {
        if (_currentScene.Name == sceneName)
        {
            return;
        }

        if (sceneName == "None")
        {
            return;
        }

        HideCurrentScene();

        LastScene = _currentScene;
        _currentScene = FindScene(sceneName);
        if (_currentScene == null)
        {
            throw new Exception("Undefiend game scene " + sceneName);
        }

        //在世界地图打开的情况下，会把场景给弄显示出来，所以这里还是要防止世界地图没关而显示出场景的逻辑
        if (!DialogManager.IsDialgRootVisible() || !DialogManager.HasFullScreenDialogShow())
        {
            // Reached unless the dialog root is visible and a full-screen dialog is open at the
            // same time.
            ReShowCurrentScene();
        }

        SceneManager.SetActiveScene(_currentScene.Scene);

        _currentScene.OnSwitchTo();

        // Both event centers receive the from and to names; Game's music listener keys on the to
        // name.
        EventCenter.Instance.SceneSwitch.Broadcast(LastScene.Name, sceneName);
        MainEventCenter.Instance.SceneSwitch.Broadcast(LastScene.Name, sceneName);
    }

    /// <summary>
    /// The fixed scene set, in the order LoadAllScenes requests them; "None" and "Login" are not in
    /// it.
    /// </summary>
    private readonly GameScene[] _scenes = new GameScene[]
    {
        new GameSceneLoading(),
        new GameSceneCity(),
        new GameSceneWorld(),
        new GameSceneBattle(),
        new GameSceneGalaxy(),
    };

    private readonly List<SceneLoader> _sceneLoaders = new List<SceneLoader>(8);
    private readonly List<JDResources.MultiBundleLoader> _sceneBundleLoaders = new List<JDResources.MultiBundleLoader>(6);

    /// <summary>
    /// Unhooks sceneLoaded, drops the singleton and calls OnDestroy only on scenes that reached
    /// Created.
    /// </summary>
    public void Destroy()
    {
        if (_instance != null)
        {
            SceneManager.sceneLoaded -= _instance.OnSceneLoaded;
        }
        _instance = null;
        Game.IsLoadingSceneAsyn = false;
        
        foreach (var scene in _scenes)
        {
            if (scene.State >= GameScene.SceneState.Created)
            {
                scene.OnDestroy();
            }
        }
    }

    /// <summary>
    /// A scene counts as loading while a bundle loader with its name or a SceneLoader for it
    /// exists.
    /// </summary>
    private bool IsLoading(GameScene scene)
    {
        foreach (var bundleLoader in _sceneBundleLoaders)
        {
            if (bundleLoader.Name == scene.Name)
            {
                return true;
            }
        }
        foreach (var loader in _sceneLoaders)
        {
            if (loader.Scene == scene)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Scenes already loaded or loading are skipped, so repeated requests start nothing new.
    /// </summary>
    private void LoadScene(GameScene scene)
    {
        if (HasLoaded(scene))
        {
            return;
        }
        if (IsLoading(scene))
        {
            return;
        }

        var bundleLoader = JDResources.LoadSceneAssetBundleAsyn(scene.Name,() =>
        {
            //场景资源加载好以后再加载场景
            OnSceneBundleLoaded();
            
            var asyncOperation = SceneManager.LoadSceneAsync(scene.Name, LoadSceneMode.Additive);
            _sceneLoaders.Add(new SceneLoader(scene, asyncOperation));
        });

        _sceneBundleLoaders.Add(bundleLoader);
    }

    /// <summary>
    /// Removes one finished bundle loader, scanning from the end, so that scene moves from the
    /// bundle phase to the async phase of progress.
    /// </summary>
    private void OnSceneBundleLoaded()
    {    
        int size = _sceneBundleLoaders.Count;
        for (int i = size - 1; i >= 0; i--)
        {
            if (_sceneBundleLoaders[i].IsDone())
            {
                _sceneBundleLoaders.RemoveAt(i);  // 移除此场景
                break;
            }
        }
    }

    /// <summary>
    /// Driven from Game.Update; before the first switch this updates SceneNone.
    /// </summary>
    public void Update()
    {
        _currentScene.Update();
    }

    private GameScene _currentScene = new SceneNone();
}
