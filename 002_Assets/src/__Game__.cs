/*
 * Starts the app from one persistent object. Awake sets engine options and the language, then
 * DelayStart spreads manager creation, the FPS counter and start-up over several frames. On the
 * first entry of a process, the asset manager runs, then the version check, and only after those
 * succeed or are skipped does StartGame load the hot-fix code through CodeLoader; later entries go
 * straight to StartGame. From then on, Update, a per-frame coroutine and focus changes are
 * forwarded to the loaded Game object's cached methods.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;


public class __Game__ : MonoBehaviour
{
	public static bool Release = false;
	[SerializeField][Tooltip("是否走dll中TestClass的入口: TestILR.Awake()")]
	private bool _isTest = false;
	[SerializeField][Tooltip("是否在Play时自动拷贝Library/ScriptAssemblies/Assembly-CSharp.dll到热更目录")]
	private bool _autoCopyDll = true;
	[SerializeField][Tooltip("是否走热更dll")]
	private AppMode _appmode;
	[SerializeField][Tooltip("fps显示")]
	private GameObject _fpsCounter;
	[SerializeField][Tooltip("资源解压模块")]
	private GameObject _assetManager;

	public static __Game__ Instance{ get; private set;}
	public GameState CurrentGameState{ get; set;}

	void OnDestroy(){
		Instance = null;
	}

    object _game, _methodUpdate, _methodCoroutine, _methodAppFocus;

    void Update()
    {
        // _game stays null until StartGame, so nothing is forwarded during the asset and version
        // checks; JDResources.Update still runs every frame.
        if (_game != null)
        {
            CodeLoader.Instance().InvokeCached(_game, _methodUpdate, null);
        }
		JDResources.Update();
    }

    System.Collections.IEnumerator CoroutineUpdate()
    {
        while (true)
        {
            if (_game != null)
            {
                CodeLoader.Instance().InvokeCached(_game, _methodCoroutine, null);
            }
			yield return null;
        }
    }

	private void InitFpsShow(){
		var fps = GameObject.Instantiate(_fpsCounter);
		fps.transform.SetParent(this.transform, false);
	}

    void Awake()
	{
		// These three fields are overwritten here whatever the inspector holds, so every run uses
		// reflection hot-fix mode with the normal Game entry.
		_isTest = false;
		_appmode = AppMode.ReflectionHotFix;
		_autoCopyDll = false;

		// instance
        Instance = this;
        DontDestroyOnLoad(this.gameObject);

		InitEngineConfig();
		InitLang();

        StartCoroutine(DelayStart());
        StartCoroutine(CoroutineUpdate());

		// _firstEntryGame is static, so it outlives this object being destroyed and recreated;
		// only the first entry reports GameInitSuccess and runs the asset checks.
		if (_firstEntryGame) {
			PlatformSdk.GetInstance().GameInitSuccess();
		}
	}

    System.Collections.IEnumerator DelayStart()
    {
		// Each yield defers the next step by one frame, so the managers exist before the FPS
		// counter and start-up run.
		yield return null;

		InitManagers();
		yield return null;

		InitFpsShow();
		yield return null;

		if (_firstEntryGame) {
			CheckAssets();
		} else {
			StartGame();
		}
		_firstEntryGame = false;
    }


	void CheckAssets(){
		var go = GameObject.Instantiate(_assetManager);
		var manager = go.GetComponent<_AssetsManager>();
		manager.SetCallback(CheckUpdate);
	}

    void ClearWritableDir()
    {
		// clear wirtable db file
		string path = string.Format("{0}/{1}", FileStrategy.WritableDir, Config.DatabaseName );
		if (File.Exists(path) ){
			File.Delete(path);
		}
        path = string.Format("{0}/{1}", FileStrategy.WritableDir, FileStrategy.HotFixDll + ".dll");
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    void CheckUpdate()
    {
        _VersionManager.Check((error, isForce) =>
        {
            if (string.IsNullOrEmpty(error))
            {
                StartGame();
            }
            else
            {
				var msg = string.Format(Lang.Get("很抱歉，游戏更新失败，请重试或联系客服.\n[{0}]"), error);
                // A forced update offers only a quit button; otherwise the player may skip the
                // update and start with the current version.
                if (isForce)
                {
					Alert.Ok(msg)
						.SetButtonText(Lang.Get("退出游戏"))
						.SetCallback(Application.Quit);
                }
                else
                {
                    var alert = Alert.YesNo(msg);
                    alert.SetNoButonText(Lang.Get("退出游戏"))
                        .SetNoCallback(Application.Quit);
                    alert.SetYesButonText(Lang.Get("暂不更新"))
                        .SetYesCallback(() =>
                        {
                            alert.Close();
                            StartGame();
                        });
                }
            }
        });
    }

	void InitLang(){
		_LangManager.Init();
	}

    void StartGame()
    {
        ShowLogin();

        switch (_appmode)
        {
            case AppMode.None:
                CodeLoader.Type = CodeLoader.CodeLoaderType.None;
                break;
            case AppMode.ILRuntimeHotFix:
                CodeLoader.Type = CodeLoader.CodeLoaderType.ILRuntime;
                break;
            case AppMode.ReflectionHotFix:
                CodeLoader.Type = CodeLoader.CodeLoaderType.Reflection;
                break;
            default:
                throw new System.Exception("Unsupport app mode: " + _appmode);
        }
        CopyDll();

        var loader = CodeLoader.Instance();

		if (_isTest) {
			_game = loader.CreateInstance("_TestILR");
		} else {
			_game = loader.CreateInstance("Game");
		}
        if (_game == null)
        {
            throw new System.Exception("game is null");
        }
		// Method handles are looked up once and reused through InvokeCached. Update is required,
		// while the one-parameter OnApplicationFocus may be missing because its caller checks for
		// null.
		_methodUpdate = loader.GetMethod(_game, "Update", 0);
		_methodCoroutine = loader.GetMethod(_game, "CoroutineUpdate", 0);
		_methodAppFocus = loader.GetMethod(_game, "OnApplicationFocus", 1);
		if (_methodUpdate == null)
        {
			throw new System.Exception("can't find the Update method");
		}

		// Awake is invoked last, after the Update handle is confirmed, so the loaded game starts
		// only when per-frame forwarding can work.
		loader.Invoke(_game, "Awake");
    }

	private GameObject _login;
	private void ShowLogin()
	{
        // The login object is loaded once, and a later StartGame reuses it.
        if (_login == null)
        {
            _login = JDResources.LoadInstance<GameObject>("pfb_Login");
        }
    }

    void CopyDll()
    {
    }

	void InitEngineConfig(){
		// VSync is turned off so the 30 FPS target applies, and a fixed step of 0.033 s matches
		// that rate.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 30;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Time.fixedDeltaTime = 0.033f;


		// An unset adaptation is only logged; start-up continues and HandleBlackBar still runs.
		if (ScreenAdapt.Resolution == AdaptResolution.Unset) {
			Debug.LogError("Setting Adapt Resolution failed");
		}

		ScreenAdapt.HandleBlackBar();
	}

	void InitManagers(){
		gameObject.AddComponent<_Scheduler>();
		gameObject.AddComponent<TimeManager>();
		gameObject.AddComponent<UpdateManager>();
		gameObject.AddComponent<AudioManager>();
	}

    void OnApplicationFocus( bool hasFocus )
    {
        if ( _game != null && _methodAppFocus != null )
        {
            CodeLoader.Instance().InvokeCached( _game, _methodAppFocus, new object[]{ hasFocus } );
        }
    }

	private enum AppMode{
		None,
		ReflectionHotFix,
		ILRuntimeHotFix
	}


    static bool _firstEntryGame = true;
}
