using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls each added callback once, in the first frame when the server time reaches its timestamp.
/// </summary>
public class UpdateManager : MonoBehaviour
{
    public static UpdateManager Instance { get; private set; }

    private struct TimedEvent
    {
        public long Ts;
        public Action Callback;
    }

    private readonly List<TimedEvent> _events = new List<TimedEvent>();

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <param name="ts">server unix time in seconds</param>
    public void AddEvent(long ts, Action callback)
    {
        _events.Add(new TimedEvent { Ts = ts, Callback = callback });
    }

    public bool ContainEvent(long ts, Action callback)
    {
        foreach (var e in _events)
        {
            if (e.Ts == ts && e.Callback == callback)
            {
                return true;
            }
        }
        return false;
    }

    void Update()
    {
        var now = TimeManager.ServerTimestamp;
        List<Action> due = null;
        for (int i = _events.Count - 1; i >= 0; i--)
        {
            if (_events[i].Ts <= now)
            {
                if (due == null)
                {
                    due = new List<Action>();
                }
                due.Add(_events[i].Callback);
                _events.RemoveAt(i);
            }
        }
        if (due == null)
        {
            return;
        }
        // Oldest first; a callback may add new events.
        for (int i = due.Count - 1; i >= 0; i--)
        {
            due[i]();
        }
    }
}
