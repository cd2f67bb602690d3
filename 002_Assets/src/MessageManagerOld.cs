/*
 * Shows pooled hint messages under a single root that survives scene loads. Show lazily runs Init,
 * takes a hint from the pool, formats its text, starts it and appends it to _showingList, oldest
 * first. Init wires each hint to call RefreshPosition when shown, which raises older hints while
 * they overlap newer ones. It also wires DestroyMessage for when a hint is done, which returns the
 * hint to the pool. Destroy tears all of this down and clears _hasInited, so the next Show
 * rebuilds it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 消息提示管理
/// </summary>
public static class MessageManagerOld
{
    /// <summary>
    /// Active hints in the order they were shown; RefreshPosition depends on the newest one being
    /// last.
    /// </summary>
    private static readonly List<_HintOld> _showingList = new List<_HintOld>(32);

    //根节点
    private static Transform _root;
    private static Pool<_HintOld> _pool;
    private static bool _hasInited = false;
    private const int DefaultPoolSize = 16;
    private const float MinBorderInter = 20f;

    private static Rect _rect1 = Rect.zero;
    private static Rect _rect2 = Rect.zero;

    public static void Destroy()
    {
        if (_root == null)
        {
            return;
        }

        var childCount = _root.childCount;
        for (int i = 0; i < childCount; i++)
        {
            UnityEngine.Object.Destroy(_root.GetChild(0).gameObject);
        }

        _showingList.Clear();
        if (_root != null)
        {
            UnityEngine.Object.Destroy(_root.gameObject);
            _root = null;
        }

        _hasInited = false;
        if (_pool != null)
        {
            _pool.Clear();
            _pool = null;
        }
    }

    /// <summary>
    /// 显示模式提示
    /// </summary>
    public static _HintOld Show(string msg, params object[] format)
    {
        if (!_hasInited)
        {
            Init();
        }

        // The pool's get hook from Init activates and resets the hint. msg is then used as a
        // composite format string, so literal braces must be doubled or string.Format throws even
        // with no arguments.
        var msgCom = _pool.Get();

        //设置text文本
        msgCom.Text.text = string.Format(msg, format);

        //播放暂停效果 并开始计时
        msgCom.Show();

        _showingList.Add(msgCom);

        return msgCom;
    }

    /// <summary>
    /// Sizes one rect from the older hint's text, lowered by MinBorderInter, and one from the newer
    /// hint's text. On overlap the older hint's Root is raised by the DipToPix-converted gap minus
    /// their current offset, and true tells the caller to keep walking down the stack.
    /// </summary>
    private static bool Adjust(_HintOld lastMsg, _HintOld newMsg)
    {
        _rect1.width = lastMsg.Text.preferredWidth;
        _rect1.height = lastMsg.Text.preferredHeight;
        var lastMsgPosition = lastMsg.Text.rectTransform.position;
        lastMsgPosition.y -= MinBorderInter;
        _rect1.center = lastMsgPosition;

        _rect2.width = newMsg.Text.preferredWidth;
        _rect2.height = newMsg.Text.preferredHeight;
        _rect2.center = newMsg.Text.rectTransform.position;

        if (_rect1.Overlaps(_rect2))
        {
            var move = GLobal.DipToPix(_rect1.height * 0.5f + _rect2.height * 0.5f + MinBorderInter) - (_rect1.position.y - _rect2.position.y + MinBorderInter);
            Transform tr = lastMsg.Root.transform;
            var p = tr.position;
            p.y += move;
            tr.position = p;

            return true;
        }
        return false;
    }

    /// <summary>
    /// Walks pairs from newest to oldest. With three hints it checks [1] against [2], then [0]
    /// against the possibly moved [1], and stops at the first pair that does not overlap.
    /// </summary>
    private static void RefreshPosition()
    {
        if (_showingList.Count < 2)
        {
            return;
        }

        var i = _showingList.Count - 1;
        while (i > 0)
        {
            var topMsg = _showingList[i];
            var bottomMsg = _showingList[i - 1];
            --i;
            if (!Adjust(bottomMsg, topMsg))
            {
                break;
            }
        }
    }

    //销毁消息提示
    static void DestroyMessage(_HintOld hint) {
        _showingList.Remove(hint);
        _pool.Put(hint);
    }

    #region 初始化资源

    //初始化
    public static void Init()
    {
        if (_hasInited)
        {
            return;
        }

        //创建全局根节点
        var rootGameObject = new GameObject("MessageRoot");

        _root = rootGameObject.transform;
        UnityEngine.Object.DontDestroyOnLoad(rootGameObject);
        //创建池
        Func<_HintOld> CRETE = () =>
        {
            // The prefab is loaded on every creation, and each hint is parented under _root so
            // Destroy removes it along with the root.
            var prefab = JDResources.Load<GameObject>("Hint");
            GameObject gameObject = UnityEngine.Object.Instantiate(prefab);
            var item = gameObject.GetComponent<_HintOld>();
            item.transform.SetParent(_root);
            item.SetDestroyCallback(DestroyMessage);
            item.SetOnShowCallback(RefreshPosition);
            return item;
        };

        Action<_HintOld> ONGET = (_HintOld hint) =>
        {
            hint.gameObject.SetActive(true);
            hint.Reset();
        };
        Action<_HintOld> ONPUT = (_HintOld hint) =>
        {
            hint.gameObject.SetActive(false);
        };

        _pool = PoolFactory.Create(CRETE, ONGET, ONPUT, DefaultPoolSize);
        _hasInited = true;
    }

    #endregion 初始化资源
}
