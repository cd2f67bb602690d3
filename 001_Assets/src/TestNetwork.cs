/*
 * Login test flow. It initializes RPC, connects the default socket to a fixed LAN address, and on
 * connect sends a framed login packet carrying a JSON array of client details. OnLogin is
 * registered after the send; it closes the loading alert on the main thread, refreshes time and
 * requests player info. TestHttp separately fetches the server list URL and shows either the data
 * or the error.
 */
using System;

public class TestNetwork
{
    public static void Test()
    {
        Init();
        TestSocket();
    }

    static void Init()
    {
        BaseRpc.Init();
    }

    static void TestSocket()
    {
        string ip = "192.168.0.166";
        int port = 8002;
        // Connect takes a success callback and a failure callback, and the failure callback
        // ignores its error text.
        _JDSocketManager.Instance.DefaultSocket.Connect(ip, port, OnConnected, OnConnectFailed);
    }

    static void OnConnectFailed(string error)
    {
    }

    // connected
    static void OnConnected()
    {
        string version = _VersionManager.GetVersion();
        var arr = version.Split('.');
        // Packs a three-part version into one int with three decimal digits for the minor and
        // patch parts: 1.2.3 gives 1*1000000 + 2*1000 + 3 = 1002003. Fewer than three
        // dot-separated parts make arr[2] throw IndexOutOfRangeException, and a non-numeric part
        // makes int.Parse throw FormatException.
        int ver = int.Parse(arr[0]) * 1000000 + int.Parse(arr[1]) * 1000 + int.Parse(arr[2]);
        string lang = _LangManager.GetCurrentLang();
        var platform = PlatformSdk.GetInstance();
        string activeCode = "0";
        string deviceId = platform.GetDeviceId();
        string idfa = platform.GetDeviceIdfa();
        string bundle = platform.GetPackageName();
        string serverId = "1000001";
        string deviceType = platform.getPlatformName();
        string channel = platform.GetChannel();
        // The JSON is an array, not an object, so each field is known only by its position. ver +
        // "" turns the packed int into its decimal string.
        string[] login =
        {
            deviceType,
            "11",
            "22",
            channel,
            ver + "",
            lang,
            activeCode,
            deviceId,
            serverId,
            idfa,
            bundle,
        };
        string json = LitJson.JsonMapper.ToJson(login);
        _loading = Alert.Loading(Lang.Get("正在登录..."));
        const int opcode = 10;
        var socket = _JDSocketManager.Instance.GetSocket(0);
        var sendBuf = socket.SendBuf;
        // The socket's shared send buffer is cleared first, so bytes from an earlier message
        // cannot come before this frame.
        sendBuf.Clear();
        byte[] jsonBytes = System.Text.Encoding.UTF8.GetBytes(json);
        // The frame is written as a length int, a -1 int, the opcode int, and then the JSON bytes
        // through WriteStringUShort. The length adds 10 to the UTF-8 byte count, not the character
        // count: "正在" is 2 characters but 6 bytes.
        int totalLength = 10 + jsonBytes.Length;
        sendBuf.WriteInt(totalLength);
        sendBuf.WriteInt(-1);
        sendBuf.WriteInt(opcode);
        sendBuf.WriteStringUShort(jsonBytes);
        socket.IgnoreRecvErrorOnce();
        socket.Send(sendBuf);

        MessageHandler.OnLogin = OnLogin;
    }

    /// <summary>
    /// Holds the alert opened in OnConnected so that OnLogin can close it. It is set before the
    /// login handler is registered.
    /// </summary>
    static _AlertLoading _loading;

    static void OnLogin(JDSocket socket, NetMessage message)
    {
        // RunInMainThread moves the work onto Unity's main thread, where Unity objects such as the
        // loading alert have to be used.
        socket.RunInMainThread(
            () =>
            {
                _loading.Close();
                TimeManager.Instance.Refresh();
                Rpc.Send<P_PlayerInfo>(
                    "getPlayerInfo",
                    null,
                    playerInfo =>
                    {
                        Alert.Ok("123");
                    }
                );
            }
        );
    }

    static void TestHttp()
    {
        string url = Config.GetServerListUrl();
        _JDHttp.Instance.Send(
            "加载xx",
            url,
            (data, error) =>
            {
                // A non-null error takes precedence, and data is shown only when error is null.
                if (error != null)
                {
                    Alert.Ok("http error: " + error);
                }
                else
                {
                    Alert.Ok("http: " + data);
                }
            }
        );
    }
}
