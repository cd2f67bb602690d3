/*
 * Owns a fixed array of JDSocket objects created in Awake, each named by its index and given its
 * own HeartBeat. Every frame it forwards Update, and it forwards pause events, to each socket;
 * that is where queued main-thread callbacks and heartbeats run. ClearAllSockets closes the
 * connected sockets and replaces the whole array, so references taken earlier from GetSocket point
 * to the old objects.
 */
using UnityEngine;

public class _JDSocketManager : MonoBehaviour
{
    public static _JDSocketManager Instance { get; set; }


    /// <summary>
    /// 和服务器连接的socket个数。为什么要多个socket呢?
    ///    - 让某个通信逻辑线程化，这样所有游戏线程逻辑不会被此通信逻辑block
    /// </summary>
    [SerializeField]
    private int _socketNum = 1;

    private JDSocket[] _sockets;

    private void Awake()
    {
        Instance = this;
        Debug.Assert(_sockets == null);
        CreateIdleSockets();
    }

    void OnApplicationQuit()
    {
    }

    private void CreateIdleSockets()
    {
        _sockets = new JDSocket[_socketNum];
        for (int i = 0; i < _socketNum; i++)
        {
            _sockets[i] = new JDSocket("socket_" + i, new HeartBeat());
        }
    }

    public void Update()
    {
        if (_sockets == null)
        {
            return;
        }

        foreach (JDSocket socket in _sockets)
        {
            socket.Update();
        }
    }

    public void OnApplicationPause(bool pause)
    {
        if (_sockets == null)
        {
            return;
        }

        foreach (JDSocket socket in _sockets)
        {
            socket.OnApplicationPause(pause);
        }
    }


    /// <summary>
    /// Only used when log out.
    /// </summary>
    public void ClearAllSockets()
    {
        if (_sockets == null)
        {
            return;
        }

        foreach (JDSocket socket in _sockets)
        {
            if (socket.IsConnected())
            {
                socket.Close();
            }
        }

        // Fresh sockets replace all the old ones, connected or not, so the manager stays usable
        // after logout.
        CreateIdleSockets();
    }

    public JDSocket DefaultSocket
    {
        get { return GetSocket(0); }
    }

    public JDSocket GetSocket(int index)
    {
        if (_sockets == null)
        {
            throw new System.Exception("Should create sockets first!");
        }
        // Index must be from 0 to _socketNum - 1; DefaultSocket uses 0, so _socketNum must be at
        // least 1.
        return _sockets[index];
    }

    void OnDestroy()
    {
        ClearAllSockets();
        Instance = null;
    }
}
