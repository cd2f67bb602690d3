/*
 * Drives the loading scene from first show to the lobby. OnCreate caches the loading UI and hides
 * it, OnFirstShow starts DelayStart, and DelayStart branches by account type. A new account loads
 * the additive OP scene, whose director calls OnFinishOP to show the account-creation prefab; an
 * existing account goes straight to DoLoadingUinfo. DoLoadingUinfo loads player data, then loads
 * any game scenes still missing, and OnFinishLoading switches to the City scene. OnProgress and
 * Update together fill the progress bar, and WaitForLoaded lets other code queue work until
 * loading is done.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.SceneManagement;

public class GameSceneLoading : GameScene
{

	/// <summary>
	/// 完成Uinfo加载时进度条需要处理的进度
	/// </summary>
	public const int MaxUinfoLoadingProgess = 50;

	[Tooltip("进度条文字")]
	Text _loadingText;

	[Tooltip("进度条")]
	Slider _progressBar;

	[Tooltip("底部主菜单")]
	GameObject _mainMenuBottom;

    _QuickButtonSwitch _quickButtonSwitch;

	GameObject _loadingUi;

	public Camera _menuCamera;

	public static GameSceneLoading Instance;

    /// <summary>
    /// Last value passed to OnProgress. Update weights it by 0.4, so a MaxUinfoLoadingProgess of 50
    /// fills 20 percent of the bar and leaves 80 percent for scene loading.
    /// </summary>
    private int _loadingProgressPart_1;

    /// <summary>
    /// Callbacks queued by WaitForLoaded; OnCreate runs them one frame later.
    /// </summary>
    private System.Action loadedListener;

	IEnumerator DelayStart()
	{
		//先等一帧来让DiamondButton的OnStart正确执行 
		yield return null;

        _LoadingProfiler.SetTimeEntryLoading(JDDebug.TimeEnd(10));

        JDDebug.Init();
        
        Resources.UnloadUnusedAssets();//防止资源加载后还是超出内存限制

		OnProgress(2, Lang.Get("进入游戏"));
		yield return null;
		Game.Instance.CurrentGameState = GameState.LoadingGame;

        
        // New accounts fetch recommendation data first, because _NewAccount reads
        // User.Recomend.Info when it is built after the OP.
        if (User.IsNewAccount)
        {
            // 新账号，加载 OP动画
            User.Recomend = new RecomendInfo();
            User.Recomend.Refresh(DoLoadingOP);
        }
        else
        {
            // 老账号，直接加载
            DoLoadingUinfo();
        }
    }

    private void DoLoadingOP()
    {
        Alert.Loading(Lang.Get("正在加载开场动画..."));
        OnProgress(5, Lang.Get("正在加载开场动画..."));
        // The handler is subscribed before the load starts so the OP load is not missed;
        // OnOpLoaded removes it once OP arrives.
        SceneManager.sceneLoaded += OnOpLoaded;
        JDResources.LoadSceneAssetBundleAsyn("OP", () =>
        {
            SceneManager.LoadSceneAsync("OP", LoadSceneMode.Additive);
        });
    }

    private void OnFinishOP()
    {
        // 开场动画结束
        SceneManager.SetActiveScene(SceneManager.GetSceneByName("Loading"));
        EventCenter.Instance.SceneSwitch.Broadcast("OP", "Loading");


        var pb = JDResources.LoadInstance<GameObject>("pfb_NewAccount");
        try
        {
            var newAccount = new _NewAccount(pb.transform);
            // Loading resumes only after the account is created, and the prefab instance is
            // destroyed at that point.
            newAccount.OnNewAccountCreateFinish += () =>
             {
                 SetLoadingUIVisible(true);
                 _LoginBg.Instance.SetVisible(true);
                 DoLoadingUinfo();
                 UnityEngine.Object.Destroy(pb);
             };
        }
        catch (System.Exception)
        {
        }

    }

    private void OnOpLoaded(Scene scene, LoadSceneMode mode)
     {
         // sceneLoaded fires for every scene, so other scenes are ignored and the handler stays
         // subscribed until OP loads.
         if (scene.name != "OP")
         {
             return;
         }

        Alert.DestroyAllAlerts();

        // op加载完成  所有都将在下一个Frame完成
        _Scheduler.Instance.PerformInNextFrame(() =>
          {
              SetLoadingUIVisible(false);
              _LoginBg.Instance.SetVisible(false);

              var opScene = SceneManager.GetSceneByName("OP");
              SceneManager.SetActiveScene(opScene);
              EventCenter.Instance.SceneSwitch.Broadcast("Login", "OP");
              var roots = opScene.GetRootGameObjects();

              // If no root object is named Director, OnFinishOP is never registered.
              var opDirector = roots.FirstOrDefault(obj => obj.name == "Director");
              if (opDirector != null)
              {
                  opDirector.SetActive(true);
                  opDirector.GetComponent<_OpDirector>().SetOnFinish(OnFinishOP);
              }

              SceneManager.sceneLoaded -= OnOpLoaded;
          });
     }

    private void DoLoadingUinfo()
    {
        OnProgress(3, Lang.Get("开始加载指挥官信息"));
        Uinfo.Instance.Init(OnProgress, () =>
        {
            JDDebug.TimeStart(10);
            // When all scenes are already loaded, finishing is deferred to the next frame instead
            // of running inside the Uinfo callback.
            if (_GameSceneManager.Instance.HasAllSceneLoaded())
            {
                _Scheduler.Instance.PerformInNextFrame(() =>
                {
                    OnFinishLoading();
                    _LoadingProfiler.SetTimeLoadScene(JDDebug.TimeEnd(10));
                });
            }
            else
            {
                _GameSceneManager.Instance.LoadAllScenes(() =>
                {
                    OnFinishLoading();
                    _LoadingProfiler.SetTimeLoadScene(JDDebug.TimeEnd(10));
                });
            }
        });
    }
    
    public override void Update()
    {
        // Example: part 1 at 50 gives 50 * 0.4 = 20, and a scene progress of 100 gives 80 from
        // GetSceneLoadingProgress, so (20 + 80) * 0.01 = 1.0, a full bar.
        _progressBar.normalizedValue = (_loadingProgressPart_1 * 0.4f + GetSceneLoadingProgress()) * 0.01f;
    }
    
    int GetSceneLoadingProgress()
    {
        // Scales scene progress by 0.8 and truncates the result, so 99 becomes 79.
        return (int)(_GameSceneManager.Instance.GetLoadingProgress() * 0.8f);
    }

    void OnFinishLoading()
    {
        SetLoadingUIVisible(false);
        Game.Instance.CurrentGameState = GameState.Lobby;

        // When CheckLogoutBuffer returns true, the rest of lobby setup is skipped, including the
        // broadcast service, the city switch and the SDK report. The UI is already hidden and the
        // state already set to Lobby by then.
        if (Game.Instance.CheckLogoutBuffer())
        {
            return;
        }
        //加载完成后再开启接收广播服务
        BroadcastManager.Init();
        _mainMenuBottom.SetActive(true);
        _mainMenuBottom.AddBehaviour<_MainMenu>();
        AudioManager.Instace.PlaySound(AudioType.AS_Bgm, 2, 0.5F);
        EventCenter.Instance.LoadingFinish.Broadcast();
        MainEventCenter.Instance.LoadingFinish.Broadcast();
        _GameSceneManager.Instance.SwitchScene("City");

        // 上报角色信息
        PlatformSdk.GetInstance().SubmitUinfo(SdkHelper.CreatePlayerInfo());
        PlatformSdk.GetInstance().PlatformLogEvent("_tdFinishLoading", User.Uid.ToString());


        if (_LoginBg.Instance)
        {
            _LoginBg.Instance.Destroy();
        }
    }

    public override void SetVisible (bool isVisible)
	{}

	void OnProgress(int progress, string text)
	{
		_loadingProgressPart_1 = progress;
		_loadingText.text = text;
	}

	public override void OnStart()
	{
		_quickButtonSwitch.Start();
    }

	public override void OnFirstShow()
	{
		Alert.DestroyAllAlerts();

        // 启动协程
        _Scheduler.Instance.StartCoroutine(DelayStart());
		_menuCamera.enabled = true;
		SetLoadingUIVisible(true);
	}

	void SetLoadingUIVisible(bool visible)
	{
		_loadingUi.SetActive(visible);
	}

	/// <summary>
	/// Runs the listener at once when HasLoaded is true. Otherwise it shows a loading alert and
	/// queues the listener for OnCreate, which closes all alerts after calling it.
	/// </summary>
	public void WaitForLoaded(System.Action listener)
	{
		if (HasLoaded())
		{
			listener();
		}
		else
		{
			Alert.Loading("");
			loadedListener += listener;
		}
	}

	public override void OnCreate()
	{
		// Queued listeners are deferred one frame so they run after the Find calls below have set
		// up this scene.
		if (loadedListener != null)
		{
			_Scheduler.Instance.PerformInNextFrame(()=>{
				loadedListener();
				Alert.DestroyAllAlerts();
			});
		}
		
		Instance = this;
		_loadingUi = Find("LoadingUI");
		_loadingText = _loadingUi.transform.FindText("Text", true);
		_progressBar = _loadingUi.transform.Find<Slider>("Slider", true);
        
		SetLoadingUIVisible(false);
		_mainMenuBottom = Find("pfb_MainMenuBottom");
		_mainMenuBottom.SetActive(false);
		_menuCamera = Find<Camera>("MenuCamera");
		_menuCamera.enabled = false;
		_quickButtonSwitch = Find("QuickButtonSwitch").AddBehaviour<_QuickButtonSwitch>();
		Find("ServerTime").AddBehaviour<_ServerTime>();
	}

	public override string Name { get { return "Loading";} }
}
