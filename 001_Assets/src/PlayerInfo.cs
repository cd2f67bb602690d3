/*
 * Holds the player's profile record from the server and keeps it current in three ways: full
 * reloads through Refresh, server pushes routed by opcode, and a local countdown on each TimePass
 * tick that adds one tili when its timer runs out. Experience and level changes from reloads and
 * from pushes both go through CompareLv. CompareLv broadcasts the experience gained and any
 * level-up, grants level rewards and flags the commander level-up dialog. A level-up then drives
 * CheckNewFeature, which shows unlocked-feature dialogs one at a time and retries every second
 * while some remain. Most members dereference Info, so Refresh or CreateEmpty must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using LitJson;
using UnityEngine;
using Assets.Scripts.Tools;

[Serializable]
public class PlayerInfo : DataModel
{
    /// <summary>
    /// Each Refresh replaces this object whole; pushes and the local helpers edit its fields in
    /// place.
    /// </summary>
    public P_PlayerInfo Info { get; private set; }

    /// <summary>
    /// Makes sure the push listener is registered only once, on the first Refresh reply.
    /// </summary>
    private bool _hasInited;
    /// <summary>
    /// True while the resync Refresh started by UpdateTili is still waiting, so the countdown adds
    /// at most one tili per request.
    /// </summary>
    private bool _hasSend;

    /// <summary>
    /// True while unlocked features are still waiting to be shown; the per-second tick keeps
    /// calling CheckNewFeature until it clears.
    /// </summary>
    private bool _hasNewFeature;

    /// <summary>
    /// Set when a level-up qualifies for the commander dialog but the dialog could not be shown
    /// yet; the EnteringBattle listener consumes it.
    /// </summary>
    private bool _needShowLvUpDialog = false;

    /// <summary>
    /// The tili threshold passed by the one-argument TryBuyTili.
    /// </summary>
    private int _defaultNeedTili = -1;

    /// <summary>
    /// Features unlocked at the current level that have not been shown yet; each dialog removes
    /// one.
    /// </summary>
    private List<cfg_lv_feature> _list;

    /// <summary>
    /// Server time from the previous TimePass tick; zero means no baseline has been taken yet.
    /// </summary>
    private long _lastTime;


    public PlayerInfo()
        : base()
    {

    }

    public override void OnCreate()
    {
        _list = new List<cfg_lv_feature>();
        TimeManager.Instance.TimePass += UpdateTili;
        // The callback ignores old and cur, so it runs on any change of EnteringBattle. The
        // immediate check in CompareLv needs a level above 10, but this one also accepts level 10.
        StatusCenter.Instance.EnteringBattle.AddStatusListener((old, cur) =>
        {
            // 玩家战斗结束后, 如果有弹板要显示， 则显示
            if (Info.ulevel >= 10 && Info.ulevel%5 == 0 && _needShowLvUpDialog)
            {
                _needShowLvUpDialog = false;
                DialogManager.Show<_D_CommanderLvUp>().Show();
                Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 44);
            }
        });

        // 开启新功能
        EventCenter.Instance.PlayerLvUp.AddListener(CheckNewFeature);
        // Retries pending features once a second, for calls where CheckNewFeature returned early
        // because a dialog was open.
        TimeManager.Instance.TimePassSecond += (long t) =>
        {
            if (_hasNewFeature)
            {
                CheckNewFeature();
            }
        };
    }

    /// <summary>
    /// Fetches the castle protection timestamp and stores it on Info, which must already exist.
    /// </summary>
    public void RefreshProtectTs(Action callback = null)
    {
        Rpc.Send<int>(
                  "getCastleProtectTs",
                  null,
                  ts =>
                  {
                      Info.protect_ts = ts;
                      if (callback != null)
                      {
                          callback();
                      }
                  });
    }

    /// <summary>
    /// The first tick only records a baseline. Later ticks subtract the elapsed time from the tili
    /// timer: with _lastTime 1000 and time 1003, u_tili_left_ts drops by 3. A time that is not
    /// later than _lastTime changes nothing.
    /// </summary>
    private void UpdateTili(long time)
    {
        if (Info == null)
        {
            return;
        }

        if (_lastTime == 0)
        {
            _lastTime = time;
            return;
        }

        if (time > _lastTime)
        {
            Info.u_tili_left_ts -= (int)(time - _lastTime);
            _lastTime = time;

            // When the timer goes negative and tili is below 100, one tili is added locally and a
            // full Refresh resyncs the timer from the server; _hasSend blocks more additions until
            // that reply arrives.
            if (Info.u_tili_left_ts < 0
                && (!_hasSend)
                && Info.u_tili < 100)
            {
                AddTili(1);
                _hasSend = true;
                Refresh(() => _hasSend = false);
            }
        }
    }

    /// <summary>
    /// The level comparison runs before Info is replaced, so on this path Info.ulevel inside
    /// CompareLv is still the old level.
    /// </summary>
    public void Refresh(Action onFinish)
    {
        Rpc.Send<P_PlayerInfo>(
                  "getPlayerInfo",
                  null,
                  playerInfo =>
                  {
                      // 比较一下等级经验值， 确定刷新与否
                      if (Info != null)
                      {
                          CompareLv(Info.uexp, playerInfo.uexp, Info.ulevel, playerInfo.ulevel);
                      }

                      Info = playerInfo;
                      // Resets the power baseline so the next power push measures its gain from
                      // this value.
                      Info.old_power = Info.upower;
                      if (!_hasInited)
                      {
                          // 注册推送
                          EventCenter.Instance.Push.AddListener(OnPlayerInfoChangeByPush);
                          _hasInited = true;
                      }

                      if (onFinish != null)
                      {
                          onFinish();
                      }
                  });
    }

    private void OnPlayerInfoChangeByPush(int opCode, string data)
    {
        if (Info == null)
        {
            return;
        }

        switch (opCode)
        {
            // The payload is "level,exp", for example "12,350".
            case 2024:
                OnPlayerExpChange(data);
                return;
            case 2036:
                OnPlayerPowerChange(data);
                return;
            case 2034:
                OnCastlePostionChange(data);
                return;
            case 2037:
                OnPlayerTiliChange(data);
                return;
            case 2059:
                // The payload is a plain integer.
                Info.daily_priates_limited = int.Parse(data);
                return;
        }
    }

    /// <summary>
    /// The new level and experience are written before CompareLv runs, so on this path Info.ulevel
    /// is already the new level when CompareLv reads it.
    /// </summary>
    private void OnPlayerExpChange(string data)
    {
        string[] ss = data.Split(',');
        int lv = Convert.ToInt32(ss[0]);
        int exp = Convert.ToInt32(ss[1]);
        int oldExp = Info.uexp;
        int oldLv = Info.ulevel;

        Info.uexp = exp;
        Info.ulevel = lv;

        // 刷新经验, 处理飘经验
        CompareLv(oldExp, exp, oldLv, lv);
    }

    /// <summary>
    /// Works out the experience gained and fires the level-up effects. A negative difference is
    /// broadcast as it is; zero is not broadcast.
    /// </summary>
    private void CompareLv(int oldExp, int newExp, int oldLv, int newLv)
    {
        int expPass = 0;
        bool hasLvUp = false;
        if (newLv != oldLv)
        {
            hasLvUp = true;
            // Compares running totals across levels. If GetNeedExpTotal gave 1000 for level 5 and
            // 1800 for level 6, going from level 5 with 700 exp to level 6 with 200 exp yields
            // 2000 - 1700 = 300.
            expPass = Cfg.Role.GetNeedExpTotal(newLv) + newExp - (Cfg.Role.GetNeedExpTotal(oldLv) + oldExp);
        }
        else
        {
            // At the same level the gain is a plain difference, e.g. 200 to 350 gives 150.
            expPass = newExp - oldExp;
        }

        if (expPass != 0)
        {   // 此处加了一层保护, 记得提醒服务器同步版本，不要发0经验过来
            EventCenter.Instance.UpdatePlayerExp.Broadcast(expPass);
        }

        // 升级
        if (hasLvUp)
        {
            // PlayerLvUp is also the event that triggers CheckNewFeature, through the listener
            // added in OnCreate.
            EventCenter.Instance.PlayerLvUp.Broadcast();

            //APP内等级信息更新
            PlatformSdk.GetInstance().SubmitUinfo(SdkHelper.CreatePlayerInfo());

            if (Cfg.Role.NeedShowLvUpDia(newLv))
            {
                _needShowLvUpDialog = true;
                string rewardStr = Cfg.Role.GetReward(newLv);
                if (!string.IsNullOrEmpty(rewardStr))
                {
                    // Rewards go into the local inventory without a server round trip.
                    P_Item[] rewards = GlobalUtils.ParseItem(rewardStr);
                    foreach (P_Item reward in rewards)
                    {
                        Uinfo.Instance.AddItem(reward.id, reward.count, false);
                    }
                }

                // The dialog shows at once only outside battle and only at levels 15, 20, 25 and
                // so on; otherwise _needShowLvUpDialog stays set for the EnteringBattle listener.
                if (StatusCenter.Instance.EnteringBattle.CurStatus == false &&
                    Info.ulevel > 10 &&
                    Info.ulevel % 5 == 0)
                {
                    _needShowLvUpDialog = false;
                    DialogManager.Show<_D_CommanderLvUp>().Show();
                    Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 44);
                }
            }
        }
    }

    /// <summary>
    /// Shows at most one new-feature dialog per call, lowest type first, and does nothing while
    /// either related dialog is open.
    /// </summary>
    public void CheckNewFeature()
    {
        if (DialogManager.IsDialogShown("_D_CommanderLvUp") ||
            DialogManager.IsDialogShown("_D_NewFeature"))
        {
            return;
        }

        if (!_hasNewFeature)
        {
            // Features are loaded only when none are pending, so a later level-up does not discard
            // features still waiting.
            _list = Cfg.Feature.GetLvUnlockFeatureInfo(Info.ulevel);
            if (_list != null && _list.Count > 0)
            {
                _hasNewFeature = true;
            }
        }

        if (_list != null && _list.Count > 0)
        {
            var sortList = _list.OrderBy(a => a.type);
            if (sortList.Any())
            {
                // The second argument is true when this is the last pending feature.
                DialogManager.Show<_D_NewFeature>().OnShow(sortList.First(), sortList.Count() == 1);
                _list.Remove(sortList.First());
            }
        }

        // Any entries left keep the per-second tick retrying.
        _hasNewFeature = _list != null && _list.Count > 0;
    }

    /// <summary>
    /// Pass a negative value to spend gold; UpdateGold listeners are notified.
    /// </summary>
    public void AddGold(int gold)
    {
        Info.ugold += gold;

        EventCenter.Instance.UpdateGold.Broadcast();
    }

    public void AddGoldWithoutBroadCast(int gold)
    {
        Info.ugold += gold;
    }

    //购买行动力
    public void BuyTili(Action callback = null)
    {
        // Touch input is blocked until the reply arrives. The server's counts, tili and timer
        // overwrite the local values, and the reported gold cost is deducted through AddGold.
        Rpc.SendWithTouchBlocking<P_BuyTili>(
                    "buyUserTili",
                    null,
            //回调参数
                    data =>
                    {
                        // 驿站处更新
                        Uinfo.Instance.DailyAction.Info.tili_buy = data.u_tili_buy_count;
                        // 更新玩家正在显示的张数
                        Info.u_tili_buy_need_gold = data.u_tili_buy_need_gold;
                        // 控制每日次数购买次数
                        Info.u_tili_buy_count = data.u_tili_buy_count;
                        // 更新目前的行动力点数  
                        Info.u_tili = data.u_tili;
                        Info.u_tili_left_ts = data.u_tili_left_ts;
                        // 扣取的金额
                        AddGold(-data.gold);

                        //弹幕提示
                        MessageManager.Show(Lang.Get("购买成功，行动力+100"));

                        EventCenter.Instance.UpdatePlayerTili.Broadcast();

                        if (callback != null)
                        {
                            callback();
                        }
                    });
    }

    public void AddHonor(int honor)
    {
        if (Info == null)
        {
            return;
        }

        Info.uface += honor;
        EventCenter.Instance.UpdatePlayerHonor.Broadcast();
    }

    public void UpgradeOfficeLv()
    {
        Info.uoffice_lv++;
        EventCenter.Instance.UpdatePlayerOffice.Broadcast();
    }

    public void AddTili(int tili)
    {
        Info.u_tili += tili;
        EventCenter.Instance.UpdatePlayerTili.Broadcast();
    }

    public void AddTiliWithoutBroadCast(int tili)
    {
        Info.u_tili += tili;
    }

    //尝试进行行动力购买
    public void TryBuyTili(Action callback)
    {
        // Uses -1 as the tili threshold.
        TryBuyTili(callback, _defaultNeedTili);
    }

    //尝试进行行动力购买
    private void CheckTiliEnough(Action callback, int needNum)
    {
        // The comparison is strict, so with needNum -1 any tili of zero or more runs the callback
        // and closes an open purchase dialog; otherwise the buy flow starts.
        if (Uinfo.Instance.Player.Info.u_tili > needNum)
        {
            if (DialogManager.IsDialogShown("_D_BuyProp"))
            {
                DialogManager.CloseDialog<_D_BuyProp>();
            }
            if (callback != null)
            {
                callback();
            }
            return;
        }

        DoBuyTili(callback, needNum);
    }

    private void DoBuyTili(Action callback, int needNum)
    {
        DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.AF);
    }

    //尝试进行行动力购买
    public void TryBuyTili(Action callback, int needNum)
    {
        //判断可购买次数
        int maxCount = Uinfo.Instance.DailyAction.MaxTiliBuyCount;
        int curCount = Uinfo.Instance.Player.Info.u_tili_buy_count;
        // Once today's purchases reach the daily maximum from DailyAction, only a message is
        // shown; otherwise the jump confirmation dialog opens.
        if (curCount >= maxCount)
        {
            //显示不足提示信息
            MessageManager.Show(Lang.Get("今日购买行动力次数已用尽！"));
            return;
        }

        DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.AF);
    }

    //单条指令的道具购买
    public void BuyItem(int itemid, int count, Action callback)
    {
        Rpc.SendWithTouchBlocking<int>("buyItem",
                     Json.ToJsonString(itemid, count),
                     cost =>
                     {
                         // Item id 13 is credited as 100 tili on Info rather than stored as an
                         // item, and no tili update is broadcast.
                         if (itemid == 13)
                         {
                             Uinfo.Instance.Player.Info.u_tili += 100;
                         }
                         else
                         {
                             Uinfo.Instance.AddItem(itemid, count, false);
                         }

                         // cost is the gold amount returned by the server.
                         AddGold(-cost);

                         if (callback != null)
                         {
                             callback();
                         }
                     });
    }

    private void OnPlayerPowerChange(string data)
    {
        // old_power keeps the previous value unless the gain effect is shown. For example, 500 to
        // 520 during battle leaves old_power at 500 for UpdatePlayerPower listeners.
        Info.old_power = Info.upower;
        Info.upower = int.Parse(data);
        int value = Info.upower - Info.old_power;
        if (value > 0 && !StatusCenter.Instance.EnteringBattle.CurStatus)
        {
            MessageManager.ShowPowerEffect(value);
            Info.old_power = Info.upower;
        }
        EventCenter.Instance.UpdatePlayerPower.Broadcast();
    }

    private void OnPlayerTiliChange(string data)
    {
        Info.u_tili = int.Parse(data);
        EventCenter.Instance.UpdatePlayerTili.Broadcast();
    }

    private void OnCastlePostionChange(string data)
    {
        int id = int.Parse(data);
        Info.castle_id = id;
    }

    public void CreateEmpty()
    {
        // Gives Info default fields so members that dereference it work before any Refresh.
        Info = new P_PlayerInfo();
    }
}
