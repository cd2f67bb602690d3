/*
 * Fires callbacks at set times on a per-frame clock. Add keeps entries sorted by Time, Start
 * rewinds the clock, and each Update fires every due entry before adding Time.deltaTime. After the
 * last entry fires, nothing runs until Start is called again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class JDTimeLineArg : IComparable<JDTimeLineArg>
{
    public float Time;

    public Action Callback;

    public JDTimeLineArg() { }

    public int CompareTo(JDTimeLineArg other)
    {
        if (Time == other.Time) return 0;
        else if (Time > other.Time) return 1;
        else return -1;
    }
}

public class JDTimeLine
{
    float _currentTime = 0;
    float _currentTimePoint = 0;

    int _currentIndex = 0;

    List<JDTimeLineArg> _list = new List<JDTimeLineArg>(16);

    bool _finish = true;

    public JDTimeLine() { }

    public JDTimeLineArg Get(int index)
    {
        if (index < 0 || index >= _list.Count)
            return null;

        return _list[index];
    }

    public void Add(JDTimeLineArg arg)
    {
        _list.Add(arg);
        // List.Sort is not stable, so entries with equal Time may fire in any order.
        _list.Sort();
        _currentTimePoint = _list[_currentIndex].Time;
    }

    public void Start()
    {
        if (_list.Count <= 0)
            return;
        _currentIndex = 0;
        _currentTime = 0;
        _currentTimePoint = _list[0].Time;
        _finish = false;
    }

    public void Update()
    {
        if (_finish == true)
            return;
        // The clock advances only after this check. An entry at time 0 therefore fires on the
        // first Update after Start, and all entries already due fire in one call.
        while (_currentTime >= _currentTimePoint)
        {
            _list[_currentIndex++].Callback();

            if (_currentIndex >= _list.Count)
            {
                _finish = true;
                break;
            }

            _currentTimePoint = _list[_currentIndex].Time;
        }

        _currentTime += Time.deltaTime;
    }

    public void Clear()
    {
        _list.Clear();
        _finish = true;
        _currentIndex = 0;
        _currentTime = 0;
        _currentTimePoint = 0;
    }
}
