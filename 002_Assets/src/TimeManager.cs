using System;
using System.Diagnostics;
using LitJson;
using UnityEngine;

/// <summary>
/// Server time in unix seconds: set from the server by Refresh (at login and on focus), then kept
/// advancing by a local clock. Fires TimePass when the time changes and TimePassSecond once for
/// every second that passes.
/// </summary>
public class TimeManager : MonoBehaviour
{
    public static TimeManager Instance { get; private set; }

    /// <summary>
    /// Hours the server's time zone is ahead of UTC.
    /// </summary>
    public static int svcTimeZone = 8;

    private static long _baseTimestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    private static readonly Stopwatch _sinceBase = Stopwatch.StartNew();

    public static long ServerTimestamp
    {
        get { return _baseTimestamp + (long)_sinceBase.Elapsed.TotalSeconds; }
    }

    public static DateTime ServerDateTime
    {
        get { return ToServerDateTime(ServerTimestamp); }
    }

    /// <summary>
    /// The wall-clock time in the server's time zone for a unix timestamp in seconds.
    /// </summary>
    public static DateTime ToServerDateTime(long ts)
    {
        return new DateTime(1970, 1, 1).AddSeconds(ts + 3600L * svcTimeZone);
    }

    public event Action<long> TimePass;
    public event Action<long> TimePassSecond;

    private long _lastTs;

    void Awake()
    {
        Instance = this;
        _lastTs = ServerTimestamp;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    void Update()
    {
        var now = ServerTimestamp;
        if (now == _lastTs)
        {
            return;
        }
        while (_lastTs < now)
        {
            _lastTs++;
            if (TimePassSecond != null)
            {
                TimePassSecond(_lastTs);
            }
        }
        _lastTs = now;
        if (TimePass != null)
        {
            TimePass(now);
        }
    }

    /// <summary>
    /// Asks the server for its time, answered [1, unix seconds(, time zone)], and restarts the local
    /// clock from it. callback runs on the main thread once the time is set.
    /// </summary>
    public void Refresh(Action callback = null)
    {
        BaseRpc.Send(Cmd.getUnixTimeStamp.Func, null, (socket, message) =>
        {
            JsonData data = JsonMapper.ToObject(message);
            socket.RunInMainThread(() =>
            {
                if ((int)data[0] != 1)
                {
                    BaseRpc.DefaultErrorHandle(data[1].ToString());
                    return;
                }
                _baseTimestamp = long.Parse(data[1].ToString());
                if (data.Count > 2)
                {
                    svcTimeZone = int.Parse(data[2].ToString());
                }
                _sinceBase.Reset();
                _sinceBase.Start();
                _lastTs = _baseTimestamp;
                if (TimePass != null)
                {
                    TimePass(_lastTs);
                }
                if (callback != null)
                {
                    callback();
                }
            });
        });
    }

    /// <summary>
    /// Drops every time listener, on logout.
    /// </summary>
    public void Destroy()
    {
        TimePass = null;
        TimePassSecond = null;
    }
}
