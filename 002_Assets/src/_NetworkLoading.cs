/*
 * Shows a loading overlay only for calls that stay pending past a delay. Show registers an index
 * with a countdown. Update counts it down each frame, and when it reaches zero, Update marks it
 * over, adds one to the overdue count and shows the content. Hide removes the newest entry with
 * that index, lowers the count if that entry was overdue, and hides the content when none are
 * overdue.
 */
using System.Collections.Generic;
using UnityEngine;

public class _NetworkLoading : MonoBehaviour
{
    [SerializeField]
    [Tooltip("loading")]
    private GameObject _content;

    private int _refCount = 0;

    public static _NetworkLoading Instance { get; private set; }

    private class TimeListItem
    {
        public int Index;
        public float Time;
        public bool IsOver;
    }

    private readonly List<TimeListItem> _list = new List<TimeListItem>(32);

    public void Show(int index, float time)
    {
        _list.Add(new TimeListItem { Index = index, Time = time });
    }

    public void Hide(int index)
    {
        for (int i = _list.Count - 1; i >= 0; i--)
        {
            TimeListItem item = _list[i];
            if(item.Index == index)
            {
                _list.RemoveAt(i);
                if(item.IsOver)
                {
                    _refCount--;
                }
                break;
            }
        }

        // Also runs when nothing is overdue, so a Hide called before the delay ends keeps the
        // overlay hidden.
        if(_refCount == 0)
        {
            _content.SetActive(false);
        }
    }

    void Update()
    {
        for (int i = 0; i < _list.Count; i++)
        {
            TimeListItem item = _list[i];
            if(item.IsOver)
            {
                continue;
            }
            // Example: Show(3, 0.5f) at 60 frames a second reaches zero after about 30 frames of
            // scaled time.
            item.Time -= Time.deltaTime;
            if(item.Time <= 0)
            {
                item.IsOver = true;
                _refCount++;
                _content.SetActive(true);
            }
        }
    }

    void Awake()
    {
        Instance = this;
        _content.SetActive(false);
    }

    public void OnDestroy()
    {
        Instance = null;
    }
}
