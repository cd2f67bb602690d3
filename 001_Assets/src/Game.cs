/*
 * Drives the client from startup to logout. Awake finds the /Main object, publishes the instance
 * and starts DelayStart, which over several frames sets up config, the Loading scene, SDK hooks,
 * messages, music and network callbacks before marking init done. Update and CoroutineUpdate
 * forward each frame to user data, the scene manager and behaviours unless a logout has paused
 * them. Socket, server, SDK and debug-assert callbacks funnel into Logout, which defers during
 * battle and otherwise runs DoLogout to tear every subsystem down and load the Login scene. The
 * game state itself is stored on __Game__.Instance.
 */
using UnityEngine;
using System;
using Random = System.Random;
using Object = UnityEngine.Object;
using Type = System.Type;
using Exception = System.Exception;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System.Collections;
using LitJson;
using Assets.Scripts.Tools;

public class Game
{
    /// <summary>
    /// True while an exit or re-login confirmation is open, so repeated Escape presses do not stack
    /// dialogs; each dialog's button-click callback clears it.
    /// </summary>
    private bool _isExitDialogShowing = false;

    /// <summary>
    /// Set by _GameSceneManager while scenes load asynchronously; re-login and server-close
    /// handling refuse to log out while it is true.
    /// </summary>
    public static bool IsLoadingSceneAsyn;

    /// <summary>
    /// Stays false until DelayStart finishes, so Escape is ignored during startup.
    /// </summary>
    private static bool _isInitGameDone = false;
    /// <summary>
    /// Set for the duration of DoLogout so Update and CoroutineUpdate stop driving subsystems that
    /// are being destroyed.
    /// </summary>
    private static bool _stopUpdate = false;

    /// <summary>
    /// Records a logout requested during battle; CheckLogoutBuffer replays it later.
    /// </summary>
    private bool logoutBuffer;

    /// <summary>
    /// Transform of the /Main object, found in Awake; InitMusic reads its AudioManager and DoLogout
    /// destroys its GameObject.
    /// </summary>
    private Transform transform;

    public Game()
    {
    }

    public AudioManager AudioManager { get; private set; }

    public static Game Instance { get; private set; }

    /// <summary>
    /// Reads and writes go straight to __Game__.Instance, so this object keeps no state value of
    /// its own.
    /// </summary>
    public GameState CurrentGameState
    {
        get { return __Game__.Instance.CurrentGameState; }

        set { __Game__.Instance.CurrentGameState = value; }
    }

    public void Quit()
    {
        Application.Quit();
    }

    /// <summary>
    /// With showTip, asks for confirmation and logs out only on yes; without it, logs out at once.
    /// Either way, while scenes are loading asynchronously the logout is refused and a retry
    /// message is shown instead.
    /// </summary>
    public void ReLogin(bool showTip = true)
    {
        if (showTip)
        {
            var yesNo = Alert.YesNo(Lang.Get("是否返回登录界面?"));

            yesNo.SetYesCallback(() =>
            {
                yesNo.Close();
                if (IsLoadingSceneAsyn)
                {
                    MessageManager.Show(Lang.Get("发生错误，请重试"));
                }
                else
                {
                    Logout();
                }
            });
            // Any button releases the guard that HandleKeyInput sets before calling ReLogin.
            yesNo.SetButtonClickCallback(() => _isExitDialogShowing = false);
        }
        else
        {
            if (IsLoadingSceneAsyn)
            {
                MessageManager.Show(Lang.Get("发生错误，请重试"));
            }
            else
            {
                Logout();
            }
        }
    }

    /// <summary>
    /// Order per frame: keyboard, user info, the current scene, then registered behaviours.
    /// </summary>
    public void Update()
    {
        if (_stopUpdate)
        {
            return;
        }
        HandleKeyInput();

        Uinfo.Instance.Update();
        _GameSceneManager.Instance.Update();

        JDBehaviourManager.Update();
    }

    public void CoroutineUpdate()
    {
        if (_stopUpdate)
        {
            return;
        }
        JDBehaviourManager.CoroutineUpdate();
    }

    /// <summary>
    /// On regaining focus the time manager is refreshed only in Battle or Galaxy; losing focus does
    /// nothing.
    /// </summary>
    public void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
        {
            if (CurrentGameState == GameState.Battle || CurrentGameState == GameState.Galaxy)
            {
                if (TimeManager.Instance != null)
                {
                    TimeManager.Instance.Refresh();
                }
            }
            else
            {
                return;
            }
        }
    }

    /// <summary>
    /// When the SDK covers re-login, Escape offers to quit from any state; otherwise Battle and
    /// Galaxy offer re-login and other states offer to quit. Where the SDK requires its own exit,
    /// that takes priority over the quit dialog.
    /// </summary>
    private void HandleKeyInput()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && _isInitGameDone)
        {
            if (PlatformSdk.GetInstance().IsCoverRelogin())
            {
                if (PlatformSdk.GetInstance().IsNeedSdkExit())
                {
                    PlatformSdk.GetInstance().DoSdkExit();
                    return;
                }
                if (_isExitDialogShowing)
                {
                    return;
                }
                _isExitDialogShowing = true;
                Alert.YesNo(Lang.Get("是否退出游戏?")).SetYesCallback(() => Quit())
                    .SetButtonClickCallback(() => _isExitDialogShowing = false);
            }
            else
            {
                if (CurrentGameState == GameState.Battle || CurrentGameState == GameState.Galaxy)
                {
                    if (_isExitDialogShowing)
                    {
                        return;
                    }
                    _isExitDialogShowing = true;
                    ReLogin();
                    return;
                }
                if (PlatformSdk.GetInstance().IsNeedSdkExit())
                {
                    PlatformSdk.GetInstance().DoSdkExit();
                    return;
                }
                if (_isExitDialogShowing)
                {
                    return;
                }
                _isExitDialogShowing = true;
                Alert.YesNo(Lang.Get("是否退出游戏?")).SetYesCallback(() => Quit())
                    .SetButtonClickCallback(() => _isExitDialogShowing = false);
            }
        }
    }

    /// <summary>
    /// Returns true and runs the buffered logout if one was stored. Logout clears the flag only
    /// once state has left Battle; called during Battle it just buffers again.
    /// </summary>
    public bool CheckLogoutBuffer()
    {
        if (logoutBuffer)
        {
            Logout();
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Ignored while already at Login or logging out, so repeated triggers from socket close, error
    /// and server-close callbacks collapse into one logout.
    /// </summary>
    public void Logout()
    {
        // 退出中
        if (CurrentGameState == GameState.Login || CurrentGameState == GameState.Logouting)
        {
            return;
        }

        // 正在战斗, 存下登出请求
        if (CurrentGameState == GameState.Battle)
        {
            logoutBuffer = true;
            return;
        }

        logoutBuffer = false;

        // Switching to Logouting before the coroutine starts makes any further Logout calls return
        // early.
        Instance.CurrentGameState = GameState.Logouting;

        PlatformSdk.GetInstance().OnGameLogout();

        _Scheduler.Instance.StartCoroutine(DoLogout());
    }

    private IEnumerator DoLogout()
    {
        // Pauses Update and CoroutineUpdate until teardown is done.
        _stopUpdate = true;

        Alert.Loading("").SetBackgroundEnable(true);

        JDDefaultExceptionHandle.Clear();

        // 清除缓存, 停止时间管理
        DataCenter.Destroy();
        TimeManager.Instance.Destroy();

        // Teardown is spread over several frames by these yields.
        yield return null;

        // 清除网络链接
        _JDSocketManager.Instance.ClearAllSockets();
        MessageHandler.Clear();
        BaseRpc.Clear();

        // 清除用户数据
        Uinfo.Destroy();

        // 清除场景
        _GameSceneManager.Instance.Destroy();

        // 清除动画中的回调（主要是攻城战的伤害计算）
        DOTween.Clear();

        // 销毁定时器
        User.Destroy();

        DialogManager.Destroy();

        yield return null;

        // 清除顶部信息栏
        MessageManager.Destroy();
        MessageManagerOld.Destroy();
        WarningUI.Destory();
        BroadcastManager.Destory();

        yield return null;

        // 全局事件和临时事件清除eventHandler
        EventCenter.Instance.Logout.Broadcast();
        StatusCenter.Destroy();
        EventCenter.Destroy();
        MainEventCenter.Destroy();
        JDBehaviourManager.Clear();
        Alert.Destroy();

        //清理登录背景
        if (_LoginBg.Instance)
        {
            _LoginBg.Instance.Destroy();
        }
        _stopUpdate = false;

        // 跳回登录界面
        Object.Destroy(transform.gameObject);
        SceneManager.LoadScene("Login");
    }

    /// <summary>
    /// Instance is set before anything else so callbacks built during startup can reach it; the
    /// actual initialisation runs in DelayStart on the scheduler.
    /// </summary>
    public void Awake()
    {
        transform = GameObject.Find("/Main").transform;
        Instance = this;

        CurrentGameState = GameState.None;
        _isInitGameDone = false;
        InitDebug();
        
        _Scheduler.Instance.StartCoroutine(DelayStart());
    }

    private void InitDebug()
    {
        JDDebug.Init();

        // On a debug assert, logs out if the game scenes are loaded and the current scene is not
        // Login, otherwise quits the app.
        Action onAssert = () =>
        {
            if (_GameSceneManager.Instance.HasAllSceneLoaded() && _GameSceneManager.Instance.CurrentScene.Name != "Login")
            {
                Logout();
            }
            else
            {
                Quit();
            }
        };
        // Formats the server as name@index, e.g. a server named s1 with index 3 gives "s1@3";
        // without a server it gives "null@null".
        Func<string> publisher = () =>
        {
            var server = "null";
            var serverIndex = "null";
            if (User.Server != null)
            {
                server = User.Server.name;
                serverIndex = User.Server.index;
            }
            return string.Format("{0}@{1}", server, serverIndex);
        };

        Func<string> version = _VersionManager.GetVersion;

        Func<string> uid = () => User.Uid.ToString();

        var sdk = PlatformSdk.GetInstance();

        JDDefaultExceptionHandle.Init(onAssert, sdk, publisher, version, uid);
    }

    private IEnumerator DelayStart()
    {
        //等待第一帧Update，否则此行报错：AddComponent can not be called from withinPhysicsRaycaster.Awake because it is called on the object which is currently initialized
        yield return null;

        Cfg.InitAsync();

        // Only the Loading scene is requested here; the other scenes load when OnEntryGame fires.
        _GameSceneManager.Instance.PreLoadLoadingScene();

        // Runs on entering the game: once the Loading scene is ready, starts loading every game
        // scene and switches to Loading.
        _Login.OnEntryGame = () =>
        {
            GameSceneLoading loadingScene = (GameSceneLoading) _GameSceneManager.Instance.FindScene("Loading");
            loadingScene.WaitForLoaded(() =>
            {
                _GameSceneManager.Instance.LoadAllScenes(null);
                _GameSceneManager.Instance.SwitchScene("Loading");
            });
        };

        InitSdk();
        yield return null;

        //初始化消息管理器， 更新管理器
        MessageManager.Init();
        MessageManagerOld.Init();
        yield return null;

        // 初始化声音
        InitMusic();

        // 初始化网络
        InitNetwork();

        // Escape handling is enabled only from here.
        _isInitGameDone = true;


    }

    private void InitNetwork()
    {
        BaseRpc.Init();
        // A closed socket always logs out; an error does so only once state is past Login and
        // None, so failures during startup do not start a logout.
        _JDSocketManager.Instance.DefaultSocket.OnClose = Logout;
        _JDSocketManager.Instance.DefaultSocket.OnError = () =>
        {
            if (CurrentGameState != GameState.Login && CurrentGameState != GameState.None)
            {
                Logout();
            }
        };

        // Server pushes are rebroadcast on EventCenter.Push, where the listener added in InitSdk
        // picks up opcodes 2030 and 2055.
        MessageHandler.OnPush = (opcode, data) =>
        {
            EventCenter.Instance.Push.Broadcast(opcode, data);
        };

        // Chat arrives as JSON; user name and message are translated before the P_Chat is
        // broadcast.
        MessageHandler.OnChat = (jsonStr)=> {
            
            var chat = LitJson.JsonMapper.ToObject<P_Chat>(jsonStr);
            chat.uname = Lang.Translate(chat.uname);
            chat.msg = Lang.TranslateJsonString(chat.msg);
            EventCenter.Instance.Chat.Broadcast(chat);
        };

        MessageHandler.OnErrorPush = () => Logout();

        // Server close is ignored while scenes load asynchronously.
        BaseRpc.OnServerClose = () =>
        {
            if (IsLoadingSceneAsyn)
            {
                return;
            }
            Logout();
        };
    }

    private void InitSdk()
    {
        MainEventCenter.Instance.ClientRechargeCallback.AddListener((code, msg) =>
        {
            // Code 1 shows a success message, with an exact "success" msg and any other msg
            // getting different texts; any other code shows msg in an OK alert.
            if (code == 1)
            {
                if (msg == "success")
                {
                    MessageManager.Show(Lang.Get("支付成功，商品将在30秒内到账"));
                }
                else
                {
                    MessageManager.Show(Lang.Get("支付验证中，稍后将会通知支付结果。"));
                }
            }
            else
            {
                Alert.Ok(Lang.TranslateJsonString(msg));
            }
        });

        EventCenter.Instance.Push.AddListener((opcode, data) =>
        {
            // Expects five comma-separated fields; field 2 selects the item kind (1 formats field
            // 3 into the name, 2 uses a fixed name) and other values show nothing. For example
            // "a,b,1,60,c" announces an item built from 60. int.Parse throws FormatException on a
            // non-numeric field. The player refresh runs whatever the field count.
            if (opcode == 2030)
            {
                var datagroup = data.Split(',');
                if (datagroup.Length == 5)
                {
                    var types = int.Parse(datagroup[2]);
                    if (types == 1 || types == 2)
                    {
                        string itemname = string.Empty;
                        switch (types)
                        {
                            case 1:
                                itemname = string.Format(Lang.Get("{0}氪晶"),int.Parse(datagroup[3]));
                                break;
                            case 2:
                                itemname = Lang.Get("月卡");
                                break;
                        }
                       
                        MessageManager.Show(Lang.Get("您所购买的商品{0}已到账"),itemname);
                    }
                }
                if (Uinfo.Instance != null && Uinfo.Instance.Player != null)
                {
                    Uinfo.Instance.Player.Refresh(() => EventCenter.Instance.UpdateGold.Broadcast());
                }
            }

            //礼包激活
            if (opcode == 2055)
            {
                // The push data must be a bare integer gift id.
                var id = int.Parse(data);
                var dialog = DialogManager.Show<_D_OnGiftBag>();
                dialog.OnShow(id);
            }
        });

        SDKInterface.OnLoginCallback = () =>
        {
            // On any platform other than "local", the SDK login callback returns to the login
            // screen without asking.
            if (PlatformSdk.GetInstance().getPlatformName() != "local")
            {
                ReLogin(false);
            }
        };
        SDKInterface.OnExitGame = Quit;
    }

    private void InitMusic()
    {
        // AudioManager must be a component on /Main; the PlaySound calls below use it directly.
        AudioManager = transform.gameObject.GetComponent<AudioManager>();
        _GameSetting_Sound.InitDefault();
        AudioManager.PlaySound(AudioType.AS_Bgm, (int)SoundType.Bg_01,1f);
        _AlertOk.SetOpenCallback(()=>
        {
            AudioManager.PlaySound(AudioType.AS_UI, (int)SoundType.ID_2001,1f);
        });
        _AlertYesNo.SetOpenCallback(() =>
        {
            AudioManager.PlaySound(AudioType.AS_UI, (int)SoundType.ID_2001,1f);
        });
        // Chooses background music by the destination scene name passed with SceneSwitch; "None"
        // stops it and any unlisted name leaves the current track playing.
        Action<string,string> action = (from, to) =>
        {
            if (to == "City")
            {
                global::AudioManager.Instace.PlaySound(AudioType.AS_Bgm, (int)SoundType.Bg_02,1f);
            }
            else if (to == "Battle")
            {
                global::AudioManager.Instace.PlaySound(AudioType.AS_Bgm, (int)SoundType.Bg_04,1f);
            }
            else if (to == "Loading")
            {
                global::AudioManager.Instace.PlaySound(AudioType.AS_Bgm, (int)SoundType.Bg_01,1f);
            }
            else if (to == "World")
            {
                global::AudioManager.Instace.PlaySound(AudioType.AS_Bgm, (int)SoundType.Bg_05,1f);
            }
            else if (to == "Galaxy")
            {
                global::AudioManager.Instace.PlaySound(AudioType.AS_Bgm, (int)SoundType.Bg_02,1f);
            }
            else if (to == "OP")
            {
                global::AudioManager.Instace.PlaySound(AudioType.AS_Bgm, (int)SoundType.Bg_04,1f);
            }
            else if (to == "None")
            {
                global::AudioManager.Instace.StopSound(AudioType.AS_Bgm,0.25f);
            }
        };
        EventCenter.Instance.SceneSwitch.AddListener(action);
    }
}
