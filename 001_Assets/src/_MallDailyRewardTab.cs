/*
 * Daily reward box tab driven by state: 1 shows a closed box with the box count or a countdown, 2
 * reveals prizes one at a time, 3 shows every prize with an OK button. GetReward asks DailyReward
 * for prizes. ShowAndAdd adds them to the inventory, opens the box and, after 0.7 s, starts
 * ShowReward. ShowReward builds a DOTween sequence per prize whose last callback starts the next
 * prize, and past the last one it switches to state 3. OK, or closing in state 3, shows the reward
 * summary once and returns to state 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class _MallDailyRewardTab : TabViewBase
{
    private Text _note2;
    private Button _get;
    private Button _ok;
    private Text _getText;
    private GameObject _box;
    /// <summary>
    /// Item string of the latest prizes; empty means no summary is waiting to be shown.
    /// </summary>
    private string _rewardStr = string.Empty;
    private List<P_Item3> _prizes;
    /// <summary>
    /// Only the latest prize sequence; GetReward ignores taps while it plays.
    /// </summary>
    private Sequence _totalseq;
    private ListView _listView;
    /// <summary>
    /// Top-left slot of the prize grid, with column and row spacing in local units.
    /// </summary>
    private Vector3 _firstPos;
    private int _colSpace;
    private int _rowSpace;
    private int state;

    /// <summary>
    /// Original sortingOrder of each box renderer, recorded once so later offsets start from it.
    /// </summary>
    private List<int> _renderOrder;
    private bool _init;

    private Animator _anim;
    /// <summary>
    /// Effect objects shown when the box opens and hidden when it is closed.
    /// </summary>
    private GameObject[] _hideList;
    public override void OnCreate()
    {
        state = 1;
        _firstPos = new Vector3(-260, 195, 0);
        _colSpace = 165;
        _rowSpace = 185;
        var listTrans = transform.Find<RectTransform>("Rewards", true);
        _anim = transform.Find<Animator>("BoxEffect/Box body_diffuse", true);
        _hideList = new GameObject[]
        {
            transform.Find("BoxEffect/Box body_diffuse/Box_Grid").gameObject,
            transform.Find("BoxEffect/Box body_diffuse/Box_Grid2").gameObject,
            transform.Find("BoxEffect/Box body_diffuse/Box_Grid3").gameObject,
            transform.Find("BoxEffect/Box body_diffuse/Particle System").gameObject,
            transform.Find("BoxEffect/Box body_diffuse/Particle System (1)").gameObject
        };
        _renderOrder = new List<int>(8);
        _listView = ListView.Create<BoxPrizeItem>(null, listTrans);
        InitRef();
        InitListener();
    }

    void InitRef()
    {
        _note2 = transform.Find<Text>("Text_note2", true);
        _get = transform.Find<Button>("Btn_get", true);
        _ok = transform.Find<Button>("Btn_ok", true);
        _box = transform.Find<Transform>("BoxEffect", true).gameObject;
        
    }

    void InitListener()
    {
        _get.onClick.AddListener(GetReward);
        _ok.onClick.AddListener(() =>
        {
            if (_rewardStr != string.Empty)
            {
                MessageManager.ShowRewards(_rewardStr);
            }
            _rewardStr = string.Empty;
            state = 1;
            RefreshUi();
        });
        EventCenter.Instance.UpdateLeftTimes.AddListener(RefreshUi);
        // Every tick the countdown is rewritten while no boxes remain, whatever the state.
        TimeManager.Instance.TimePass += time =>
        {
            if (Uinfo.Instance.DailyReward.LeftTimes <= 0)
            {
                _note2.text = string.Format(Lang.Get("<color=#99FFFFFF>{0}秒后可免费开启</color>"), GetLeftTime());
            }
        };
    }

    TimeSpan GetLeftTime()
    {
        // Seconds until NextTime become ticks, e.g. a 90 s difference gives 00:01:30.
        return new TimeSpan(TimeSpan.TicksPerSecond * (Uinfo.Instance.DailyReward.NextTime - TimeManager.ServerTimestamp));
    }
    public override void OnShow()
	{
        SetBox();
        RefreshUi();
    }

    /// <summary>
    /// State 1 resets the list and box and picks countdown or box count, state 2 only keeps the box
    /// open, state 3 swaps the get button for OK.
    /// </summary>
    void RefreshUi()
    {
        _note2.gameObject.SetActive(true);
        switch (state)
        {
            case 1:
                _listView.Clear();
                SetBoxClose();

                
                if (Uinfo.Instance.DailyReward.LeftTimes <= 0)
                {
                    _note2.text = string.Format(Lang.Get("<color=#99FFFFFF>{0}秒后可免费开启</color>"), GetLeftTime());
                    _get.gameObject.SetActive(false);
                    _ok.gameObject.SetActive(false);
                }
                else
                {
                    _note2.text = string.Format(Lang.Get("当前拥有{0}个星际宝箱"), Uinfo.Instance.DailyReward.LeftTimes);
                    _get.gameObject.SetActive(true);
                    _ok.gameObject.SetActive(false);
                }
                    
                break;
            case 2:
                SetBoxOpen();
                break;
            case 3:
                SetBoxOpen();
                _note2.gameObject.SetActive(false);
                _get.gameObject.SetActive(false);
                _ok.gameObject.SetActive(true);
                
                break;
        }
    }

    void SetBoxClose()
    {
        // Layer -1 with normalized time 0.34 and speed 0 freezes ani_box_body on one frame as the
        // closed pose.
        _anim.Play("ani_box_body",-1,0.34f);
        _anim.speed = 0;
        foreach (var obj in _hideList)
        {
            obj.SetActive(false);
        }
    }

    void SetBoxOpen()
    {
        _anim.Play("ani_box_body_loop");
        _anim.speed = 1;
        foreach (var obj in _hideList)
        {
            obj.SetActive(true);
        }
    }

    void OpenBox()
    {
        foreach (var obj in _hideList)
        {
            obj.SetActive(true);
        }
        // Starts at the same 0.34 frame as the closed pose but with speed 1, so the opening runs
        // on from there.
        _anim.Play("ani_box_body",-1,0.34f);
        _anim.speed = 1;
    }

     void GetReward()
    {
        // A reward request is ignored while a prize sequence is still playing.
        if (_totalseq != null && _totalseq.IsPlaying())
            return;

        Uinfo.Instance.DailyReward.GetDailyReward(ShowAndAdd);
    }

    void SetBox()
    {
        SetBoxEffectOrder();
    }

    public void SetBoxEffectOrder()
    {
        if (_init == false)
        {
            // The first call records each renderer's own order, then sets it to that base plus the
            // parent canvas order plus 1. Later calls reuse the recorded base so offsets don't add
            // up. Example: base 2 under canvas 10 gives 13, and a later show under canvas 20 gives
            // 23, not 33. Index i relies on GetComponentsInChildren giving the same renderers in
            // the same order.
            for (int i = 0; i < _box.GetComponentsInChildren<Renderer>(true).Length; i++)
            {
                var render = _box.GetComponentsInChildren<Renderer>(true)[i];
                _renderOrder.Add(render.sortingOrder);
                render.sortingOrder = _renderOrder[i] + transform.GetComponentInParent<Canvas>().sortingOrder + 1;
            }
            _init = true;
        }
        else
        {
            for (int i = 0; i < _box.GetComponentsInChildren<Renderer>(true).Length; i++)
            {
                var render = _box.GetComponentsInChildren<Renderer>(true)[i];
                render.sortingOrder = _renderOrder[i] + transform.GetComponentInParent<Canvas>().sortingOrder + 1;
            }
        }
    }

    void ShowAndAdd(List<P_Item3> prizes)
    {
        _prizes = prizes;
        _rewardStr = GlobalUtils.ToItemStr3(_prizes);
        // Items go into the inventory at once; the popup listing them waits until OK or close.
        Uinfo.Instance.AddItem(_rewardStr);
        OpenBox();
        ClearState();
        // The first prize appears 0.7 s after the box starts opening.
        _Scheduler.Instance.PerformWithDelay(0.7f, () =>
        {
            ShowReward(0);
        });
    }

    void  ClearState()
    {
        _note2.gameObject.SetActive(false);
        _get.gameObject.SetActive(false);
        _listView.Clear();
    }

    public override void OnClose()
    {
        // Closing after every prize is revealed but before OK still shows the summary once and
        // resets. Closing in state 2 changes nothing.
        if (state == 3)
        {
            state = 1;
            if (_rewardStr != string.Empty)
            {
                MessageManager.ShowRewards(_rewardStr);
            }
            _rewardStr = string.Empty;
        }
    }

    /// <summary>
    /// Recursive step: each prize's sequence ends by calling this with i + 1, and i reaching Count
    /// ends the chain in state 3.
    /// </summary>
    void ShowReward(int i)
    {
        state = 2;
        if (i >= _prizes.Count)
        {
            state = 3;
            RefreshUi();
            return;
        }
        _totalseq = DOTween.Sequence();

        var itemShow = _listView.AddItem<BoxPrizeItem>().Refresh(new P_Item { id = _prizes[i].itemid, count = _prizes[i].count });
        // Every prize starts at the center before moving to its grid slot.
        itemShow.transform.localPosition = Vector3.zero;

        if (GLobal.IsShip(_prizes[i].itemid))
        {
            ShowShipTween(itemShow, i);
        }
        else
        {
            ShowItemTween(itemShow, i);
        }
    }

    void ShowShipTween(BoxPrizeItem itemShow ,int i)
    {
        var rotTween = itemShow.transform.DORotate(new Vector3(0, 360, 0), .4f, RotateMode.FastBeyond360);
        var scaleTween = itemShow.transform.DOScale(new Vector3(2, 2, 1), .3f);
        var upTween = itemShow.transform.DOLocalMove(new Vector3(0, -100), 1);

        Tween repeatTween = null;
        // For a ship already owned, the card turns to -90°, is refreshed to the converted part
        // (itemid, turn_to_item_num), snaps to 90° and turns back to 0, like a card flip.
        if (Uinfo.Instance.ShipYard.HasShip(_prizes[i].itemid))
        {
            var partData = Cfg.Ship.GetPlayerShipData(_prizes[i].itemid);
            var part = new P_Item { id = partData.itemid, count = partData.turn_to_item_num };
            repeatTween =
                itemShow.transform.DORotate(new Vector3(0, -90, 0), .1f, RotateMode.FastBeyond360)
                    .OnComplete(() =>
                    {
                        itemShow.Refresh(new P_Item { id = _prizes[i].itemid, count = _prizes[i].count });
                        itemShow.transform.localEulerAngles = new Vector3(0, 90, 0);
                        itemShow.Refresh(part);
                        itemShow.transform.DORotate(new Vector3(0, 0, 0), .1f, RotateMode.FastBeyond360);
                    });
        }

        // Spin, scale to 2 and drop together, then the optional flip, then a 0.5 s pause, then a
        // callback that moves the card to its slot in a separate sequence.
        _totalseq
            .Append(rotTween)
            .Join(scaleTween)
            .Join(upTween)
            .Append(repeatTween)
            .AppendInterval(.5f)
            .AppendCallback(() =>
            {
                var seq = DOTween.Sequence();
                var scaleTween2 = itemShow.transform.DOScale(new Vector3(1, 1, 1), .3f);
                var p = new Vector3(0, 0, 0);
                if (_prizes.Count > 1)
                {
                    // Count/4 is integer division. With 8 prizes temp1 and temp2 are 0, so rows
                    // sit at y 195 and 10 and columns at x -260, -95, 70, 235. With 2 prizes temp1
                    // = 185 and temp2 = 165, placing them at (-95, 10) and (70, 10).
                    var temp1 = (int)((1 - Convert.ToInt32(_prizes.Count/4)/2.0)*_rowSpace);
                    var temp2 = _prizes.Count > 3 ? 0 : (int)((2 - _prizes.Count/2.0)*_colSpace);
                    p = new Vector3(_firstPos.x + i%4*_colSpace + temp2, _firstPos.y - i/4*_rowSpace - temp1, 0);
                }
                var movetween = itemShow.transform.DOLocalMove(p, .3f);
                seq.Append(scaleTween2)
                .Join(movetween);
                // The next prize starts while this one is still sliding into place, so the two
                // overlap.
                ShowReward(i + 1);
            });
    }

    void ShowItemTween(BoxPrizeItem itemShow, int i)
    {
        var rotTween = itemShow.transform.DORotate(new Vector3(0, 360, 0), .4f, RotateMode.FastBeyond360);
        var scaleTween = itemShow.transform.DOScale(new Vector3(1.5f, 1.5f, 1), .3f);
        var scaleTween2 = itemShow.transform.DOScale(new Vector3(1, 1, 1), .3f);
        var p = new Vector3(0, 0, 0);
        // A single prize keeps p at zero and stays centered; otherwise the slot uses the same grid
        // math as ShowShipTween.
        if (_prizes.Count > 1)
        {
            var temp1 = (int)((1 - Convert.ToInt32(_prizes.Count /4) / 2.0) * _rowSpace);
            var temp2 = _prizes.Count > 3 ? 0 : (int)((2 - _prizes.Count/2.0)*_colSpace);
            p = new Vector3(_firstPos.x + i % 4 * _colSpace + temp2, _firstPos.y - i / 4 * _rowSpace - temp1, 0);
        }
        var movetween = itemShow.transform.DOLocalMove(p, .3f);
        _totalseq.Append(rotTween).Join(scaleTween)
            .Append(scaleTween2)
            .Join(movetween)
            .AppendCallback(() =>
            {
                ShowReward(i + 1);
            });
    }

    /// <summary>
    /// True while at least one box can be opened.
    /// </summary>
    public bool IsAvaliable()
    {
        return Uinfo.Instance.DailyReward.LeftTimes > 0;
    }
}
