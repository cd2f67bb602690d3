/*
 * Drives the login screen. Start fetches the server list, fills the list view, restores the last
 * used server or else selects the final entry, and may pop a notice or start platform login. Start
 * Game connects socket 0 to the selected host:port and sends a login packet. The reply, handled on
 * the main thread, either stores user data and enters the game through OnEntryGame, or drops the
 * sockets and shows an error. _currentServerInfo links these steps and must be set before
 * StartGame runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using LitJson;
using DG.Tweening;

public class _Login : MonoBehaviour
{

    [Tooltip("游戏版本")]
    [SerializeField]
    private Text _textVersion;
    [Tooltip("服务器列表")]
    [SerializeField]
    private _ListView _serverList;
    [Tooltip("最近选择的服务器项")]
    [SerializeField]
    private _ServerListItem _recentServerListItem;
    [Tooltip("当前选择的服务器项")]
    [SerializeField]
    private _ServerListItem _currentServerListItem;
    [Tooltip("选择服务器按钮")]
    [SerializeField]
    private Button _btnChooseServer;
    [Tooltip("切换服务器按钮")]
    [SerializeField]
    private Button _btnSwitchServer;
    [Tooltip("最近登录服务器按钮")]
    [SerializeField]
    private Button _btnRecentServer;
    [Tooltip("关闭服务器列表按钮")]
    [SerializeField]
    private Button _btnCloseServerList;
    [Tooltip("切换账号按钮")]
    [SerializeField]
    private Button _btnSwitchAccount;
    [Tooltip("游戏公告按钮")]
    [SerializeField]
    private Button _btnNotice;
    [Tooltip("客服按钮")]
    [SerializeField]
    private Button _btnKefu;
    [Tooltip("开始游戏按钮")]
    [SerializeField]
    private Button _btnStartGame;
    [Tooltip("服务器提示")]
    public GameObject ServerNotice;
    [Tooltip("健康公告")]
    [SerializeField]
    private Text _textGovTip;

    [Tooltip("调试用按钮，切换服务器列表")]
    [SerializeField]
    private Button _btnDebug;

    /// <summary>
    /// This is null until ShowServerList picks an entry, and it is reset at the start of every
    /// refresh.
    /// </summary>
    private P_ServerList.ServerInfo _currentServerInfo;
    private _AlertLoading _loading;
    private GameObject _serverNotice;
    private int _clickBtnDebugCount = 0;
    private P_ServerList _serverListInfo;

    /// <summary>
    /// A single-use hook fired after a successful login. It is cleared after firing and when this
    /// screen is destroyed.
    /// </summary>
    public static Action OnEntryGame;

    private void Awake()
    {
        _serverList.gameObject.SetActive(false);

        InitButtons();
        InitEvents();
        // 注意：理论上平台是不会相互影响的，为了实现的简单，我就在这里直接这么写了
        _textGovTip.gameObject.SetActive(!_LangManager.IsForeign());
    }

    private void OnLogin(JDSocket socket, NetMessage message)
    {
        // The JSON is parsed where the message arrives. The handling goes through RunInMainThread
        // because it touches UI and Unity objects.
        JsonData data = JsonMapper.ToObject(message.JsonString);
        socket.RunInMainThread(() =>
        {
            // The reply is an array whose element 0 is a status code. Code 1 means success, with
            // payloads in elements 1 and 2. Any other code carries an error string in element 1.
            int code = (int)data[0];

            if (code == 1)
            {
                this.OnLoginSuccess(data[1], data[2]);
            }
            else
            {
                this.OnLoginFailed(code, (string)data[1]);
            }
            // Pairs with IgnoreRecvErrorOnce in DoLogin: it is set before the login send and
            // cancelled once the reply is handled.
            socket.CancelIgnoreRecvErrorOnce();
        });
    }

    private void InitEvents()
    {
        MainEventCenter.Instance.RefreshServerList.AddListener(RefreshServerList);
    }

    private void InitButtons()
    {
        _btnKefu.onClick.AddListener(() =>
        {
            // Uses the current uid and User.Server index, with fixed "0" strings for level, state
            // and vip.
            P_ServiceParams cs = new P_ServiceParams
            {
                uid = User.Uid.ToString(),
                uname = string.Empty,
                sid = User.Server.index,
                ulv = "0",
                ustate = "0",
                uversion = _VersionManager.GetVersion(),
                uvip = "0"
            };

            PlatformSdk.GetInstance().OpenCustomerService(cs);
        });

        _btnNotice.onClick.AddListener(() =>
        {
            // There is nothing to show until the server list has arrived.
            if (_serverListInfo == null)
            {
                return;
            }
            var newsList = _serverListInfo.news;
            if (newsList == null || newsList.Length == 0)
            {
                Alert.Ok(Lang.Get("当前没有公告。"));
                return;
            }
            NoticeManager.Show(newsList[0]);
        });

        _btnStartGame.onClick.AddListener(() =>
        {
            if (this._currentServerInfo == null)
            {
                Alert.Ok(Lang.Get("请选择服务器"));
                return;
            }

            // Missing credentials route to the platform account switch instead of connecting.
            if (string.IsNullOrEmpty(User.login_id) || string.IsNullOrEmpty(User.login_session))
            {
                this.SwitchAccount();
                return;
            }

            this.StartGame();
        });

        _btnSwitchAccount.onClick.AddListener(this.SwitchAccount);

        _btnChooseServer.onClick.AddListener(() =>
        {
            _serverList.gameObject.SetActive(true);
        });

        _btnSwitchServer.onClick.AddListener(() =>
        {
            _serverList.gameObject.SetActive(true);
        });

        _btnRecentServer.onClick.AddListener(() =>
        {
            _serverList.gameObject.SetActive(false);
        });

        _btnCloseServerList.onClick.AddListener(() =>
        {
            _serverList.gameObject.SetActive(false);
        });

        _btnDebug.onClick.AddListener(() =>
        {
            ++_clickBtnDebugCount;
            // The fifth tap resets the count and spawns the switch-server list, so taps 5, 10 and
            // 15 each open one.
            if (_clickBtnDebugCount == 5)
            {
                _clickBtnDebugCount = 0;
                Instantiate(JDResources.Load<GameObject>("pfb_SwitchServerList"));
            }
        });
    }
    void Start()
    {
        RefreshServerList();
        _textVersion.text = _VersionManager.GetVersion();
    }

    private void RefreshServerList()
    {
        // Clearing first lets ShowServerList choose again. If the list fails to parse, the
        // callback never runs and no server stays selected, so Start Game asks for one.
        this._currentServerInfo = null;

        ServerList.Get(delegate(P_ServerList serverListData)
        {
            this._serverListInfo = serverListData;
            ShowServerList();
            PopNotice();

            // Platform login starts automatically only when credentials are missing and
            // DefaultLogin is set. Both flags are reset below, so later refreshes log in by
            // default and do not force another account switch.
            if (User.login_id == null || User.login_session == null)
            {
                if (User.DefaultLogin)
                {
                    PlatformSdk.GetInstance().DoLogin();
                }
            }
            if (User.isLogoutLogin )
            {
                PlatformSdk.GetInstance().SwitchAccount();
            }

            User.isLogoutLogin = false;
            User.DefaultLogin = true;

        });
    }

    private void PopNotice()
    {
        var newsList = this._serverListInfo.news;
        if (newsList == null || newsList.Length < 1)
        {
            return;
        }

        // Only the first news entry is considered.
        var notice = newsList[0];
        // 强制要求弹出公告
        if (notice.is_force == 1)
        {
            NoticeManager.Show(notice);
            return;
        }

        // A non-forced notice shows only while NoticeManager reports its news_id as unread.
        if (!NoticeManager.HasRead(notice.news_id))
        {
            NoticeManager.Show(notice);
        }
    }

    private void ShowServerList()
    {
        var data = this._serverListInfo;
        var serverCount = data.serverlist.Length;

        // This is the server index saved by the last StartGame.
        var currentServerIndex = PlayerPrefs.GetString("lastServer");

        this._serverList.Clear();

        for (int i = 0; i < serverCount; i++)
        {
            var serverInfo = data.serverlist[i];

            var item = this._serverList.AddDefaultItem<_ServerListItem>(-1);
            item.Refresh(serverInfo);


            var btn = item.GetComponent<Button>();
            // serverInfo is declared inside the loop, so each item's listener selects its own
            // entry.
            btn.onClick.SetListener(() => { this.OnClickServerListItem(serverInfo); });

            // Every match calls UpdateCurrentServer, so if two entries share the saved index, the
            // later one wins.
            if (currentServerIndex == serverInfo.index)
            {
                this.UpdateCurrentServer(serverInfo);
            }
        }

        // 默认选中最后一个服务器
        if (this._currentServerInfo == null && serverCount > 0)
        {
            // This runs only when no entry matched the saved index. With an empty list, nothing is
            // selected.
            this.UpdateCurrentServer(data.serverlist[serverCount - 1]);
        }
    }

    private void StartGame()
    {
        PlayerPrefs.SetString("lastServer", this._currentServerInfo.index);

        // Only the local platform stores the login id and session in PlayerPrefs.
        if (PlatformSdk.GetInstance().getPlatformName() == "local")
        {
            PlayerPrefs.SetString("loginName", User.login_id);
            PlayerPrefs.SetString("loginPasswords", User.login_session);
        }

        this.ConnectServer();
    }

    private void ConnectServer()
    {
        string address = this._currentServerInfo.address;
        // The address must be host:port. For example, host:9000 splits into ip "host" and port
        // 9000. A value without a colon throws at arr[1].
        string[] arr = address.Split(':');
        string ip = arr[0];
        string port = arr[1];

        this._loading = Alert.Loading(Lang.Get("正在连接服务器..."));
        // The login packet is later written to this same socket 0. The loading alert is closed by
        // either callback.
        _JDSocketManager.Instance.GetSocket(0).Connect(ip, int.Parse(port), OnConnected, this.OnConnectFailed);
    }

    private void OnConnectFailed(string errmsg)
    {
        DestroyLoading();
        Alert.Ok(Lang.Get("连接服务器失败: ") + errmsg);
    }

    private void DestroyLoading()
    {
        // Unity's overloaded bool test is also false for a loading object that has already been
        // destroyed.
        if (this._loading)
        {
            this._loading.Close();
        }
    }

    private void OnConnected()
    {
        DestroyLoading();
        this.DoLogin();
    }

    private void DoLogin()
    {
        // 注册登录回调
        MessageHandler.OnLogin = OnLogin;

        string version = _VersionManager.GetVersion();
        string[] tmp = version.Split('.');
        // The version needs three numeric parts. For example, 1.2.3 becomes 1*1000000 + 2*1000 + 3
        // = 1002003, so minor and patch parts stay distinct only while below 1000.
        int version_num = int.Parse(tmp[0]) * 1000000 + int.Parse(tmp[1]) * 1000 + int.Parse(tmp[2]);

        string lang = _LangManager.GetCurrentLang();

        IPlatform platform = PlatformSdk.GetInstance();

        string device = "0";
        string udid = platform.GetDeviceId();
        string idfa = platform.GetDeviceIdfa();

        string pkgName = platform.GetPackageName();

        string serverMerge = this._currentServerInfo.index;

        var os = platform.getPlatformName();
        var channelId = platform.GetChannel();
        // The fields are sent as a JSON array, so their order defines the payload. The version
        // number goes in as a string.
        object[] loginParams = {
			os, User.login_id, User.login_session,channelId,version_num+string.Empty, lang, device, udid, serverMerge, idfa, pkgName
		};
        string loginInfo = JsonMapper.ToJson(loginParams);

        this._loading = Alert.Loading(Lang.Get("正在登录..."));

        int protocalId = 10;
        var socket = _JDSocketManager.Instance.GetSocket(0);

        ByteArray ba = socket.SendBuf;
        // The shared send buffer is cleared so that no earlier bytes precede this packet.
        ba.Clear();

        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(loginInfo);
        // The length header is 10 plus the body size. For example, a 40-byte body gives 50.
        int msgLen = 10 + bytes.Length;
        int sessionId = -1;
        ba.WriteInt(msgLen);
        ba.WriteInt(sessionId);
        ba.WriteInt(protocalId);
        ba.WriteStringUShort(bytes);

        // This is set just before sending and cancelled in OnLogin after the reply is processed.
        socket.IgnoreRecvErrorOnce();
        socket.Send(ba);
    }

    private void OnLoginFailed(int errorCode, string errorInfo)
    {
        this.DestroyLoading();

        // A failed login drops every socket, so the next Start Game connects again.
        _JDSocketManager.Instance.ClearAllSockets();
        BaseRpc.ReferenceSocket();
        try
        {
            string parsedStr = Lang.TranslateJsonString(errorInfo);

            // Code -3 carries a JSON object whose param is passed to the server notice panel. That
            // panel is created once and reused on later failures.
            if (errorCode == -3)
            {
                //{"msg":"合服中，无法登录游戏","param":1509590400}
                var info = LitJson.JsonMapper.ToObject<P_ServerError>(errorInfo);
                if (this._serverNotice == null)
                {
                    this._serverNotice = Instantiate(ServerNotice);
                }
                this._serverNotice.GetComponent<_ServerNotice>().OnShow(info.param);
            }
            else
            {
                // 	将无法登陆的账号logout
                User.login_id = null;
                User.login_session  =null;
                Alert.Ok(parsedStr).SetCallback(() =>
                {
                    this.SwitchAccount();
                });
                
            }
        }
        catch (Exception e)
        {
            // Any exception from translating or parsing is replaced by one carrying the raw error
            // text.
            throw new Exception("登录失败，返回的json信息格式有误：" + errorInfo );
      
        }
    }


    class P_ServerError
    {
        public string msg;
        public long param;
    }

    private void EntryGameScene()
    {
        // This loading alert is not stored in _loading, so DestroyLoading does not close it.
        Alert.Loading(Lang.Get("正在进入游戏..."));

        // Unity defers Destroy to the end of the frame, so the hook below still runs. It is fired
        // once and then cleared.
        Destroy(this.gameObject);
        if (OnEntryGame != null)
        {
            OnEntryGame();
        }
        OnEntryGame = null;
    }

    private void OnDestroy()
    {
        OnEntryGame = null;
        MainEventCenter.Instance.RefreshServerList.RemoveListener(RefreshServerList);
    }



    private void OnLoginSuccess(JsonData data, JsonData data2)
    {
        try
        {
            this.DestroyLoading();
            __Game__.Instance.CurrentGameState = GameState.LOADING;
            // Reads elements 1, 2, 3 and 6 of the first payload and element 1 of the second. A
            // missing element or wrong type lands in the catch and shows its message.
            User.Uid = (int)data[1];
            User.Uidkey = (string)data[2];
            User.role_create_ts = data[6].ToString();
            User.IsNewAccount = (bool)data[3];
            User.login_account = (string)data2[1];

            if (User.IsNewAccount)
            {
                PlatformSdk.GetInstance().PlatformLogEvent("onNewAccount", User.Uid.ToString());
            }

            PlatformSdk.GetInstance().PlatformLogEvent("setServer", User.Uid + "|" + this._currentServerInfo.index);

      
            BuglySDK.SetUid(User.Uid.ToString());
            this.UpdateDeviceInfo();
            this.EntryGameScene();
        }
        catch (Exception e)
        {
            Alert.Ok(Lang.Get("登录失败： ") + e.Message);
        }

    }

    private void UpdateDeviceInfo()
    {
        string device_type = PlatformSdk.GetInstance().GetPlatformOSType();
        int device = -1;
        // Device code sent with the device info: ios gives 0, android gives 1, and any other OS
        // type gives 3.
        if (device_type.Equals("ios"))
        {
            device = 0;
        }
        else if (device_type.Equals("android"))
        {
            device = 1;
        }
        else
        {
            device = 3;
        }

        string idfa = PlatformSdk.GetInstance().GetDeviceIdfa();
        string imei = PlatformSdk.GetInstance().GetDeviceIdIMEI();
        string pkname = (PlatformSdk.GetInstance().GetPackageName());
        string push = PlatformSdk.GetInstance().GetDevicePushId();
        // The MAC is always sent empty.
        string mac = string.Empty;
        string udid = PlatformSdk.GetInstance().GetDeviceId();

        BaseRpc.Send("updateDeviceInfo", Json.ToJsonString(
                                        device,
                                        pkname,
                                        push,
                                        idfa,
                                        udid,
                                        imei,
                                        mac
                                        ), null);
    }

    /// <summary>
    /// Sets both this screen's selection and the global User.Server, which the customer-service
    /// button reads.
    /// </summary>
    private void UpdateCurrentServer(P_ServerList.ServerInfo serverInfo)
    {
        this._currentServerInfo = serverInfo;
        User.Server = serverInfo;

        this._recentServerListItem.Refresh(serverInfo);
        this._currentServerListItem.Refresh(serverInfo);
    }

    /// <summary>
    /// Picking an item also closes the list.
    /// </summary>
    public void OnClickServerListItem(P_ServerList.ServerInfo serverInfo)
    {
        this.UpdateCurrentServer(serverInfo);
        this._serverList.gameObject.SetActive(false);
    }

    private void SwitchAccount()
    {
        PlatformSdk.GetInstance().SwitchAccount();
    }
}
