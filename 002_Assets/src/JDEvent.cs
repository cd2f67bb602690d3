/*
 * Wraps Action delegates of zero to four arguments as named events. Listeners are combined into
 * one multicast delegate, and Broadcast calls them in the order they were added. Broadcasting with
 * no listeners does nothing. The five classes differ only in their argument lists.
 */
using System;

public class JDEvent
{
    public JDEvent(string name = "")
    {
        EventName = name;
    }
    //一个作用是为了界面能够方便的掉用，
    //二个作用是为了添加断点时候能够知道到底断点的那个event
    public string EventName { get; private set; } 

    /// <summary>
    /// Null until the first AddListener, and null again once every listener is removed.
    /// </summary>
    private Action _action;
    public void AddListener(Action listener)
    {
        // Adding the same delegate twice makes it run twice per Broadcast; each RemoveListener
        // takes out one occurrence, the last one added.
        _action += listener;
    }
    public void RemoveListener(Action listener)
    {
        if (_action != null)
        {
            _action -= listener;
        }
    }

    public void Broadcast()
    {
        // The null check makes Broadcast with no listeners a no-op; a listener that throws stops
        // the ones after it from running.
        if (_action != null)
        {
            _action();
        }
    }
}

/// <summary>
/// Same contract as JDEvent, passing one argument to every listener.
/// </summary>
public class JDEvent<T>
{
    public JDEvent(string name = "")
    {
        EventName = name;
    }
    public string EventName { get; private set; }

    private Action<T> _action;
    public void AddListener(Action<T> listener)
    {
        _action += listener;
    }
    public void RemoveListener(Action<T> listener)
    {
        if (_action != null)
        {
            _action -= listener;
        }
    }

    public void Broadcast(T p1)
    {
        if (_action != null)
        {
            _action(p1);
        }
    }
}

/// <summary>
/// Two-argument variant, used by MainEventCenter.SceneSwitch with two strings.
/// </summary>
public class JDEvent<T1, T2>
{
    public JDEvent(string name = "")
    {
        EventName = name;
    }
    public string EventName { get; private set; }

    private Action<T1, T2> _action;
    public void AddListener(Action<T1, T2> listener)
    {
        _action += listener;
    }
    public void RemoveListener(Action<T1, T2> listener)
    {
        if (_action != null)
        {
            _action -= listener;
        }
    }

    public void Broadcast(T1 p1, T2 p2)
    {
        if (_action != null)
        {
            _action(p1, p2);
        }
    }
}

/// <summary>
/// Three-argument variant with the same add, remove and broadcast rules.
/// </summary>
public class JDEvent<T1, T2, T3>
{
    public JDEvent(string name = "")
    {
        EventName = name;
    }
    public string EventName { get; private set; }

    private Action<T1, T2, T3> _action;
    public void AddListener(Action<T1, T2, T3> listener)
    {
        _action += listener;
    }
    public void RemoveListener(Action<T1, T2, T3> listener)
    {
        if (_action != null)
        {
            _action -= listener;
        }
    }

    public void Broadcast(T1 p1, T2 p2, T3 p3)
    {
        if (_action != null)
        {
            _action(p1, p2, p3);
        }
    }
}

/// <summary>
/// Four-argument variant with the same add, remove and broadcast rules.
/// </summary>
public class JDEvent<T1, T2, T3, T4>
{
    public JDEvent(string name = "")
    {
        EventName = name;
    }
    public string EventName { get; private set; }

    private Action<T1, T2, T3, T4> _action;
    public void AddListener(Action<T1, T2, T3, T4> listener)
    {
        _action += listener;
    }
    public void RemoveListener(Action<T1, T2, T3, T4> listener)
    {
        if (_action != null)
        {
            _action -= listener;
        }
    }

    public void Broadcast(T1 p1, T2 p2, T3 p3, T4 p4)
    {
        if (_action != null)
        {
            _action(p1, p2, p3, p4);
        }
    }
}
