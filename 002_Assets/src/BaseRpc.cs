/*
 * Matches outgoing RPC calls to server replies by a rolling message index. Send registers a
 * Request in a fixed 2048-slot table, then writes and sends a framed packet. The MessageHandler
 * callbacks installed by Init look the index up again and remove it, undo any loading or
 * touch-blocking UI, and run the success callback or an error handler. UI work is queued with the
 * socket's RunInMainThread rather than run directly. Clear undoes Init by emptying the table,
 * destroying the UI objects and unhooking the handlers.
 */
using System;
using System.Text;
using LitJson;
using UnityEngine;

// 如果funcId = 1 则为心跳包
// funcId = 2 则为服务器推送的心跳包

public class BaseRpc
{
    /// <summary>
    /// Passed to _NetworkLoading.Instance.Show together with the request index; nothing in this
    /// class waits on it itself.
    /// </summary>
    private const float RpcTimeout = 3f;

    private static GameObject _networkLoading;
    private static GameObject _touchBlockLayer;

    /// <summary>
    /// Pending requests keyed by message index; slot 0 is never filled because IncreaseIndex hands
    /// out only 1..2047, and an entry is emptied as soon as its reply or error looks it up.
    /// </summary>
    private static readonly Request[] _reqList = new Request[2048];
    private static int _index = 1;

    /// <summary>
    /// Used by OnGame callbacks, DefaultErrorHandle and OnServerError; it is null after Clear.
    /// </summary>
    public static JDSocket _socket;

    /// <summary>
    /// Invoked only from the OK button of the alert OnServerError shows for result code -3; Clear
    /// drops the subscriber.
    /// </summary>
    public static Action OnServerClose;
	
    /// <summary>
    /// Parents both prefab instances under /Main/pfb_Network, which must already exist or Find
    /// returns null and .transform throws, then routes the message handler's game and error
    /// callbacks here.
    /// </summary>
    public static void Init()
    {
		_socket = _JDSocketManager.Instance.GetSocket(0);
	    _networkLoading = JDResources.LoadInstance<GameObject>("pfb_NetworkLoading");
		_touchBlockLayer = JDResources.LoadInstance<GameObject>("pfb_TouchBlockLayer");
		Transform network = GameObject.Find("/Main/pfb_Network").transform;
        _networkLoading.transform.SetParent(network);
		_touchBlockLayer.transform.SetParent(network);
        MessageHandler.OnGame = OnGame;
        MessageHandler.OnError = OnError;
    }
    // 重连的话，需要重新引用socket，否则引用还是断开连接的socket
    public static void ReferenceSocket()
    {
		_socket = _JDSocketManager.Instance.GetSocket(0);
    }

    /// <summary>
    /// The request is taken out of the table before anything is queued; on the main thread its
    /// loading and touch-block state is undone before its own error handler runs, with a generic
    /// alert when it has none. An unknown index is thrown on the main thread rather than ignored.
    /// </summary>
    private static void OnError(JDSocket socket, NetMessage message)
    {
        Request req = GetRequest(message.Index);
        if (req == null)
        {
	        socket.RunInMainThread(() =>
	        {
		        throw new Exception("Can't find rpc req, netMessage: " + message.JsonString);
	        });
	        return;
        }
	    socket.RunInMainThread(() =>
	    {
		    // 错误时，cancel触摸和loading回调
		    if (req.IsBlockTouch)
		    {
			    _TouchBlockLayer.Instance.SetBlock(false);
		    }
		    if (req.IsLoading)
		    {
			    _NetworkLoading.Instance.Hide(message.Index);
		    }
		    string funcName = req.Func;
		    if (null != req.OnError)
		    {
			    req.OnError(message.JsonString, req);
		    }
		    else
		    {
			    Alert.Ok(Lang.Get("服务器错误：{0} - {1}"), funcName, message.JsonString);
		    }
	    });
    }

    /// <summary>
    /// The table entry is removed on the calling thread and UI cleanup is queued to the main
    /// thread, but the success callback runs directly on the calling thread and receives the cached
    /// _socket, not the socket parameter; an exception from it becomes an alert instead of
    /// propagating.
    /// </summary>
    private static void OnGame(JDSocket socket, NetMessage message)
    {
        Request req = GetRequest(message.Index);
	    socket.RunInMainThread(() =>
	    {
		    if (req != null)
		    {
			    HandleLoadingAndToucBlocking(req.IsBlockTouch , req.IsLoading, message.Index);
		    }
	    });

	    if (req == null)
	    {
		    socket.RunInMainThread(() =>
		    {
			    string msg = "can't find req: " + message;
			    Alert.Ok(msg);
		    });
		    return;
	    }
		try
	    {
			req.CallBack(_socket, message.JsonString);
	    }
	    catch (Exception e)
	    {
			socket.RunInMainThread(() =>
			{
				Alert.Ok(e.ToString());
			});
	    }
    }

    /// <summary>
    /// Returns the current index and advances it, wrapping after 2047: with _index 2047 it returns
    /// 2047 and leaves 1. HeartBeat also draws indexes here without registering a request.
    /// </summary>
    public static int IncreaseIndex()
    {
        int ret = _index;
        _index++;
        _index = _index >= 2048 ? 1 : _index;
        return ret;
    }

    /// <summary>
    /// The flags are saved on the request so OnGame or OnError undo exactly what was turned on
    /// here. After the index wraps, a slot still holding an unanswered request is overwritten.
    /// </summary>
    public static int AddRequest(Request req, bool showLoading = false, bool blockTouch = false)
    {
        lock (_reqList)
        {
            int index = IncreaseIndex();
            _reqList[index] = req;
            if(blockTouch)
            {
                _TouchBlockLayer.Instance.SetBlock(true);
            }
            if(showLoading)
            {
                _NetworkLoading.Instance.Show(index, RpcTimeout);
            }
            req.IsBlockTouch = blockTouch;
            req.IsLoading = showLoading;
            return index;
        }
    }

    /// <summary>
    /// Removing the entry means a second reply with the same index finds null; indexes outside
    /// 1..2047, including 0, return null and leave the table untouched.
    /// </summary>
    private static Request GetRequest(int index)
    {
        lock (_reqList)
        {
            Request req = null;
            if (index > 0 && index < 2048)
            {
                req = _reqList[index];
                _reqList[index] = null;
            }
            return req;
        }
    }

    /// <summary>
    /// Needs _socket from Init or ReferenceSocket, so it can't be used after Clear.
    /// </summary>
    public static void DefaultErrorHandle(string errMsg)
    {
		_socket.RunInMainThread(() =>
		{
			Alert.Ok(Lang.TranslateJsonString(errMsg));
		});
    }

    private static void HandleLoadingAndToucBlocking(bool touchBlocking, bool showLoading, int msgIndex)
    {
        if (touchBlocking)
        {
            _TouchBlockLayer.Instance.SetBlock(false);
        }
        if (showLoading)
        {
            _NetworkLoading.Instance.Hide(msgIndex);
        }
    }

    /// <summary>
    /// Error handler passed to Request.Create by Send. The message is parsed as a JSON array whose
    /// first element is an integer code. Code -3 closes the cached socket and shows an alert with
    /// EnableClickCloseAuto off that calls OnServerClose when confirmed. Any other code shows the
    /// function name and the raw message.
    /// </summary>
    private static void OnServerError(string message, Request request)
    {
	    JsonData data = JsonMapper.ToObject(message);
	    var code = (int) data[0];

	    if (code == -3)
	    {
		    _socket.Close(null);
		    _AlertOk ok = Alert.Ok(Lang.Get("服务器维护中，点击确认返回登录界面。")).SetCallback(() =>
		    {
			    if (OnServerClose != null) OnServerClose();
		    });
		    ok.EnableClickCloseAuto = false;
	    }
	    else
	    {
		    Alert.Ok(Lang.Get("服务器错误：{0} - {1}"), request.Func, message);
	    }
    }

    /// <summary>
    /// After the 4-byte length come the index, message type 100, then the function name and JSON
    /// parameters, each UTF-8 with a 2-byte length prefix. The length counts everything after
    /// itself: func abc with params [] gives 4+4+2+3+2+2 = 17, for 21 bytes sent.
    /// </summary>
    public static void Send(string func, string paramsJsonString, Action<JDSocket, string> callback,
	    bool showLoading = false, bool blockTouch = false, int socketIndex = 0)
    {
        JDSocket socket = _JDSocketManager.Instance.GetSocket(socketIndex);
        int netMsgType = 100;

        Request req = Request.Create(func, callback, OnServerError);
        int msgIndex = AddRequest(req, showLoading, blockTouch);

        // The socket's shared send buffer is emptied so the packet starts at offset 0.
        ByteArray buf = socket.SendBuf;
        buf.Clear();

        // Null parameters are sent as an empty JSON array.
        paramsJsonString = paramsJsonString ?? "[]";

        byte[] funcBytes = Encoding.UTF8.GetBytes(func);
        byte[] paramBytes = Encoding.UTF8.GetBytes(paramsJsonString);
        int len = 4 + 4 + 2 + funcBytes.Length + 2 + paramBytes.Length;
        buf.WriteInt(len);
        buf.WriteInt(msgIndex);
        buf.WriteInt(netMsgType);
        buf.WriteStringUShort(funcBytes);
        buf.WriteStringUShort(paramBytes);

        socket.Send(buf);
    }

    /// <summary>
    /// Pending requests are dropped without their callbacks or UI cleanup running.
    /// </summary>
    public static void Clear()
    {
        _index = 1;
        for (int i = 0; i < _reqList.Length; i++)
        {
            _reqList[i] = null;
        }
        _socket = null;
        OnServerClose = null;

        UnityEngine.Object.Destroy(_networkLoading);
        UnityEngine.Object.Destroy(_touchBlockLayer);
        _networkLoading = null;
        _touchBlockLayer = null;
        MessageHandler.OnGame = null;
        MessageHandler.OnError = null;
    }

    /// <summary>
    /// Send with both the loading indicator and the touch blocker on, always on socket 0.
    /// </summary>
    public static void SendWithTouchBlocking(string func, string jsonParams,
	    Action<JDSocket, string> callback)
    {
	    Send(func, jsonParams, callback, true, true);
    }

    /// <summary>
    /// Shared scratch buffer for GetResultCode, emptied at the start of each call.
    /// </summary>
    private static StringBuilder _sb = new StringBuilder(64);

    /// <summary>
    /// Collects the characters before the first comma or closing bracket of a reply shaped like
    /// [code,data]; [-3,"x"] collects -3. Convert.ToInt32 throws if they don't form an integer.
    /// </summary>
    public static int GetResultCode(string message)
    {
        int length = message.Length;
        _sb.Length = 0;
        for (int i = 1; i < length; i++)    // message[0]是'['
        {
            char c = message[i];
            if (c == ',' || c == ']')
            {
                break;
            }
            _sb.Append(c);
        }
		int code = Convert.ToInt32(_sb.ToString());
        return code;
    }

    /// <summary>
    /// Returns the text between the first comma and the last character, dropping one pair of
    /// surrounding quotes: in [0,"abc"] the comma is at 2, so the substring from 3 of length 5 is
    /// "abc", and the result is abc.
    /// </summary>
    public static string GetData(string message)
    {
        int length = message.Length;
        int dataStartPos = 0;
        for (int i = 1; i < length - 1; i++)    // 第一个是'['， 最后一个总是']'
        {
            char c = message[i];
            if (c == ',')
            {
                dataStartPos = i + 1;
                break;
            }
        }

        string data = message.Substring(dataStartPos, length - dataStartPos - 1);
        if (data.StartsWith("\"") && data.EndsWith("\""))
        {
            data = data.Substring(1, data.Length - 2);
        }
        return data;
    }
}
