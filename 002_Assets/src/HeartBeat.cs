/*
 * Tracks one heartbeat round trip. SendHeartBeat sends a type 1 packet and starts a timer,
 * RecvHeartBeat stops it, and Update closes the socket and clears all sockets once 60 seconds pass
 * without a reply. OnHearbeatPush answers with a type 2 packet.
 */
using UnityEngine;
using System.Security.Cryptography;

//心跳包
public class HeartBeat
{
    // 客户端没有请求的情况下，30秒以后发心跳包
    public const int IdleTimeToSendHeartBeat = 30;

    private const int HeartBeatWaitTime = 60;
    
    /// <summary>
    /// Stays true from a send until its reply, so a second send is skipped while one is
    /// outstanding.
    /// </summary>
    bool _isChecking = false;
    float _time = 0;

    public void RecvHeartBeat(JDSocket socket)
    {
        _isChecking = false;
        _time = Time.realtimeSinceStartup;
    }

    // 服务器推送的心跳包
    public void OnHearbeatPush(JDSocket socket)
    {
        ByteArray buf = socket.SendBuf;
        buf.Clear();

        // The length counts only the index and type ints after itself.
        int len = 4 + 4;
        buf.WriteInt(len);
        buf.WriteInt(BaseRpc.IncreaseIndex());
        buf.WriteInt(2);
        socket.Send(buf);
    }

    // 某个协议一段时间没请求，心跳包
    public void SendHeartBeat(JDSocket socket)
    {
        if (_isChecking)
            return;

        DoSendHeartBeart(socket);
        _isChecking = true;
        _time = Time.realtimeSinceStartup;
    }

    void DoSendHeartBeart(JDSocket socket)
    {
        ByteArray buf = socket.SendBuf;
        buf.Clear();
        int len = 4 + 4;
        buf.WriteInt(len);
        buf.WriteInt(BaseRpc.IncreaseIndex());
        buf.WriteInt(1);
        socket.Send(buf);
    }

    /// <summary>
    /// realtimeSinceStartup keeps running while paused, so the pending check is dropped to keep the
    /// pause from counting toward the timeout.
    /// </summary>
    public void OnApplicationPause(bool pause)
    {
        _time = 0;
        _isChecking = false;
    }
	
	/// <summary>
	/// A heartbeat sent at 100 s times out on the first Update at 160 s or later.
	/// </summary>
	public void Update(JDSocket socket)
	{
		if (_isChecking)
		{
            float deltaTime = Time.realtimeSinceStartup - _time;
            if (deltaTime >= HeartBeatWaitTime)
			{
                socket.Close("HeartBeat timeout");
                _JDSocketManager.Instance.ClearAllSockets();
				_isChecking = false;
				_time = 0;
			}
		}
	}
}
