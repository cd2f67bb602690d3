/*
 * Shows pooled on-screen notices: text hints, reward item popups and a power-up effect, all kept
 * under persistent root objects that Init builds. Show and ShowRewards call Init on first use,
 * take an instance from the matching pool and record it in a showing list; each item's destroy
 * callback removes it from that list and returns it to its pool. Consecutive text hints are spaced
 * so their starts are at least half a second apart, while a reward popup that would overlap the
 * last one offsets the showing popups and waits. Destroy tears everything down so a later call
 * rebuilds it.
 */
using System;
using System.Collections.Generic;

using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;

public static class MessageManager
{
    /// <summary>
    /// Initial size of the hint and reward pools; the power effect pool is created with 2.
    /// </summary>
    const int DefaultPoolSize = 8;

    #region 全局信息(飘字)

    static Transform   _root;
    static Transform   _effectRoot;
    static bool        _hasInited;
    static Pool<_Hint> _pool;
    static Pool<_HintReward> _poolReward;
    static Pool<CEPromote>   _poolCEPromote;
    private static readonly List<_Hint>       _showingList    = new List<_Hint>(16);
    private static readonly List<_HintReward> _showingRewards = new List<_HintReward>(16);
    /// <summary>
    /// _nextTime is the earliest Time.time at which the next text hint may start; _deltaTime is the
    /// spacing between starts.
    /// </summary>
    static float _nextTime   = 0;
    static float _deltaTime = 0.5f;
    ///<summary>
    ///请保证事先加载好Hint的资源
    ///</summary>
    public static void Destroy()
    {
        if (_root == null)
        {
            return;
        }
        var count = _root.childCount;
        for (int i = 0; i < count; i++)
        {
            UnityEngine.Object.Destroy(_root.GetChild(0).gameObject);
        }
        // The showing lists are cleared rather than returned to their pools, because the pools
        // themselves are cleared and dropped below.
        _showingList.Clear();
        _showingRewards.Clear();
        if (_root != null)
        {
            UnityEngine.Object.Destroy(_root.gameObject);
        }
        _root      = null;
        // Resetting _hasInited lets the next Show or ShowRewards rebuild the roots and pools
        // through Init.
        _hasInited = false;
        _nextTime  = 0;
        if (_pool != null)
        {
            _pool.Clear();
            _pool = null;
        }
        if (_poolReward != null)
        {
            _poolReward.Clear();
            _poolReward = null;
        }
        if (_poolCEPromote != null)
        {
            _poolCEPromote.Clear();
            _poolCEPromote = null;
        }
        UnityEngine.Object.Destroy(_effectRoot.gameObject);
    }
    /// <summary>
    /// 展示一条飘字
    /// </summary>
    public static _Hint Show(string msg, params object[] format)
    {
        if (!_hasInited)
        {
            Init();
        }
        var hint = _pool.Get();
        // string.Format runs only when arguments are given, so a message that contains braces but
        // has no arguments is shown as it is.
        if (format.Length > 0)
        {
            hint.Text.text = string.Format(msg, format);
        }
        else
        {
            hint.Text.text = msg;
        }
        // Example with _deltaTime 0.5: three hints shown at Time.time 10 start after delays of 0,
        // 0.5 and 1.0, leaving _nextTime at 11.5; a hint shown after 11.5 starts at once.
        if (Time.time >= _nextTime)
        {
            hint.Show(0);
            _showingList.Add(hint);
            _nextTime = Time.time + _deltaTime;
        }
        else
        {
            hint.Show(_nextTime - Time.time);
            _showingList.Add(hint);
            _nextTime += _deltaTime;
        }
        return hint;
    }
    /// <summary>
    /// Set as the destroy callback on every hint in Init, so a finished hint becomes reusable by
    /// later Show calls.
    /// </summary>
    static void DestroyMessage(_Hint hint)
    {
        _showingList.Remove(hint);
        _pool.Put(hint);
    }
    public static void ShowRewards(string rewards)
    {
        var parts = GlobalUtils.ParseItem(rewards);
        ShowRewards(parts);
    }

    public static void ShowRewards(P_Item[] items)
    {
        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 22);
        if (!_hasInited)
        {
            Init();
        }
        for (int i = 0; i < items.Length; i++)
        {
            var item = items[i];
            // Items for which GLobal.IsShip returns true get no popup.
            if (GLobal.IsShip(item.id))
            {
                continue;
            }
            var message = _poolReward.Get();
            // Overlap is judged only against the most recently added popup that has not yet been
            // returned.
            int count = _showingRewards.Count;
            if (count == 0)
            {
                message.Show(item, 0);
            }
            else
            {
                var preMsg = _showingRewards[count - 1];
                float preY = preMsg.Root.localPosition.y;
                // If the last popup is already more than one Height above InitY, the new one
                // starts at once. Otherwise every showing popup gets the offset Height - (preY -
                // InitY); for example, InitY 0, Height 50 and preY 20 give 30. The new popup then
                // waits 0.2 s plus the negated GetStartTime of the last popup, when that value is
                // positive.
                if (preY - _HintReward.InitY > _HintReward.Height)//没有遮挡 不需要开启下移
                {
                    message.Show(item, 0);
                }
                else
                {
                    for (int j = 0; j < _showingRewards.Count; j++)
                    {
                        _showingRewards[j].SetOffsetY(_HintReward.Height - preY + _HintReward.InitY);
                    }
                    message.Show(item, Math.Max(-preMsg.GetStartTime(),0) + 0.2f);
                }

            }
        
            _showingRewards.Add(message);
        }
       
    }
    public static void ShowRewards(List<P_Item3> items)
    {
        // Copies itemid into id and count into count, so this overload shares the same display
        // path as the P_Item[] one.
        var array = new P_Item[items.Count];
        for (int i = 0; i < items.Count; i++)
        {
            var item = items[i];
            array[i] = new P_Item() { id = item.itemid, count = item.count };
        }
        ShowRewards(array);
    }
    /// <summary>
    /// Destroy callback for reward popups, so the overlap check in ShowRewards only sees popups
    /// that have not yet been returned.
    /// </summary>
    static void DestroyReward(_HintReward hintReward)
    {
        _showingRewards.Remove(hintReward);
        _poolReward.Put(hintReward);
    }
    #endregion

    #region 初始化
    public static void Init()
    {
        // Repeat calls do nothing until Destroy resets _hasInited.
        if (_hasInited)
        {
            return;
        }
        _root = new GameObject("MessageRoot").transform;
        // DontDestroyOnLoad keeps the root, and every pooled item parented under it, alive across
        // scene loads.
        UnityEngine.Object.DontDestroyOnLoad(_root.gameObject);
        // Each new hint is instantiated under _root and wired to DestroyMessage; OnGet reactivates
        // and resets it, while OnPut only hides it.
        Func<_Hint> create = delegate
        {
            var go = UnityEngine.Object.Instantiate(JDResources.Load<GameObject>("HintWithBg")).GetComponent<_Hint>();
            go.transform.SetParent(_root);
            go.SetDestroyCallback(DestroyMessage);
            return go;
        };
        Action<_Hint> OnGet = hint =>
        {
            hint.gameObject.SetActive(true);
            hint.Reset();
        };
        Action<_Hint> OnPut = hint =>
        {
            hint.gameObject.SetActive(false);
        };
        _pool = PoolFactory.Create(create, OnGet, OnPut, DefaultPoolSize);

        Func<_HintReward> createReward = delegate
        {
            var go = JDResources.LoadInstance<GameObject>("HintReward").AddBehaviour<_HintReward>();
            go.transform.SetParent(_root);
            go.SetDestroyCallback(DestroyReward);
            return go;
        };

        Action<_HintReward> OnGetReward = hint =>
        {
            hint.gameObject.SetActive(true);
        };
        Action<_HintReward> OnPutReward = hint =>
        {
            hint.gameObject.SetActive(false);
        };
        _poolReward = PoolFactory.Create(createReward, OnGetReward, OnPutReward, DefaultPoolSize);

        if (GameObject.Find("/PowerEffectRoot") == null)
        {
            _effectRoot = new GameObject("PowerEffectRoot").transform;
            UnityEngine.Object.DontDestroyOnLoad(_effectRoot.gameObject);
            // The effect camera renders only layer 14, clears only depth so it draws over the
            // cameras below it, and starts disabled until an effect is shown.
            var cameraEff = _effectRoot.gameObject.AddComponent<Camera>();
            _effectRoot.gameObject.AddComponent<CameraAdapt>();
            cameraEff.depth        = 40;
            cameraEff.clearFlags   = CameraClearFlags.Depth;
            cameraEff.cullingMask  = (1 << 14);
            cameraEff.enabled      = false;
        }
        Func<CEPromote> createEffect = delegate
        {
            var go = UnityEngine.Object.Instantiate(JDResources.Load<GameObject>("pfb_CEPromote"));
            go.transform.SetParent(_root);
            // The root canvas is bound to the effect camera so that the effect renders through it
            // once it is reparented under _effectRoot.
            go.GetComponent<Canvas>().rootCanvas.worldCamera = _effectRoot.GetComponent<Camera>();
            go.transform.SetParent(_effectRoot);
            var ce = new CEPromote(go.transform);
            // When an effect ends, it returns to its pool, and the camera stays enabled only while
            // UsingCount shows some other effect is still out.
            ce.SetDestroyCallback(ce2 =>
            {
                _poolCEPromote.Put(ce2);
                _effectRoot.GetComponent<Camera>().enabled = _poolCEPromote.UsingCount > 0;
            });
            return ce;
        };

        Action<CEPromote> createEffectOnGet = (script) =>
        {
            script.transform.gameObject.SetActive(true);
        };
        Action<CEPromote> createEffectOnPut = (script) =>
        {
            script.transform.gameObject.SetActive(false);
        };
        _poolCEPromote = PoolFactory.Create<CEPromote>(createEffect, createEffectOnGet, createEffectOnPut, 2);
        _hasInited     = true;
    }
    #endregion

    #region 角色战力提升特效
    /// <summary>
    /// Needs _poolCEPromote and _effectRoot from Init, which this method does not call; it enables
    /// the camera because the camera is switched off whenever no effect is in use.
    /// </summary>
    public static void ShowPowerEffect(int powerUp)
    {
        var ce = _poolCEPromote.Get();
        _effectRoot.GetComponent<Camera>().enabled = true;
        ce.OnShow(powerUp);
        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 30);
    }
    #endregion

}
