/*
 * Keeps one blocking TCP connection to a server and moves its traffic between the main thread and
 * worker threads. Connect starts a thread that resolves the host and tries each address. On
 * success a receive thread reads length-prefixed packages, decrypts and uncompresses them as
 * flagged, and passes each decoded NetMessage to MessageHandler. Work that must run on the main
 * thread is queued with RunInMainThread into _actions under lock(this), and Update drains it;
 * Update also drives the idle heartbeat. _forceExit is set by Close and cleared by Connect, and it
 * tells the worker threads to stop and to drop their errors.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

public class JDSocket
{
    // ---------------------***----------------------- MainThread, know all threads -----------------
    private readonly ArrayList _actions;
    /// <summary>
    /// Holds the messages decoded in one receive pass. Only the receive thread touches it, and
    /// SendMessageToMainThread empties it after each pass that parsed something.
    /// </summary>
    private readonly ArrayList _messageQueue = new ArrayList(NetworkConfig.MAX_MESSAGE_IN_QUEUE);

    private Socket _socket;

    /// <summary>
    /// Volatile so the connect and receive threads see a stop request from Close without locking.
    /// </summary>
    private volatile bool _forceExit = false;
    private Action _onConnected;
    private Action<string> _onConnectFailed;

    /// <summary>
    /// Bounds both the package length and the declared uncompressed length; a larger value ends the
    /// connection through HandleRecvError.
    /// </summary>
    private const int MaxMsgSize = 1024 * 10 * 1024; //最大接收单个包10MByte

    private const int DataLengthSize = 4;
    /// <summary>
    /// These flag bits are added to the 4-byte length word; DoReceive strips them, and
    /// SendWithEncrypt adds the encrypt flag.
    /// </summary>
    private const int PackageCompressFlag = 0x20000000;
    private const int PackageEncryptFlag = 0x10000000;

    /// <summary>
    /// Keeps raw bytes across Receive calls, so a package split over several reads is parsed only
    /// once it is complete.
    /// </summary>
    private readonly ByteArray _recvBuff;
    /// <summary>
    /// Reused for every compressed package; ParseMsg reads the index, opcode and string from it
    /// instead of from _recvBuff.
    /// </summary>
    private readonly ByteArray _uncompressBuff;

    // -------------------***-------------------- RecvThread, know mainThread -----------------
    public Action OnClose;
    public Action OnError;
    // RecvThread 可能在 Recv，可能是Send后等待服务器返回，导致主线程断线后，Recv too long，但实际上已经重连.
    private volatile bool _recvThreadRunning = false;
    /// <summary>
    /// Reset by each successful send and each receive pass; UpdateIdleNetwork sends a heartbeat
    /// once it exceeds 30 seconds.
    /// </summary>
    private float _idleTime = 0f; // 距离上次操作的网络时间
    /// <summary>
    /// When set, HandleRecvError drops the next error instead of alerting and closing.
    /// MessageHandler sets it for the account-conflict push.
    /// </summary>
    private bool _ignoreRecvErrorOnce = false;

    private readonly HeartBeat _heartBeat;

    public JDSocket(string name, HeartBeat heartBeat)
    {
        Name = name;
        _heartBeat = heartBeat;
        _actions = new ArrayList(8);
        _recvBuff = new ByteArray(NetworkConfig.RECV_BUF_SIZE);
        SendBuf = new ByteArray(NetworkConfig.SEND_BUF_SIZE);
        _uncompressBuff = new ByteArray(NetworkConfig.RECV_BUF_SIZE);
    }

    public ByteArray SendBuf { get; private set; }

    public string Name { get; private set; }

    // ---------------------------------------- mainThread --------------------------------------------------

    private static string GetSocketErrorMsg(SocketException e)
    {
        // Prefixes the message with the numeric error code and the SocketError name inside
        // brackets.
        return string.Format("[{0}-{1}]{2}", e.ErrorCode, e.SocketErrorCode, e.Message);
    }

    // mainThread
    // effect:_socket
    private void DoConnect(string host, int port)
    {
        IPAddress[] addresses;
        int addressSize;
        try
        {
            // Dns.GetHostAddresses blocks, which is why this runs on the connect thread; a resolve
            // failure is reported and no socket is created.
            addresses = Dns.GetHostAddresses(host);
            addressSize = addresses.Length;
        }
        catch (Exception exception)
        {
            var errMsg = exception.Message;
            var exceptionSocket = exception as SocketException;
            if (exceptionSocket != null)
            {
                errMsg = GetSocketErrorMsg(exceptionSocket);
            }
            OnConnectFailed(errMsg);
            return;
        }

        // Tries the resolved addresses in order and stops at the first that connects. With zero
        // addresses the body never runs, and neither callback is queued.
        for (int i = 0; i < addressSize; i++)
        {
            IPAddress address = addresses[i];
            try
            {
                // Blocking with infinite timeouts: Receive waits until data arrives or the socket
                // is closed, so Close is what wakes it.
                _socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp)
                {
                    Blocking = true,
                    NoDelay = true,
                    SendBufferSize = NetworkConfig.SEND_BUF_SIZE,
                    ReceiveBufferSize = NetworkConfig.RECV_BUF_SIZE,
                    SendTimeout = -1,
                    ReceiveTimeout = -1
                };
                _socket.Connect(address, port);
                // OnConnected runs on this connect thread; it starts the receive thread and then
                // queues the success callback.
                OnConnected();
                return;
            }
            catch (Exception e)
            {
                var errMsg = e.Message;
                var exceptionSocket = e as SocketException;
                if (exceptionSocket != null)
                {
                    errMsg = GetSocketErrorMsg(exceptionSocket);
                }
                if (_socket == null)
                {
                    continue;
                }
                if (i < addressSize - 1)
                {
                    // A failed socket has no receive thread yet, so it is closed here before the
                    // next address is tried.
                    _socket.Close();
                    continue;
                }
                // On the last address the close is queued first and the failure callback second,
                // so on the main thread the socket is already closed when the callback runs.
                RunInMainThread(() =>
                {
                    Close();
                });
                OnConnectFailed(errMsg);
            }
        }
    }

    private void OnConnectFailed(string errMsg)
    {
        if (_onConnectFailed != null)
        {
            // Both the callback and the clearing run later on the main thread; with no failure
            // callback nothing is queued, and the success callback stays set.
            RunInMainThread(
                () =>
                {
                    _onConnectFailed(errMsg);
                    ClearConnectCallbacks();
                });
        }
    }

    // subthread
    public void RunInMainThread(Action action)
    {
        // Pairs with the lock in HandleMessagesInMainThread, so adds from worker threads never
        // interleave with the drain.
        lock (this)
        {
            _actions.Add(action);
        }
    }

    // MainThread
    public void Connect(string host, int port, Action onConnected, Action<string> onConnectFailed)
    {
        _onConnected = onConnected;
        _onConnectFailed = onConnectFailed;

        // Close first stops any previous socket and receive loop. _forceExit must be cleared
        // afterwards, or the new receive loop would exit at once and DoReceive would drop its
        // errors.
        Close();
        _forceExit = false;
        var th = new Thread(() =>
        {
            DoConnect(host, port);
        });
        th.Start();
        
    }

    private void ClearConnectCallbacks()
    {
        _onConnectFailed = null;
        _onConnected = null;
    }

    // SubThread
    private void OnConnected()
    {
        // Receiving starts before the success callback is queued, so data sent by the server right
        // after connect is already being read.
        Thread th = new Thread(Receive);
        th.Start();

        if (_onConnected != null)
        {
            RunInMainThread(_onConnected);
            // The queued entry keeps its own reference to the delegate, so clearing the fields
            // does not cancel it.
            ClearConnectCallbacks();
        }
    }

    // MainThread
    private void OnDestroy()
    {
        Close();
    }

    // MainThread
    public void Close(string reason = null)
    {
        // Set first, so the receive thread leaves its loop and DoReceive stops reporting the
        // errors this close causes.
        _forceExit = true;

        if (_socket == null)
        {
            return;
        }

        try
        {
            // Shutdown is tried only while connected, and its failure is ignored; a failure to
            // close is shown in an alert.
            if (_socket.Connected)
            {
                _socket.Shutdown(SocketShutdown.Both);
            }
        }
        catch (Exception e)
        {
            string warn = string.Format("[{0}], Faild to shutdown socket: " + e.Message, Name);
        }

        try
        {
            _socket.Close();
        }
        catch (Exception e)
        {
            string warn = string.Format("[{0}], Faild to close socket: " + e.Message, Name);
            Alert.Ok(warn);
        }

        _socket = null;

        _idleTime = 0f;

        // Spins for up to one second of real time until the receive thread clears
        // _recvThreadRunning. Closing the socket above is what makes a thread blocked in Receive
        // return.
        float waitStartTime = Time.realtimeSinceStartup;
        while (_recvThreadRunning)
        {
            if (Time.realtimeSinceStartup - waitStartTime > 1f)
            {
                break;
            }
        }

        // With a reason, the user sees why, and OnClose fires once when the alert is confirmed; a
        // plain Close notifies nobody.
        if (reason != null)
        {
            Alert.Ok(Lang.Get("客户端主动关闭网络，原因： ") + reason).SetCallback(() =>
            {
                if (OnClose != null)
                {
                    OnClose();
                    OnClose = null;
                }
            });
        }
    }
    
    /// <summary>
    /// subThread
    /// </summary>
    /// <param name="errMsg"></param>
    private void HandleRecvError(string errMsg)
    {
        // Consumes the flag on the first error, so only one error is skipped for each
        // IgnoreRecvErrorOnce call.
        if (_ignoreRecvErrorOnce)
        {
            _ignoreRecvErrorOnce = false;
            return;
        }

        // Alert, Close and OnError all run on the main thread. Close runs right after the alert
        // appears, and OnError fires once, when the alert is confirmed.
        RunInMainThread(() =>
        {
            _AlertOk alert = Alert.Ok(Lang.Get("网络连接错误") + ": " + errMsg);
            alert.SetCallback(() =>
            {
                if (OnError != null)
                {
                    OnError();
                    OnError = null;
                }
                alert.Close();
            });
            Close();
        });
    }
    public void IgnoreRecvErrorOnce()
    {
        _ignoreRecvErrorOnce = true;
    }

    public void CancelIgnoreRecvErrorOnce()
    {
        _ignoreRecvErrorOnce = false;
    }

    
    /// <summary>
    /// subThread
    /// </summary>
    private void Receive()
    {
        _recvThreadRunning = true;
        while (!_forceExit)
        {
            // Read into a local because the main thread can set _socket to null during Close.
            Socket socket = _socket;
            if (socket == null || !socket.Connected)
            {
                break;
            }
            // A false result ends the thread: Close was requested, an error was handled, or a
            // package was rejected.
            if (!DoReceive())
            {
                _idleTime = 0f;
                break;
            }
            _idleTime = 0f;
        }
        _recvThreadRunning = false;
    }
    
    /// <summary>
    /// subThread
    /// </summary>
    /// <returns></returns>
    private bool DoReceive()
    {
        try
        {
            // A full buffer is expanded before reading, so the next Receive has room to write.
            if (_recvBuff.IsFull())
            {
                int size = _recvBuff.GetSize();
                _recvBuff.AutoExpand(true);
            }

            int pos = _recvBuff.GetLen();
            byte[] buf = _recvBuff.GetBuf();
            // Appends after the bytes already held, so a partial package from the last pass stays
            // in front of the new data.
            int count = _socket.Receive(buf, pos, _recvBuff.GetFreeSize(), SocketFlags.None);
            // 阻塞到是否有数据.count = 0是socket掉了/关闭,应该调用Close
            // count=0是Socket关了，要考虑client需要断开了
            if (_forceExit)
            {
                return false;
            }
            if (count > 0)
            {
                pos += count;
                _recvBuff.SetLen(pos);
            }
            else
            {
                // A count of zero means the peer closed the connection; it becomes an exception so
                // that the catch below reports it.
                if (count == 0)
                {
                    throw new Exception(string.Format(Lang.Get("与服务器连接已断开，请稍后再试."), count));
                }
                else if (count < 0)
                {
                    throw new Exception(string.Format(Lang.Get("和服务器的连接已断开!"), count));
                }
            }
        }
        catch (Exception e)
        {
            // Errors caused by Close are dropped; any other error goes to HandleRecvError, which
            // alerts and closes on the main thread.
            if (!_forceExit)
            {
                string errMsg;
                var exceptionSocket = e as SocketException;
                if (exceptionSocket != null)
                {
                    errMsg = GetSocketErrorMsg(exceptionSocket);
                }
                else
                {
                    errMsg = e.Message;
                }

                HandleRecvError(errMsg);
            }
            return false;
        }
        
        int available = _recvBuff.GetAvailable();
        bool bParsedMessage = false;

        // 解析消息数据格式
        // 4byte len + content[0 - m_len allowed]
        // 4byte index + 4byte service + jsonString[1004~1007, 2000~2999, 3000~...]
        while (available >= DataLengthSize)
        {
            if (_forceExit)
            {
                return false;
            }
            int packageLen = _recvBuff.ReadInt();

            bool isDataCompress = false;
            // The flags are tested from the higher bit down. Example: a header of 0x30000064 is at
            // least 0x20000000, so it is compressed and leaves 0x10000064; that is at least
            // 0x10000000, so it is also encrypted, leaving a length of 100 bytes.
            if (packageLen >= PackageCompressFlag)
            {
                isDataCompress = true;
                packageLen -= PackageCompressFlag;
            }

            bool isEncrypted = false;
            if (packageLen >= PackageEncryptFlag)
            {
                isEncrypted = true;
                packageLen -= PackageEncryptFlag;
            }

            // A length outside 0 to MaxMsgSize means the stream can no longer be framed, so the
            // connection is given up.
            if (packageLen < 0 || packageLen > MaxMsgSize)
            {
                HandleRecvError("illegal packageLen: " + packageLen);
                return false;
            }

            if (_recvBuff.GetAvailable() >= packageLen)
            {
                // more than one message.
                // 完整的，可用的源数据
                int nextPos = _recvBuff.GetPos() + packageLen;

                try
                {
                    NetMessage message = ParseMsg(_recvBuff, packageLen, isDataCompress, isEncrypted);
                    PushMessage(message);
                    bParsedMessage = true;
                }
                catch (Exception ex)
                {
                    HandleRecvError(ex.Message + "\n" + ex.StackTrace);
                    return false;
                }
                finally
                {
                    // Runs on success and on failure alike, so the read position always lands on
                    // the next package's length word.
                    _recvBuff.SetPos(nextPos); // have to process at last point.
                }
                available = _recvBuff.GetAvailable();
            }
            else
            {
                // Not enough bytes yet: the read position moves back over the 4-byte length word,
                // so the whole header is read again once more data arrives.
                _recvBuff.Offset(-4);
                break;
            }
        }

        // Decoded messages go to MessageHandler as a batch after the loop, still on the receive
        // thread.
        if (bParsedMessage && !_forceExit)
        {
            SendMessageToMainThread();
        }
        _recvBuff.Shrink();
        return true;
    }

    // effect: _messageQueue
    // subThread
    private void SendMessageToMainThread()
    {
        // Runs on the receive thread; MessageHandler decides which handlers are queued for the
        // main thread.
        for (int i = 0; i < _messageQueue.Count; i++)
        {
            NetMessage data = _messageQueue[i] as NetMessage;
            MessageHandler.OnMessageReceived(this, data);
        }
        _messageQueue.Clear();
    }

    // effect: _messageQueue
    // subThread
    private void PushMessage(NetMessage data)
    {
        _messageQueue.Add(data);
    }

    // subThread
    private NetMessage ParseMsg(ByteArray recvBuff, int len, bool isDataCompress, bool isEncrypt)
    {
        // Body layout: when compressed, a 4-byte uncompressed length comes first. The data after
        // it, once decrypted and uncompressed, starts with a 4-byte index and a 4-byte opcode,
        // then an optional string.
        int uncompressLen = 0;
        if (isDataCompress)
        {
            uncompressLen = recvBuff.ReadInt();
            len -= 4;
            if (uncompressLen < 0 || uncompressLen > MaxMsgSize)
            {
                throw new Exception(string.Format("illegal uncompressLen: {0}", uncompressLen));
            }
        }
        byte[] bytes = recvBuff.GetBuf();
        if (isEncrypt)
        {
            char[] key = Codec.GetJediKey();
            // Decrypts in place in _recvBuff, from the current read position for len bytes; the
            // uncompressed-length word read above lies outside that range.
            Codec.Decrypt(ref key, ref bytes, recvBuff.GetPos(), len, bytes);
        }

        if (isDataCompress)
        {
            _uncompressBuff.Clear();
            // Sized to the declared length, which was checked against MaxMsgSize above.
            _uncompressBuff.AutoExpand(false, uncompressLen);

            byte[] uncompressBytes = _uncompressBuff.GetBuf();
            int srcOffset = recvBuff.GetPos();
            int destLen = CompressTool.Uncompress(bytes, srcOffset, len, uncompressBytes, uncompressLen);
            
            if (destLen < 0)
            {
                throw new Exception("failed to uncompress net msg!");
            }
            else if (destLen != uncompressLen)
            {
                throw new Exception(string.Format("[recvThread][ERROR]: uncompress len[{0}] should equal the sourceLen[{1}]", destLen, uncompressLen));
            }
            // From here the index, opcode and string come from the uncompressed copy, while
            // DoReceive still moves _recvBuff to nextPos.
            recvBuff = _uncompressBuff;
        }

        int index = recvBuff.ReadInt();
        int opcode = recvBuff.ReadInt();
        // len now counts what is left after the headers. Example: an uncompressed 100-byte package
        // leaves 92, so a string is read; an 8-byte package leaves 0 and gets no JsonString.
        len -= 4 + 4;

        NetMessage message = new NetMessage
        {
            Index = index,
            Opcode = opcode
        };

        if (len > 0)
        {
            try
            {
                // A bad string is shown in an alert but does not reject the message, which is
                // returned with JsonString still null.
                message.JsonString = recvBuff.ReadStringUInt();
            }
            catch (Exception e)
            {
                RunInMainThread(() =>
                {
                    Alert.Ok(e.Message);
                });
            }
        }
        return message;
    }

    public void Update()
    {
        // Each frame, queued actions run first, then the idle check, then the heartbeat update.
        HandleMessagesInMainThread();

        if (IsConnected())
        {
            UpdateIdleNetwork();
        }

        if (_heartBeat != null)
        {
            _heartBeat.Update(this);
        }
    }

    /// <summary>
    /// 每30秒检测一次网络
    /// </summary>
    private void UpdateIdleNetwork()
    {
        // Unscaled time keeps counting when the time scale changes. Example: at 60 frames a
        // second, about 1800 frames without traffic trigger one heartbeat.
        _idleTime += Time.unscaledDeltaTime;
        if (_idleTime > 30)
        {
            if (_heartBeat != null)
            {
                _heartBeat.SendHeartBeat(this);
            }
            _idleTime = 0;
        }
    }

    // effect: needNetwork decide
    // mainThread
    private void HandleMessagesInMainThread()
    {
        if (_actions == null)
        {
            return;
        }
        // Only this many actions run this frame; any added meanwhile, including by these actions
        // through the reentrant lock, stay queued for the next frame.
        int count = _actions.Count;
        if (count <= 0)
        {
            return;
        }

        Exception exception = null;
        lock (this)
        {
            for (int i = 0; i < count; i++)
            {
                Action action = _actions[i] as Action;
                if (action != null)
                {
                    try
                    {
                        // Every queued action runs, even after one throws. Only the first
                        // exception is rethrown, after the run actions have been removed.
                        action();
                    }
                    catch (Exception e)
                    {
                        if (exception == null)
                        {
                            exception = e;
                        }
                    }
                }
                else
                {
                    // An entry that is not an Action is recorded as the error, but it is still
                    // removed below.
                    exception = new Exception("Can't find mainThreadAction: " + i);
                }
            }
            _actions.RemoveRange(0, count);
        }
        if (exception != null)
        {
            throw exception;
        }
    }

    public bool IsConnected()
    {
        // Socket.Connected reflects the last send or receive, not a live check of the peer.
        return _socket != null && _socket.Connected;
    }

    /// <summary>
    /// mainThread effect: netIdleTime Socket(DoSend)发送网络请求。
    /// </summary>
    /// <param name="data"></param>
    public void DoSend(ByteArray data)
    {
        try
        {
            // Sending with no socket fires OnClose once instead of throwing.
            if (_socket == null)
            {
                if (OnClose != null)
                {
                    OnClose();
                    OnClose = null;
                }
                return;
            }

            int length = data.GetLen();

            // Sends bytes 0 to GetLen of the buffer in one blocking call on the calling thread.
            _socket.Send(data.GetBuf(), 0, length, SocketFlags.None);
            _idleTime = 0;
        }
        catch (Exception e)
        {
            string errMsg = e.Message;
            var exceptionSocket = e as SocketException;
            if (exceptionSocket != null)
            {
                errMsg = GetSocketErrorMsg(exceptionSocket);
            }
            errMsg = Lang.TranslateJsonString(errMsg);
            Alert.Ok(errMsg);
            // Any send failure closes the connection after the alert.
            Close();
        }
    }

    public void SendWithCompress(ByteArray data)
    {
    }

    /// <summary>
    /// mainThread
    /// </summary>
    /// <param name="data"></param>
    public void Send(ByteArray data)
    {
        if (NetworkConfig.EnableEncrypt)
        {
            SendWithEncrypt(data);
        }
        else
        {
            DoSend(data);
        }
    }

    // mainThread
    private void SendWithEncrypt(ByteArray data)
    {
        // Expects bytes 0 to 3 to hold the length word. The rest is encrypted in place, and the
        // word is rewritten as that length plus PackageEncryptFlag. Example: a 104-byte buffer has
        // 100 bytes encrypted and a header of 0x10000064.
        byte[] bufData = data.GetBuf();
        int bufLen = data.GetLen();
        int encryptLen = bufLen - 4;
        Codec.Encrypt(bufData, 4, encryptLen);
        encryptLen += PackageEncryptFlag;
        data.SetInt(0, encryptLen);

        DoSend(data);
    }

    public void OnApplicationPause(bool pause)
    {
        if (_heartBeat != null)
        {
            _heartBeat.OnApplicationPause(pause);
        }
    }

    /// <summary>
    /// main thread
    /// </summary>
    public void OnHeartBeat()
    {
        if (_heartBeat != null)
        {
            _heartBeat.RecvHeartBeat(this);
        }
    }

    public void OnHeartBeatPush()
    {
        if (_heartBeat != null)
        {
            _heartBeat.OnHearbeatPush(this);
        }
    }

    public override string ToString()
    {
        return Name;
    }
}
