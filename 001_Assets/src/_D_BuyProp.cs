/*
 * Shows a small dialog that offers up to four items for one of the five prop kinds handled here
 * (building team, base migration, fleet recall, fleet speed-up, base protection), and either uses
 * an owned item or buys one with gold. OnShow picks the id array for the kind and fills the
 * header. InitUI then packs the items that pass CheckFreeItem into the first slots and binds each
 * button to SetButton with its slot index and item id. Building and protection purchases call the
 * server here and refresh the dialog in place; migration and fleet kinds hand the choice to the
 * callback given to OnShow_2 and close. The countdown in _timeText is updated each second by
 * OnTimePass for building and protection, and each frame by Update for fleet kinds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class _D_BuyProp : Dialog
{
    /// <summary>
    /// Item ids offered for the building-team kind, in slot order before filtering.
    /// </summary>
    private readonly int[] _buildingTeamList = new int[] { 15001, 15002 }; 
    /// <summary>
    /// Day counts for the success message; BuyBuildingTeam reads this array by the clicked slot
    /// index.
    /// </summary>
    private readonly int[] _buildingTeamDayList = new int[] { 1, 7 };
    private readonly int[] _fleetRecallList = new int[] { 12001, 11005, 11006 };
    private readonly int[] _fleetTransitionList = new int[] { 12002, 11003, 11004 };
    private readonly int[] _protectionList = new int[] {11007, 11008};
    /// <summary>
    /// Hour counts for the success message; BuyProtection reads this array by the clicked slot
    /// index.
    /// </summary>
    private readonly int[] _protectionHoursList = new int[] {8, 24};
    private readonly int[] _baseList = new int[] {11000, 11001, 11002}; // 不包含高级迁城道具
    /// <summary>
    /// Used instead of _baseList when the bag holds at least one of item 12004, which then comes
    /// first.
    /// </summary>
    private readonly int[] _baseListAdv = new int[] {12004, 11000, 11001, 11002};

    private Text _titleText;
    private Text _nameText;
    private Text _timeText;
    private Image _buildIcon;
    private Image _fleetCallback;
    private Image _fleetWarp;
    private Image _planetDefense;
    private Image _baseWarp;
    private Image _AF;

    /// <summary>
    /// Four reusable slot views built once in InitRef; the longest id array above has four entries,
    /// so every list fits.
    /// </summary>
    private GetResourcesItem[] _itemList;
    /// <summary>
    /// Points at one of the readonly id arrays above, chosen in OnShow; InitUI reads it on every
    /// fill and refill.
    /// </summary>
    private int[] _itemDataList;
    private int _gold;
    private string _day;
    private PropType _type;
    private Action _callback;
    /// <summary>
    /// Receives the item id, whether to use an owned item or buy and use it, and the gold price (-1
    /// when an owned item is used).
    /// </summary>
    private Action<int, SelectUseItem, int> _callback2;
    private int _needAF;
    /// <summary>
    /// Planet id set through SetPlanet before OnShow; it is read only to build the migration
    /// header.
    /// </summary>
    private int _baseNewPos;
    /// <summary>
    /// Set through SetFleetAction; SetActionReachTime reads its end position and end timestamp, so
    /// it must be set before OnShow for the recall or speed-up kinds.
    /// </summary>
    private P_FleetAction_common _fleetAction;

    private bool _onFresh;             // 防止刷服务端的服务端存在
    private bool _updateTime;          // 是否更新时间
    private long _timeTs;              // 时间戳

    /// <summary>
    /// Looks up the named nodes and wraps the groups _itemList0 to _itemList3 in GetResourcesItem
    /// views, in that order.
    /// </summary>
    protected override void InitRef()
    {
        _titleText = UI.Get<Text>("_titleText");
        _nameText = UI.Get<Text>("_nameText");
        _timeText = UI.Get<Text>("_timeText");
        _buildIcon = UI.Get<Image>("_buildIcon");
        _fleetCallback = UI.Get<Image>("_fleetCallback");
        _fleetWarp = UI.Get<Image>("_fleetWarp");
        _planetDefense = UI.Get<Image>("_planetDefense");
        _baseWarp = UI.Get<Image>("_baseWarp");
        _AF = UI.Get<Image>("_AF");

        _itemList = new GetResourcesItem[4];
        for (int i = 0; i < 4; i++)
        {
            _itemList[i] = new GetResourcesItem();
            _itemList[i].InitUI(UI.Get<ObjectGroup>("_itemList" + i));
        }
    }
    
    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        InitListener();
    }

    void InitListener()
    {
        // The subscription lasts past Close, so OnTimePass checks IsShowing before doing any work.
        TimeManager.Instance.TimePassSecond += OnTimePass;
    }

    /// <summary>
    /// Per-second tick for the two kinds whose end time lives in shared player state that a
    /// purchase can move; fleet kinds are timed in Update instead.
    /// </summary>
    private void OnTimePass(long curTime)
    {
        if (IsShowing)
        {
            switch (_type)
            {
                case PropType.Building:
                    UpdateBuildingProgress();
                    break;
                case PropType.Protection:
                    UpdateBaseProtectProgress();
                    break;
            }
        }
    }

    /// <summary>
    /// Entry point for kinds the caller completes: stores the three-argument callback, then runs
    /// the normal OnShow with no plain callback.
    /// </summary>
    public void OnShow_2(PropType type, Action<int, SelectUseItem, int> callback = null)
    {
        _callback2 = callback;
        OnShow(type);
    }

    /// <summary>
    /// Chainable setter; call it before OnShow(PropType.BaseMigration), because the header is built
    /// there.
    /// </summary>
    public _D_BuyProp SetPlanet(int _planetId)
    {
        _baseNewPos = _planetId;

        return this;
    }

    public _D_BuyProp SetFleetAction(P_FleetAction_common _action)
    {
        _fleetAction = _action;

        return this;
    }


    /// <summary>
    /// Hides all slots and kind icons and sets the texts to a single space. It also stops the
    /// Update countdown, so a previous fleet showing does not keep rewriting the time.
    /// </summary>
    void CleanUI()
    {
        for (int i = 0; i < _itemList.Length; i++)
        {
            _itemList[i].gameObject.SetActive(false);
        }

        _buildIcon.gameObject.SetActive(false);
        _fleetCallback.gameObject.SetActive(false);
        _fleetWarp.gameObject.SetActive(false);
        _planetDefense.gameObject.SetActive(false);
        _baseWarp.gameObject.SetActive(false);
        _AF.gameObject.SetActive(false);

        _titleText.text = " ";
        _nameText.text = " ";
        _timeText.text = " ";

        _updateTime = false;
    }

    /// <summary>
    /// _type must be stored before InitUI binds the buttons, because SetButton dispatches on it at
    /// click time. Example: BaseMigration with one 12004 in the bag selects _baseListAdv, so up to
    /// four slots can show.
    /// </summary>
    public void OnShow(PropType type, Action callback = null)
    {
        _type = type;
        _callback = callback;
        CleanUI();

        switch (type)
        {
            case PropType.Building:
                _itemDataList = _buildingTeamList;
                _titleText.text = Lang.Get("商用建造队列");
                _nameText.text = Lang.Get("购买商用建造队列");
                _buildIcon.gameObject.SetActive(true);
                break;
            case PropType.BaseMigration:
                _itemDataList = _baseList;

                if (Uinfo.Instance.Bag.GetItemCount(12004) > 0)  //拥有高级迁城道具
                {
                    _itemDataList = _baseListAdv;
                }
                _baseWarp.gameObject.SetActive(true);
                _titleText.text = Lang.Get("迁移基地");
                // Header is the area name of the target planet followed by its world position
                // string.
                _nameText.text = Cfg.CastleName.GetAreaName(WorldPositionCul.GetAreaIndex(_baseNewPos)) + WorldPositionCul.PlanetId_to_WorldPos_String(_baseNewPos); 
                break;
            case PropType.FleetRecall:
                _itemDataList = _fleetRecallList;
                _fleetCallback.gameObject.SetActive(true);
                _titleText.text = Lang.Get("召回舰队");
                SetActionReachTime();
                break;
            case PropType.FleetTransition:
                _itemDataList = _fleetTransitionList;
                _titleText.text = Lang.Get("航行加速");
                _fleetWarp.gameObject.SetActive(true);
                SetActionReachTime();
                break;
            case PropType.Protection:
                _itemDataList = _protectionList;
                _titleText.text = Lang.Get("激活护盾");
                _planetDefense.gameObject.SetActive(true);

                // Asks the server for the current protection end time; the reply sets _onFresh,
                // which UpdateBaseProtectProgress checks before asking again at zero.
                // SetBaseProTime uses whatever protect_ts holds at that moment, and the per-second
                // tick picks up the stored reply.
                Rpc.SendWithTouchBlocking<int>("getCastleProtectTs", null, (data) =>
                {
                    _onFresh = true;
                    Uinfo.Instance.Player.Info.protect_ts = data;
                });
                SetBaseProTime();
                break;
        }

        // CleanUI blanks the time text but does not hide it; this re-enables it in case it is
        // inactive.
        if (!_timeText.IsActive())
        {
            _timeText.gameObject.SetActive(true);
        }

        InitUI();
    }

    /// <summary>
    /// Hides every slot and repacks through InitUI, so slots and their buttons stay matched to the
    /// visible items.
    /// </summary>
    private void RefreshUI()
    {
        for (int i = 0; i < _itemList.Length; i++)
        {
            _itemList[i].gameObject.SetActive(false);
        }
        InitUI();
    }

    /// <summary>
    /// Ids 13 and 18001 use the three-argument Init with 0 and an empty string; every other id uses
    /// Init(id, -1).
    /// </summary>
    private void SetItemInfo(int id, GetResourcesItem item)
    {
        if (id == 13)
        {
            item.Init(id, 0, "");
        }
        else if (id == 18001)
        {
            item.Init(id, 0, "");
        }
        else
        {
            item.Init(id, -1);
        }
    }
    
    /// <summary>
    /// Returns false only when the bag holds none of the item and Cfg.Item.CheckPrivilege is true
    /// for it, so such items get no slot. Every other item is listed, whether owned or to be
    /// bought.
    /// </summary>
    bool CheckFreeItem(int itemId)
    {
        long count = Uinfo.Instance.Bag.GetItemCount(itemId);
        if (count <= 0 && Cfg.Item.CheckPrivilege(itemId))
            return false;
        return true;
    }

    /// <summary>
    /// Packs passing items into consecutive slots: idx advances only for listed items. For ids
    /// {first, second, third} where the second fails, the first goes to slot 0 and the third to
    /// slot 1. The copies tempIdex and tempItemId give each lambda its own values instead of the
    /// shared variables. SetListener replaces the handler from an earlier fill.
    /// </summary>
    private void InitUI()
    {
        var itemId = 0;
        var idx = 0;
        for (int i = 0; i < _itemDataList.Length; i++)
        {
            itemId = _itemDataList[i];
            if (CheckFreeItem(itemId))
            {
                SetItemInfo(itemId, _itemList[idx]);
                _itemList[idx].gameObject.SetActive(true);
                int tempIdex = idx;
                int tempItemId = itemId;
                _itemList[tempIdex]._btn.onClick.SetListener(() => SetButton(tempIdex, tempItemId));
                idx++;
            }
        }
    }

    /// <summary>
    /// Plays the click sound, then routes by the current _type. Building and protection also pass
    /// the slot index, which they use to look up days or hours.
    /// </summary>
    private void SetButton(int index, int id)
    {
        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 9);
        switch (_type)
        {
            case PropType.Building:
                BuyBuildingTeam(index, id);
                break;
            case PropType.Protection:
                BuyProtection(index, id);
                break;
            case PropType.BaseMigration:
                BuyBaseMigration(id);
                break;
            case PropType.FleetRecall:
                BuyFleetCallback(id);
                break;
            case PropType.FleetTransition:
                BuyFleetWarp(id);
                break;
        }
    }

    /// <summary>
    /// Pauses any running tween on the text transform, then scales it to 1.5 over 0.2 and back to 1
    /// over 0.3 as feedback after a purchase.
    /// </summary>
    void DoEffectAddNum()
    {
        _timeText.transform.DOPause();
        _timeText.transform.DOScale(new Vector3(1.5f, 1.5f), 0.2f).OnComplete(() =>
        {
            _timeText.transform.DOScale(new Vector3(1f, 1f), 0.3f);
        });
    }

   

    /// <summary>
    /// Shows the time left on the building team, clamped at zero. At zero it calls
    /// BuildingTeam.Refresh; once that callback has set _onFresh, later ticks skip the request
    /// until Close clears the flag.
    /// </summary>
    private void UpdateBuildingProgress()
    {
        long delta;
        delta = Uinfo.Instance.BuildingTeam.build_team_ts - TimeManager.ServerTimestamp;
        delta = (long)Mathf.Max(0, delta); // 防止负数
        _timeText.text = GLobal.TimeFormat(delta, false);
        if (delta == 0 && !_onFresh)
        {
            Uinfo.Instance.BuildingTeam.Refresh(() =>
            {
                _onFresh = true;
            });
        }
    }

    /// <summary>
    /// Same countdown as UpdateBuildingProgress but against protect_ts, refreshed through
    /// getCastleProtectTs. The _onFresh flag is shared with the building path and with the
    /// Protection fetch in OnShow.
    /// </summary>
    private void UpdateBaseProtectProgress()
    {
        long delta;
        delta = Uinfo.Instance.Player.Info.protect_ts - TimeManager.ServerTimestamp;
        delta = (long)Mathf.Max(0, delta); // 防止负数
        _timeText.text = GLobal.TimeFormat(delta, false);
        if (delta == 0 && !_onFresh)
        {
            Rpc.SendWithTouchBlocking<int>("getCastleProtectTs", null, (data) =>
            {
                _onFresh = true;
                Uinfo.Instance.Player.Info.protect_ts = data;
            });
        }
    }

    /// <summary>
    /// Looks up the map cell at the action's end position and, when the result has at least one
    /// entry, names the action after the first one. The countdown is written at once, and _timeTs
    /// with _updateTime hand it to Update. For example, end ts 1000 and server ts 940 give
    /// TimeFormat(60).
    /// </summary>
    private void SetActionReachTime()
    {
        WorldNetwork.Inst.getLocalMapByPos(WorldPositionCul.WorldPosToPlanetId(_fleetAction.GetEndPos()), false, (A1, A2) =>
        {
            if (A1.Count > 0)
            {
                _nameText.text = WorldFleetInfo.Inst.GetActionName(_fleetAction, A1[0]);
            }
        });

        long delta = _fleetAction.GetEndTs() - TimeManager.ServerTimestamp;
        delta = (long)Mathf.Max(0, delta);
        _timeText.text = GLobal.TimeFormat(delta, false);
        _updateTime = true;
        _timeTs = _fleetAction.GetEndTs();
    }

    /// <summary>
    /// One-off display of the protection time left, clamped at zero; later updates come from
    /// OnTimePass.
    /// </summary>
    private void SetBaseProTime()
    {
        long delta;
        delta = Uinfo.Instance.Player.Info.protect_ts - TimeManager.ServerTimestamp;
        delta = (long)Mathf.Max(0, delta);
        _timeText.text = GLobal.TimeFormat(delta, false);
    }

    /// <summary>
    /// Completes migration and fleet kinds through _callback2 instead of calling the server here.
    /// With the item in the bag it reports USE with price -1 and closes. Otherwise it reports
    /// BUY_USE with the shop gold price. A Yes/No confirm comes first when the prompt flag for
    /// opcode is set or the price is 200 or more; for example, price 150 with the flag off skips
    /// the confirm. ItemGold.CheckWithFalseHandle gates the callback, and the dialog stays open
    /// when it returns false.
    /// </summary>
    void DoCallback2(int itemId, int opcode)
    {
        var count = Uinfo.Instance.Bag.GetItemCount(itemId);
        var use = SelectUseItem.BUY_USE;
        if (count > 0)     // 有道具
        {
            use = SelectUseItem.USE;
            _callback2.Invoke(itemId, use, -1);
            Close();
        }
        else
        {
            var price = Cfg.ShopItem.GetItemGoldPrice(itemId);
            var prompt = Uinfo.Instance.Prompt.GetValue(opcode);
            if (prompt || price >= 200)
            {
                var win = _AlertWithPrompt.YesNo(string.Format(Lang.Get("确定花费{0}氪晶购买{1}×1吗？"), price, Cfg.Item.GetItemName(itemId)), price, prompt);
                win.SetYesCallback(() =>
                {
                    win.Close();
                    // The prompt choice from the alert is saved before the gold check, so it is
                    // kept even if the player cannot pay.
                    Uinfo.Instance.Prompt.SetPrompt(opcode, win.setPrompt);
                    var itemGold = new ItemGold(price);
                    if (itemGold.CheckWithFalseHandle())
                    {
                        _callback2.Invoke(itemId, use, price);
                        Close();
                    }
                });
            }
            else
            {
                var itemGold = new ItemGold(price);
                if (itemGold.CheckWithFalseHandle())
                {
                    _callback2.Invoke(itemId, use, price);
                    Close();
                }
            }
        }
    }

    /// <summary>
    /// The migration and both fleet buys differ only in the prompt key passed to DoCallback2.
    /// </summary>
    private void BuyBaseMigration(int itemId)
    {
        DoCallback2(itemId, 25);
    }

    private void BuyFleetCallback(int itemId)
    {
        DoCallback2(itemId, 4);
    }

    private void BuyFleetWarp(int itemId)
    {
        DoCallback2(itemId, 5);
    }

    /// <summary>
    /// With the item owned, useBuildingTeamItem spends one, the bag is decremented locally, and the
    /// new end timestamp and team data are stored and broadcast. Without it,
    /// addBuildingTeamTsByGold buys with gold under the same confirm rule as DoCallback2, with
    /// prompt key 9. The dialog stays open in both cases.
    /// </summary>
    private void BuyBuildingTeam(int index, int itemId)
    {
        var count = Uinfo.Instance.Bag.GetItemCount(itemId);
        var days = _buildingTeamDayList[index];
        var price = Cfg.ShopItem.GetItemGoldPrice(itemId);

        if (count > 0)     // 有道具
        {
            Rpc.SendWithTouchBlocking<P_BuyUse_ConstructionTeam>("useBuildingTeamItem", Json.ToJsonString(itemId, 1), data =>
            {
                Uinfo.Instance.AddItem(itemId, -1, false);
                Uinfo.Instance.BuildingTeam.build_team_ts = data.team_end_ts;
                Uinfo.Instance.BuildingTeam.OnRefresh(data.building_team);
                EventCenter.Instance.BuyUseConstructTeam.Broadcast();
                MessageManager.Show(Lang.Get("增加{0}天商用建造队时间"), days);

                // Refills the slots because the bag count changed: a privileged item whose count
                // reaches zero loses its slot, and the remaining buttons are rebound.
                RefreshUI();
                DoEffectAddNum();

                Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 26);
                if (_callback != null) _callback();
            });
        }
        else
        {
            var prompt = Uinfo.Instance.Prompt.GetValue(9);
            if (prompt || price >= 200)
            {
                var win = _AlertWithPrompt.YesNo(string.Format(Lang.Get("确定花费{0}氪晶购买{1}×1吗？"), price, Cfg.Item.GetItemName(itemId)), price, prompt);
                win.SetYesCallback(() =>
                {
                    // Saves the prompt choice before the gold check; the alert closes in both
                    // branches.
                    Uinfo.Instance.Prompt.SetPrompt(9, win.setPrompt);
                    var itemGold = new ItemGold(price);
                    if (itemGold.CheckWithFalseHandle())
                    {
                        win.Close();
                        Rpc.SendWithTouchBlocking<P_BuyUse_ConstructionTeam>("addBuildingTeamTsByGold", Json.ToJsonString(itemId, 1), data =>
                        {
                            var costItems = GlobalUtils.ParseItem(data.cost_items);
                            // Gold is reduced locally by the first cost entry the server reports,
                            // not by the shop price read earlier.
                            Uinfo.Instance.Player.AddGold(-costItems[0].count);
                            MessageManager.Show(Lang.Get("增加{0}天商用建造队时间"), days);

                            Uinfo.Instance.BuildingTeam.build_team_ts = data.team_end_ts;
                            Uinfo.Instance.BuildingTeam.OnRefresh(data.building_team);
                            EventCenter.Instance.BuyUseConstructTeam.Broadcast();
                            DoEffectAddNum();

                            Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 26);
                            if (_callback != null) _callback();
                        });
                    }
                    else
                    {
                        win.Close();
                    }
                });
            }
            else
            {
                // Under 200 gold with the prompt flag off, the purchase goes straight through
                // without a confirm.
                var itemGold = new ItemGold(price);
                if (itemGold.CheckWithFalseHandle())
                {
                    Rpc.SendWithTouchBlocking<P_BuyUse_ConstructionTeam>("addBuildingTeamTsByGold", Json.ToJsonString(itemId, 1), data =>
                    {
                        var costItems = GlobalUtils.ParseItem(data.cost_items);
                        Uinfo.Instance.Player.AddGold(-costItems[0].count);
                        MessageManager.Show(Lang.Get("增加{0}天商用建造队时间"), days);

                        Uinfo.Instance.BuildingTeam.build_team_ts = data.team_end_ts;
                        Uinfo.Instance.BuildingTeam.OnRefresh(data.building_team);
                        EventCenter.Instance.BuyUseConstructTeam.Broadcast();
                        DoEffectAddNum();

                        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 26);
                        if (_callback != null) _callback();
                    });
                }
            }
        }
    }

    /// <summary>
    /// Same pattern as BuyBuildingTeam for shields, with prompt key 7 and hours read by slot index.
    /// The owned path calls doLockCastleByItem and the gold path calls doLockCastleByGold. Both
    /// store the returned protect_ts, which the per-second tick then counts down, and both refill
    /// the slots.
    /// </summary>
    private void BuyProtection(int index, int itemId)
    {
        var hours = _protectionHoursList[index];
        var count = Uinfo.Instance.Bag.GetItemCount(itemId);
        var price = Cfg.ShopItem.GetItemGoldPrice(itemId);

        if (count > 0)     // 有道具
        {
            Rpc.SendWithTouchBlocking<P_LockCastItem>("doLockCastleByItem", Json.ToJsonString(itemId, 1), data =>
            {
                // This path also subtracts the first cost entry from gold and reads index 0, so
                // the reply must list at least one cost.
                var costItems = GlobalUtils.ParseItem(data.cost_items);
                Uinfo.Instance.Player.AddGold(-costItems[0].count);

                Uinfo.Instance.Player.Info.protect_ts = data.protect_ts;
                Uinfo.Instance.AddItem(itemId, -1, false);
                MessageManager.Show(string.Format(Lang.Get("增加{0}小时基地保护"), hours));

                RefreshUI();
                DoEffectAddNum();
                if (_callback != null) _callback();
            });
        }
        else
        {
            var prompt = Uinfo.Instance.Prompt.GetValue(7);
            if (prompt || price >= 200)
            {
                var win = _AlertWithPrompt.YesNo(string.Format(Lang.Get("确定花费{0}氪晶购买{1}×1吗？"), price, Cfg.Item.GetItemName(itemId)), price, prompt);
                win.SetYesCallback(() =>
                {
                    Uinfo.Instance.Prompt.SetPrompt(7, win.setPrompt);
                    var itemGold = new ItemGold(price);
                    if (itemGold.CheckWithFalseHandle())
                    {
                        win.Close();
                        Rpc.SendWithTouchBlocking<P_LockCastItem>("doLockCastleByGold", Json.ToJsonString(itemId), data =>
                        {
                            Uinfo.Instance.Player.Info.protect_ts = data.protect_ts;
                            var costItems = GlobalUtils.ParseItem(data.cost_items);
                            Uinfo.Instance.Player.AddGold(-costItems[0].count);
                            MessageManager.Show(string.Format(Lang.Get("增加{0}小时基地保护"), hours));

                            RefreshUI();
                            DoEffectAddNum();
                            if (_callback != null) _callback();
                        });
                    }
                    else
                    {
                        win.Close();
                    }
                });
            }
            else
            {
                var itemGold = new ItemGold(price);
                if (itemGold.CheckWithFalseHandle())
                {
                    Rpc.SendWithTouchBlocking<P_LockCastItem>("doLockCastleByGold", Json.ToJsonString(itemId), data =>
                    {
                        Uinfo.Instance.Player.Info.protect_ts = data.protect_ts;
                        var costItems = GlobalUtils.ParseItem(data.cost_items);
                        Uinfo.Instance.Player.AddGold(-costItems[0].count);
                        MessageManager.Show(string.Format(Lang.Get("增加{0}小时基地保护"), hours));

                        RefreshUI();
                        DoEffectAddNum();
                        if (_callback != null) _callback();
                    });
                }
            }
        }
    }

    /// <summary>
    /// Clears the plain callback and _onFresh, so the next showing may refresh again at zero;
    /// _updateTime is reset by CleanUI on the next OnShow.
    /// </summary>
    public override void Close()
    {
        base.Close();
        _callback = null;

        _onFresh = false;
    }

    /// <summary>
    /// Only the fleet kinds set _updateTime, so this rewrites their countdown from _timeTs each
    /// frame, clamped at zero.
    /// </summary>
    private void Update()
    {
        if (_updateTime)
        {
            long delta = _timeTs - TimeManager.ServerTimestamp;
            delta = (long)Mathf.Max(0, delta);
            _timeText.text = GLobal.TimeFormat(delta, false);
        }
    }
}

/// <summary>
/// Reply of both castle-lock requests: the cost list string parsed by GlobalUtils.ParseItem and the
/// new protection end timestamp.
/// </summary>
public class P_LockCastItem
{
    public string cost_items;
    public long protect_ts;
}
