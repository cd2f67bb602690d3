/*
 * Keeps the player's recent march, base-attack and item-discovery messages. Refresh loads them and
 * AddMessageInfo extends them, and CheckTime advances or removes timed messages on a schedule.
 * Infos holds every live message and broadcasts RecentMessageUpdate on each change. Adding a fleet
 * or item message replaces the previous one of that kind. A separate queue feeds NextShowedInfo,
 * and GetRecentInfoText formats a message from a template with a live countdown. Refresh must run
 * first, because Infos and the queue start out null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

public class RecentMessageInfo : DataModel
{
    /// <summary>
    /// When the show queue is rebuilt, messages already shown this many times are skipped.
    /// </summary>
    private const int MAX_TIME_MSG_CAN_SHOW = 2;
    public List<P_RecentMessage> Infos { get; private set; }
    public Dictionary<int, string> MsgTypeTips { get; private set; }
    /// <summary>
    /// The UI pops this queue from the end. It is null until the first Refresh, so NextShowedInfo
    /// returns null before then.
    /// </summary>
    private List<P_RecentMessage> _infosShowList;

    /// <summary>
    /// The fleet message AddMessageInfo removes when a new fleet message arrives.
    /// </summary>
    private P_RecentMessage _fleetMessage;
    /// <summary>
    /// The latest item-discovery message, replaced the same way but only in Infos.
    /// </summary>
    private P_RecentMessage _itemMessage;

    // 系统会构造出ui中需要显示的下一条信息，先会尽量展示出不同类型的信息
    public P_RecentMessage NextShowedInfo
    {
        get
        {
            // When the queue is empty it is rebuilt from Infos; if the rebuilt queue is also
            // empty, the result is null.
            if (_infosShowList != null && _infosShowList.Count > 0)
            {
                return GetNextShowedInfo();
            }
            if (_infosShowList != null)
            {
                RefreshInfoShowList();
                return GetNextShowedInfo();
            }

            return null;
        }
    }

    public override void OnCreate()
    {
        // In each template, {0} is the enemy info, or the time for SHIP_BACK_BASE; {1} is a time
        // or the item list. GetRecentInfoText fills them in.
        var dic = new Dictionary<int, string>();
        dic.Add(RecentMessageType.Base_WILL_BE_ATTACKED, Lang.Get("{0}<Color=#EDBC69FF>正在行军</Color>  舰队将在<Color=#EDBC69FF>{1}</Color>后抵达"));
        dic.Add(RecentMessageType.Base_ATTACKED, Lang.Get("{0}已经<Color=#EDBC69FF>抵达</Color>  战斗将在<Color=#EDBC69FF>{1}</Color>后开始"));
        dic.Add(RecentMessageType.SHIP_ATK_GROUP, Lang.Get("攻打<Color=#EDBC69FF>{0}</Color>，<Color=#EDBC69FF>航行中</Color>，舰队将在<Color=#EDBC69FF>{1}</Color>后抵达"));
        dic.Add(RecentMessageType.SHIP_ATK_GROUP_START, Lang.Get("攻打<Color=#EDBC69FF>{0}</Color>，<Color=#EDBC69FF>等待中</Color>，战斗将于<Color=#EDBC69FF>{1}</Color>开始"));
        dic.Add(RecentMessageType.SHIP_DEF_GROUP, Lang.Get("防守<Color=#EDBC69FF>{0}</Color>，<Color=#EDBC69FF>航行中</Color>，舰队将于<Color=#EDBC69FF>{1}</Color>后抵达"));
        dic.Add(RecentMessageType.SHIP_DEF_GROUP_START, Lang.Get("防守<Color=#EDBC69FF>{0}</Color>，<Color=#EDBC69FF>等待中</Color>，战斗将于<Color=#EDBC69FF>{1}</Color>开始"));
        dic.Add(RecentMessageType.SHIP_ATK_SINGLE, Lang.Get("攻打<Color=#EDBC69FF>{0}</Color>，<Color=#EDBC69FF>航行中</Color>，舰队将于<Color=#EDBC69FF>{1}</Color>后抵达并开始战斗"));
        dic.Add(RecentMessageType.SHIP_BACK_BASE, Lang.Get("舰队返航中，将于<Color=#EDBC69FF>{0}</Color>后抵达"));
        dic.Add(RecentMessageType.WILD_GET_ITEMS, Lang.Get("攻击<Color=#EDBC69FF>{0}</Color>成功，发现： <Color=#EDBC69FF>{1}</Color>"));
        MsgTypeTips = dic;
    }

    public void Refresh(Action callback)
    {
        Rpc.SendWithTouchBlocking<List<P_RecentMessage>>(
            "getGovRecentMsg",
            null,
            data =>
            {
                // Infos and the show queue are separate lists that hold the same message objects.
                Infos = new List<P_RecentMessage>(data);
                _infosShowList = new List<P_RecentMessage>();
                _infosShowList.AddRange(Infos);
                for (int i = 0; i < data.Count; i++)
                {
                    var info = data[i];
                    info.recentInfo =
                        JsonMapper.ToObject<P_RecentInfo>(info.others);
                    var str = info.recentInfo.enemy_info;

                    // 此处有很多的字符串如 boss名称,坐标等,不需要翻译
                    info.recentInfo.enemy_info = Lang.TranslateJsonString(str ?? "");

                    if (info.type == RecentMessageType.SHIP_ATK_SINGLE ||
                        info.type == RecentMessageType.SHIP_ATK_GROUP ||
                        info.type == RecentMessageType.SHIP_ATK_GROUP_START ||
                        info.type == RecentMessageType.SHIP_DEF_GROUP ||
                        info.type == RecentMessageType.SHIP_DEF_GROUP_START ||
                        info.type == RecentMessageType.SHIP_BACK_BASE)
                    {
                        // Following the server's order, the last fleet message and the last item
                        // message are the ones kept here.
                        _fleetMessage = info;
                    }
                    else if (info.type == RecentMessageType.WILD_GET_ITEMS)
                    {
                        _itemMessage = info;
                    }
                    // Starts the timed stage changes and removals for each message.
                    CheckTime(info);
                }
                if (callback != null)
                {
                    callback();
                }
            });
    }

    public P_RecentMessage AddMessageInfo(P_RecentInfo2 info)
    {
        P_RecentMessage msg = new P_RecentMessage();
        // Any non-null items turns the message into an item message, whatever type was given.
        msg.type = info.items == null ? info.type : RecentMessageType.WILD_GET_ITEMS;
        msg.recentInfo = new P_RecentInfo { enemy_info = Lang.TranslateJsonString(info.enemy_info ?? ""), arrive_ts = info.arrive_ts, end_ts = info.end_ts, items = info.items };
        AddRecentInfo(msg);
        _infosShowList.Add(msg);
        if (msg.type == RecentMessageType.SHIP_ATK_SINGLE ||
            msg.type == RecentMessageType.SHIP_ATK_GROUP ||
            msg.type == RecentMessageType.SHIP_ATK_GROUP_START ||
            msg.type == RecentMessageType.SHIP_DEF_GROUP ||
            msg.type == RecentMessageType.SHIP_DEF_GROUP_START ||
            msg.type == RecentMessageType.SHIP_BACK_BASE)
        {
            if (_fleetMessage != null)
            {
                RemoveRecentInfo(_fleetMessage);
                if (_infosShowList.Contains(_fleetMessage))
                {
                    _infosShowList.Remove(_fleetMessage);
                }
            }
            _fleetMessage = msg;
        }
        else if (msg.type == RecentMessageType.WILD_GET_ITEMS)
        {
            // The old item message leaves Infos but can stay in the show queue.
            RemoveRecentInfo(_itemMessage);
            _itemMessage = msg;
        }
        // CheckTime can call AddMessageInfo again and RemoveRecentInfo on msg after msg is added.
        // For a group march that has already arrived, msg is replaced by its waiting-stage message.
        CheckTime(msg);
        return msg;
    }

    /// <summary>
    /// 增加一条我方舰队到达他方据点的信息
    /// </summary>
    /// <param name="msg"></param>
    private void AddRecentInfo(P_RecentMessage msg)
    {
        Infos.Add(msg);
        EventCenter.Instance.RecentMessageUpdate.Broadcast();
    }

    private void RemoveRecentInfo(P_RecentMessage msg)
    {
        // Broadcasts even when msg was null or already gone.
        if (msg != null && Infos.Contains(msg))
        {
            Infos.Remove(msg);
        }
        EventCenter.Instance.RecentMessageUpdate.Broadcast();
    }

    /// <summary>
    /// 根据时间改变状态
    /// </summary>
    /// <param name="msg"></param>
    private void CheckTime(P_RecentMessage msg)
    {
        var info = msg.recentInfo;
        switch (msg.type)
        {
            // A group march moves to its waiting-stage message at arrive_ts, immediately if that
            // time has passed, and the waiting-stage message is removed at end_ts. With arrive_ts
            // 1000, now 990 schedules the switch for 1000, while now 1005 switches at once.
            case RecentMessageType.SHIP_ATK_GROUP:
                long now = TimeManager.ServerTimestamp;
                if (now >= info.arrive_ts)
                {
                    RemoveRecentInfo(msg);
                    P_RecentMessage newmsg = AddMessageInfo(new P_RecentInfo2
                    {
                        enemy_info = info.enemy_info,
                        type = RecentMessageType.SHIP_ATK_GROUP_START,
                        arrive_ts = info.arrive_ts,
                        end_ts = info.end_ts
                    });
                    UpdateManager.Instance.AddEvent(info.end_ts,
                        () =>
                        {
                            RemoveRecentInfo(newmsg);
                        });
                }
                else
                {
                    UpdateManager.Instance.AddEvent(info.arrive_ts, () =>
                    {
                        RemoveRecentInfo(msg);
                        P_RecentMessage newmsg = AddMessageInfo(new P_RecentInfo2
                        {
                            enemy_info = info.enemy_info,
                            type = RecentMessageType.SHIP_ATK_GROUP_START,
                            arrive_ts = info.arrive_ts,
                            end_ts = info.end_ts
                        });
                        UpdateManager.Instance.AddEvent(info.end_ts,
                            () =>
                            {
                                RemoveRecentInfo(newmsg);
                            });
                    });
                }
                break;
            case RecentMessageType.SHIP_DEF_GROUP:
                long now2 = TimeManager.ServerTimestamp;
                if (now2 >= info.arrive_ts)
                {
                    RemoveRecentInfo(msg);
                    P_RecentMessage newmsg = AddMessageInfo(new P_RecentInfo2
                    {
                        enemy_info = info.enemy_info,
                        type = RecentMessageType.SHIP_DEF_GROUP_START,
                        arrive_ts = info.arrive_ts,
                        end_ts = info.end_ts
                    });
                    UpdateManager.Instance.AddEvent(info.end_ts,
                        () =>
                        {
                            RemoveRecentInfo(newmsg);
                        });
                }
                else
                {
                    UpdateManager.Instance.AddEvent(info.arrive_ts, () =>
                    {
                        RemoveRecentInfo(msg);
                        P_RecentMessage newmsg = AddMessageInfo(new P_RecentInfo2
                        {
                            enemy_info = info.enemy_info,
                            type = RecentMessageType.SHIP_DEF_GROUP_START,
                            arrive_ts = info.arrive_ts,
                            end_ts = info.end_ts
                        });
                        UpdateManager.Instance.AddEvent(info.end_ts,
                            () =>
                            {
                                RemoveRecentInfo(newmsg);
                            });
                    });
                }
                break;
            // Item messages have no timer; they stay until the next item message replaces them.
            case RecentMessageType.WILD_GET_ITEMS:
                break;
            default:
                // Every other type is removed at end_ts, or at once if end_ts is 0. This includes
                // the waiting-stage messages created above, which gives them a second removal that
                // finds nothing to remove and only broadcasts again.
                if (info.end_ts != 0)
                {
                    UpdateManager.Instance.AddEvent(info.end_ts, () => RemoveRecentInfo(msg));
                }
                else
                {
                    RemoveRecentInfo(msg);
                }
                break;
        }
    }

    /// <summary>
    /// 刷新显示列表
    /// </summary>
    private void RefreshInfoShowList()
    {
        // Rebuilds the queue with item messages left out and only the last eligible fleet message
        // kept. For example, Infos [base A shown 0, fleet F1 shown 0, fleet F2 shown 1, base B
        // shown 2] gives [A, F2].
        var showList = new List<P_RecentMessage>();
        P_RecentMessage lastFleetMessage = null;
        for (int i = 0; i < Infos.Count; i++)
        {
            var logmsg = Infos[i];
            if (logmsg.type == RecentMessageType.WILD_GET_ITEMS)
            {
                continue;
            }
            if (logmsg.type == RecentMessageType.SHIP_ATK_SINGLE ||
                logmsg.type == RecentMessageType.SHIP_ATK_GROUP ||
                logmsg.type == RecentMessageType.SHIP_ATK_GROUP_START ||
                logmsg.type == RecentMessageType.SHIP_DEF_GROUP ||
                logmsg.type == RecentMessageType.SHIP_DEF_GROUP_START ||
                logmsg.type == RecentMessageType.SHIP_BACK_BASE)
            {
                if (logmsg.showCount < MAX_TIME_MSG_CAN_SHOW)
                {
                    if (lastFleetMessage != null)
                    {
                        showList.Remove(lastFleetMessage);
                    }
                    showList.Add(logmsg);
                    lastFleetMessage = logmsg;
                }
            }
            else
            {
                if (logmsg.showCount < MAX_TIME_MSG_CAN_SHOW)
                    showList.Add(logmsg);
            }
        }
        _infosShowList = showList;
    }

    private P_RecentMessage GetNextShowedInfo()
    {
        if (_infosShowList.Count == 0)
        {
            return null;
        }
        // Pops the newest entry and counts the showing; the show cap is checked only when the
        // queue is rebuilt.
        var index = _infosShowList.Count - 1;
        var showedinfo = _infosShowList[index];
        _infosShowList.RemoveAt(index);
        showedinfo.showCount++;
        return showedinfo;
    }

    public string GetRecentInfoText(P_RecentMessage info)
    {
        // Returns null for a message that is no longer in Infos; a type with no template throws
        // below.
        if (!Infos.Contains(info))
        {
            return null;
        }
        var overtime = info.recentInfo.end_ts;
        var now = TimeManager.ServerTimestamp;
        var lefttime = overtime - now;
        lefttime = lefttime > 0 ? lefttime : 0;
        // Builds an mm:ss countdown to end_ts, clamped at zero: 125 s gives "02:05", and 3725 s
        // gives "62:05" because minutes are not wrapped.
        var time = string.Format("{0}:{1}", AddZero(lefttime / 60), AddZero(lefttime % 60));
        switch (info.type)
        {
            case RecentMessageType.Base_WILL_BE_ATTACKED:
            case RecentMessageType.Base_ATTACKED:
                return string.Format(MsgTypeTips[info.type], info.recentInfo.enemy_info, time);
            case RecentMessageType.SHIP_BACK_BASE:
                return string.Format(MsgTypeTips[info.type], time);
            case RecentMessageType.SHIP_ATK_GROUP:
            case RecentMessageType.SHIP_DEF_GROUP:
                // Group marches that are still travelling count down to arrival instead.
                var atimearrive = info.recentInfo.arrive_ts;
                var disarrive = atimearrive - now;
                disarrive = disarrive > 0 ? disarrive : 0;
                var timearrive = string.Format("{0}:{1}", AddZero(disarrive / 60), AddZero(disarrive % 60));
                return string.Format(MsgTypeTips[info.type], info.recentInfo.enemy_info, timearrive);
            case RecentMessageType.SHIP_ATK_GROUP_START:
            case RecentMessageType.SHIP_ATK_SINGLE:
            case RecentMessageType.SHIP_DEF_GROUP_START:
                return string.Format(MsgTypeTips[info.type], info.recentInfo.enemy_info, time); ;
            case RecentMessageType.WILD_GET_ITEMS:
                P_Item[] items = GlobalUtils.ParseItem(info.recentInfo.items);
                string str = "";
                foreach (var item in items)
                {
                    // Each parsed item becomes a colored "name x count", and the parts are joined
                    // with no separator.
                    str += string.Format("<Color=#EDBC69FF>{0} x {1}</Color>", Cfg.Item.GetItemName(item.id), item.count);
                }
                return string.Format(MsgTypeTips[info.type], info.recentInfo.enemy_info, str);
            default: break;
        }

        throw new ArgumentException("the type " + info.type + " can not be identified");
    }

    private string AddZero(long date)
    {
        // Pads single digits: 5 becomes "05" and 12 stays "12".
        return (date > 9 ? "" : "0") + date;
    }
}

public class P_RecentMessage
{
    public int type;
    /// <summary>
    /// Raw JSON from the server; messages built locally leave it null.
    /// </summary>
    public string others;
    public P_RecentInfo recentInfo;
    /// <summary>
    /// Incremented each time the UI pops this message.
    /// </summary>
    public int showCount = 0;
}

public class P_RecentInfo
{
    public string enemy_info;
    public int arrive_ts;
    public int end_ts;
    // 格式为 1$100%2$10
    public string items;
}

public class P_RecentInfo2 : P_RecentInfo
{
    /// <summary>
    /// The requested type, which AddMessageInfo overrides with WILD_GET_ITEMS when items is set.
    /// </summary>
    public int type;
}

public class RecentMessageType
{
    public const int Base_WILL_BE_ATTACKED = 101;
    public const int Base_ATTACKED = 102;

    /// <summary>
    /// When the fleet arrives, CheckTime turns 201 into 299 and 202 into 298 locally.
    /// </summary>
    public const int SHIP_ATK_GROUP = 201;
    public const int SHIP_ATK_GROUP_START = 299; // for show only
    public const int SHIP_DEF_GROUP = 202;
    public const int SHIP_DEF_GROUP_START = 298; // for show only
    public const int SHIP_ATK_SINGLE = 203;
    public const int SHIP_BACK_BASE = 301;

    public const int WILD_GET_ITEMS = 401;
}
