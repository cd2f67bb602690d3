/*
 * Two widgets that each show one recent message line. Each has an optional Free child, shown when
 * there is no message, and a required Busy child holding the text. _RecentMessageItem2 caches its
 * children in Awake and _RecentMessageItem does so in OnCreate. Both subscribe their text refresh
 * to TimeManager.TimePass, so the text for the stored message is rebuilt on each tick, and both
 * offer fixed fallback texts for types 1 to 3.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _RecentMessageItem2 : JDBehaviour
{
    GameObject[] _modes;

    Text _textMsg;

    P_RecentMessage _info;

    public override void Awake()
    {
        var free = transform.Find("Free");
        var melee = transform.Find("Busy");
        // Free may be absent, so slot 0 can hold null; Busy is used without a check and must
        // exist.
        _modes = new GameObject[] { free == null ? null : free.gameObject, melee.gameObject };

        _textMsg = melee.FindText("Text_11", true);

        TimeManager.Instance.TimePass += RefreshMessageText;
    }

    public void Refresh(P_RecentMessage info = null)
    {
        _info = info;

        if (info == null)
        {
            // With no message, slot 0 is used without a null check, so this path needs the Free
            // child.
            _modes[0].SetActive(true);
            _modes[1].SetActive(false);
        }
        else
        {
            if (_modes[0] != null)
            {
                _modes[0].SetActive(false);
            }
            _modes[1].SetActive(true);

            RefreshMessageText();
        }
    }

    /// <summary>
    /// Shows the Busy text with a fixed placeholder for type 1, 2 or 3; any other type leaves the
    /// previous text in place.
    /// </summary>
    public void RefreshDefault(int type)
    {
        if (_modes[0] != null)
        {
            _modes[0].SetActive(false);
        }
        _modes[1].SetActive(true);
        switch (type)
        {
            case 1:
                _textMsg.text = Lang.Get("暂未发现可疑战舰");
                break;
            case 2:
                _textMsg.text = Lang.Get("舰队暂无外出命令");
                break;
            case 3:
                _textMsg.text = Lang.Get("暂未获得相应奖励");
                break;
        }


    }

    /// <summary>
    /// Runs on each TimePass tick and from Refresh, and ignores dt; a null or empty text keeps the
    /// last shown text instead of blanking it.
    /// </summary>
    void RefreshMessageText(long dt = 0)
    {
        if (_info != null)
        {
            string text = Uinfo.Instance.Recent.GetRecentInfoText(_info);
            if (!string.IsNullOrEmpty(text))
            {
                _textMsg.text = text;
            }
        }
    }

}



public class _RecentMessageItem : ListItem
{
    GameObject[] _modes;

    Text _textMsg;

    P_RecentMessage _info;

    public void Awake()
    {
        TimeManager.Instance.TimePass += RefreshMessageText;
    }
    /// <summary>
    /// Relies on OnCreate having filled _modes and _textMsg before it is called.
    /// </summary>
    public void Refresh(P_RecentMessage info = null)
    {
        _info = info;

        if (info == null)
        {
            _modes[0].SetActive(true);
            _modes[1].SetActive(false);
        }
        else
        {
            if (_modes[0] != null)
            {
                _modes[0].SetActive(false);
            }
            _modes[1].SetActive(true);

            RefreshMessageText();
        }
    }

    public void RefreshDefault(int type)
    {
        if (_modes[0] != null)
        {
            _modes[0].SetActive(false);
        }
        _modes[1].SetActive(true);
        switch (type)
        {
            case 1:
                _textMsg.text = Lang.Get("暂未发现可疑战舰");
                break;
            case 2:
                _textMsg.text = Lang.Get("舰队暂无外出命令");
                break;
            case 3:
                _textMsg.text = Lang.Get("暂未获得相应奖励");
                break;
        }

    }

    void RefreshMessageText(long dt = 0)
    {
        if (_info != null)
        {
            string text = Uinfo.Instance.Recent.GetRecentInfoText(_info);
            if (!string.IsNullOrEmpty(text))
            {
                _textMsg.text = text;
            }
        }
    }

    /// <summary>
    /// Same child lookup as _RecentMessageItem2.Awake, run from the list item's creation hook.
    /// </summary>
    public override void OnCreate()
    {
        var free = transform.Find("Free");
        var melee = transform.Find("Busy");
        _modes = new GameObject[] { free == null ? null : free.gameObject, melee.gameObject };

        _textMsg = melee.FindText("Text_11", true);
    }
}
