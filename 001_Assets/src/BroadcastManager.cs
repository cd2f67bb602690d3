/*
 * Shows chat and system broadcasts in a scrolling banner that persists across scenes. Init
 * subscribes OnRecvWorldMsg to chat events; each event that passes ShowInBroadcast is formatted
 * and handed to Append, which builds the camera, canvas and _BroadcastMessage on first use. Player
 * chat (uid not 0) plays at once and cuts off whatever is scrolling, while system messages (uid 0)
 * wait in _sysMsgList whenever something is already showing. OnMsgComplete runs when a message
 * finishes or is closed, clears _isShowing and starts the oldest queued system message.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public static class BroadcastManager
{
    private static Transform _boradcastRoot;
    private static _BroadcastMessage _script;
    private static bool _isShowing;

    public static void Init()
    {
        EventCenter.Instance.Chat.AddListener(OnRecvWorldMsg);
    }

    private static void OnRecvWorldMsg(P_Chat data)
    {
        if (!ShowInBroadcast(data)) return;
        // This sits after the filter, so the item change for the local user's successful channel
        // 100 message only happens while in Home state and never for history entries.
        if (data.channel == 100 && data.success != 0 && data.uid == User.Uid)
        {
            Uinfo.Instance.AddItem(14001, -1, false);
        }
        string msg;
        if (data.uid != 0)//聊天直接播
        {
            // Player chat becomes "state Lv.level name: text", for example "<state> Lv.12 Alice:
            // hi" for level 12.
            msg = string.Format("{0} Lv.{1} {2}: {3}", GameText.GetStateName(data.ustate), data.ulevel, data.uname, data.msg);
        }
        else//系统广播走队列
        {
            msg = data.msg;
        }
        Append(data.uid, msg);
    }

    //1)总在显示状态：添加到队列 2）在隐藏状态：播放
    private static void Append(int uid, string msg)
    {
        if (_boradcastRoot == null) CreateBroadcastRoot();

        if (_isShowing && uid == 0)
        {
            _sysMsgList.Add(msg);
            return;
        }

        // System messages pass type 1, which hides the star effect; chat passes 0, which replays
        // it.
        DoShow(msg, uid == 0 ? 1 : 0);
    }

    //type 0=聊天 1=系统
    private static void DoShow(string msg, int type = 0)
    {
        if (type == 0)
        {
            _script.PalyEffect();
        }
        else
        {
            _script.NotShowEffect();
        }
        _isShowing = true;
        _script.Show(msg, OnMsgComplete);
    }

    private static void OnMsgComplete()
    {
        _isShowing = false;
        if (_sysMsgList.Count > 0)
        {
            // The queue is drained from the front, so system messages play in arrival order, and
            // DoShow sets _isShowing again for each one.
            var msg = _sysMsgList[0];
            _sysMsgList.RemoveAt(0);
            DoShow(msg, 1);
        }
    }

    //系统消息队列
    private static readonly List<string> _sysMsgList = new List<string>();

    private static void CreateBroadcastRoot()
    {
        _boradcastRoot = new GameObject("BroadcastRoot").transform;
        // The root survives scene loads, so one banner serves every scene until Destory removes
        // it.
        Object.DontDestroyOnLoad(_boradcastRoot);

        var camera = _boradcastRoot.gameObject.AddComponent<Camera>();
        // Depth 90 makes this camera draw after cameras with a lower depth, and clearing only
        // depth keeps their image beneath the banner.
        camera.depth = 90;
        camera.cullingMask = 32 + 8192;
        camera.useOcclusionCulling = false;
        camera.clearFlags = CameraClearFlags.Depth;//本身的摄像机深度大，不用背景颜色

        var go = Object.Instantiate(JDResources.Load<GameObject>("BroadcastMessage"));
        go.transform.SetParent(_boradcastRoot);
        _script = new _BroadcastMessage(go);
        // The banner stays hidden until the first Show activates it.
        go.SetActive(false);

        var canvas = go.GetComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.worldCamera = camera;
    }

    public static void Destory()
    {
        // Unity's bool conversion skips a root that was never made or is already destroyed.
        if (_boradcastRoot)
        {
            Object.Destroy(_boradcastRoot.gameObject);
        }
        EventCenter.Instance.Chat.RemoveListener(OnRecvWorldMsg);
        _sysMsgList.Clear();
    }

    private static bool ShowInBroadcast(P_Chat data)
    {
        if (Game.Instance.CurrentGameState != GameState.Home) return false;
        if (data.isHistory == 1) return false;
        if (data.channel == 100) return true;
        var mtype = (ChatType)data.mtype;
        switch (mtype)
        {
            case ChatType.Maintance:
            case ChatType.BattleResult:
            case ChatType.SystemMsg:
            case ChatType.GetMaxDraw:
            case ChatType.LuckyRoll:
            case ChatType.SelectBegin:
            case ChatType.SelectEnd:
            case ChatType.CinCOnline:
            case ChatType.VCinCOnline:
                return true;
        }
        return false;
    }
}
