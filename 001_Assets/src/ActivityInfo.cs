/*
 * ActivityInfo wraps one server activity record (P_ActivityInfo) and reads its title, description,
 * priority and no_end flag from the Cfg.Act config by aid on every property access. InitInfo
 * stores the record, retries OnInited until it returns true, and then always calls InitUnique, so
 * subclasses can re-parse the activity-specific JSON in avalue each time the record is refreshed.
 * IsDuration and IsAvaliable together drive the entry red dot that RemindMark broadcasts.
 * ActInfo_2006 and ActInfo_2019 are such subclasses; the reward classes push received ships and
 * equipment into Uinfo.Instance.Temp from OnToObject, and the remaining classes are plain data
 * shapes for individual activities.
 */
using LitJson;
using System.Collections.Generic;
using System.Linq;
using System;

public class ActivityInfo
{
    /// <summary>
    /// Replaced on every InitInfo; every property below reads through it, so reading any of them
    /// before the first InitInfo dereferences a null field.
    /// </summary>
    public P_ActivityInfo _data;

    //活动的id
    public int _aid
    {
        get { return _data.aid; }
    }

    //是否长期约活动
    public int _no_end
    {
        // Looked up in config on each read; a value of 1 makes IsDuration ignore endts.
        get { return Cfg.Act.GetData(_aid).no_end; }
    }

    //活动名字
    public string _name
    {
        get { return Cfg.Act.GetData(_aid).act_title; }
    }

    //活动描述
    public string _desc
    {
        get { return Cfg.Act.GetData(_aid).act_desc; }
    }

    //活动优先级
    public int _priority
    {
        get { return Cfg.Act.GetData(_aid).priority; }
    }

    //剩余时间
    public long LeftTime
    {
        // Same units as the server timestamps, e.g. endts 1000 and server time 940 give 60; it
        // goes negative once the end has passed.
        get { return _data.endts - TimeManager.ServerTimestamp; }
    }
    
    /// <summary>
    /// Set only from OnInited's result, so a subclass that returns false gets OnInited called again
    /// on the next InitInfo.
    /// </summary>
    public bool Inited{ get; protected set; }

    //初始化活动信息
    public void InitInfo(P_ActivityInfo data)
    {
        _data = data;

        if (!Inited)
        {
            // Once OnInited has returned true it is never called again for this instance.
            Inited = OnInited();
        }
        // Runs after _data is assigned and on every call, so overrides always parse the newest
        // avalue.
        InitUnique();
    }

    public virtual bool OnInited()
    {
        return true;
    }

    public virtual void InitUnique()
    {
    }

    //接受推送协议时，是否需要刷新
    public virtual bool IfRefreshOnPush(int opcode)
    {
        return false;
    }

    //活动是否处于开始时间
    public bool IsDuration()
    {
        // With no_end, only the start counts, e.g. startts 100 and server time 5000 is still in
        // duration.
        if (_no_end == 1)
            return TimeManager.ServerTimestamp >= _data.startts;
        // Both bounds are inclusive: server time equal to startts or to endts counts as running.
        return TimeManager.ServerTimestamp >= _data.startts && TimeManager.ServerTimestamp <= _data.endts;
    }

    //是否有需求提示
    public virtual bool IsAvaliable()
    {
        return false;
    }
    //活动入口红点
    public void RemindMark()
    {
        // The red dot is lit only when the subclass reports something to do and the activity is
        // inside its time window.
        EventCenter.Instance.RemindActivity.Broadcast(_data.aid, IsAvaliable() && IsDuration());
    }

    //通用礼包奖励
    public class P_ActCommonReward : IProtocolPostprocess
    {
        /// <summary>
        /// Not handled by OnToObject; callers such as GetAct2019Reward turn it into an item string
        /// themselves.
        /// </summary>
        public List<P_Item3> get_items;
        public P_ShipInfo[] get_ships;
        public P_ShipEquip[] get_equips;
        /// <summary>
        /// Each array is skipped when null or when Uinfo.Instance is missing, and entries reporting
        /// IsEmpty are not pushed.
        /// </summary>
        public void OnToObject()
        {
            if (get_ships != null)
            {
                if (Uinfo.Instance != null)
                {
                    for (int i = 0; i < get_ships.Length; i++)
                    {
                        var ship = get_ships[i];
                        if (!ship.IsEmpty())
                        {   
                            Uinfo.Instance.Temp.PushShipInfo(ship);
                        }
                    }
                }
            }
            //装备
            if (get_equips != null)
            {
                if (Uinfo.Instance != null)
                {
                    for (int i = 0; i < get_equips.Length; i++)
                    {
                        var equip = get_equips[i];
                        if (!equip.IsEmpty())
                        {   
                            Uinfo.Instance.Temp.PushEquipInfo(equip);
                        }
                    }
                }
            }
        }
    }
}

/// <summary>
/// Same push logic as P_ActCommonReward, but with lists and with get_items kept as a raw string
/// that OnToObject leaves untouched.
/// </summary>
public class P_ActAward:IProtocolPostprocess
    {
        public List<P_ShipInfo> get_ships;
        public List<P_ShipEquip> get_equips;
        public string get_items;


        public void OnToObject()
        {
            // Both conditions are checked together here, so a missing Uinfo.Instance skips the
            // ships quietly.
            if (get_ships != null && Uinfo.Instance != null)
            {
                foreach (var ship in get_ships)
                {
                    if (!ship.IsEmpty())
                    {
                        Uinfo.Instance.Temp.PushShipInfo(ship);
                    }
                }
            }
            if (get_equips != null)
            {
                if (Uinfo.Instance != null)
                {
                    for (int i = 0; i < get_equips.Count; i++)
                    {
                        var equip = get_equips[i];
                        if (!equip.IsEmpty())
                        {
                            Uinfo.Instance.Temp.PushEquipInfo(equip);
                        }
                    }
                }
            }
        }

    }

//** 2003 横版作战=============================================================================

public class P_Act2003Mission
    {
        public int finished;         //任务是否完成
        public int get_reward;       //任务奖励是否已领取
        public int do_number;        //任务已完成的次数
        public int tid;              //任务id
    }

//** 2005 掉落活动=============================================================================

public class P_Act2005Data
    {
        public string buy_gold;
        public string buy_index;
        public int buy_num;
        public int do_number;
        public int free_count;
        public string items;           /*Y商店中各商品可购买的剩余数量，是用竖杠隔开的字串row1|row2...|row16，
                                    * 其中row是16个数字用这种字符串:a,b,c...,p，a表示编号为1的商品可购买的数量；b表示编号为2的商品可购买的数量........*/

        public long recover_ts;
        public int refresh_count;
        public int refresh_gold;
        public int ship;
    }

//** 2006 购买双倍材料=============================================================================

public class ActInfo_2006 : ActivityInfo
{
    private ActInfo_2006_Data _data2006;

    public int payGold { get; private set; }

    public int payRate { get; private set; }

    public override void InitUnique()
    {
        // The "data" entry of avalue is converted to a JSON string and re-parsed; payGold and
        // payRate are then copied out so they follow the latest refresh.
        _data2006 = JsonMapper.ToObject<ActInfo_2006_Data>(_data.avalue["data"].ToString());
        payGold = _data2006.pay_gold;
        payRate = _data2006.pay_rate;
    }

    public override bool IfRefreshOnPush(int opcode)
    {
        // Only pushes with opcode 2030 make this activity refresh; all others fall back to the
        // base answer of false.
        return opcode == 2030;
    }

}

public class ActInfo_2006_Data
{
    public int pay_gold;
    public int pay_rate;
}


//** 2008 媒体评测=============================================================================

public class P_getAct2008Reward_item
    {
        public int itemid;
        public int count;
    }

    public class Act2008_statuData //领取状态
    {
       public int open;
       public string get_reward;
       public int do_number;
    }

    public class Act2008_rewardData  //奖励配置
    {
       public int id;
       public int need_level;
       public string reward;
    }

//** 2017 变态船挑战=============================================================================
public class P_Act2017Data
    {
        public int first;
        public int second;
        public int refresh_ts;
    }

//** 2018 物资补给=============================================================================
public class P_Act2018Data
    {
        public Dictionary<string, P_Act2018Item> cfg_data;  //原始数据
    }

    public class P_Act2018ItemState
    {
        public string get_reward; //可领奖情况
        public List<int> canGetId; //生成的可领物品列表

        public  List<int>  Parse()
        {
            // Pieces that are not integers are dropped, e.g. "3,,5,x" yields [3, 5]; canGetId is
            // rebuilt from scratch on each call.
            List<string> a = get_reward.Split(',').ToList();
            canGetId = new List<int>();
            foreach (var b in a)
            {
                int m = 0;
                if (int.TryParse(b, out m))
                {
                    canGetId.Add(m);
                }
            }
            return canGetId;
        }
    }

//** 2019 随机派遣=============================================================================
public class ActInfo_2019 : ActivityInfo
{
    public List<P_Act2019Item> _data2019
    {
        get;
        private set;
    }

    public override void InitUnique()
    {
        // Rebuilt on every InitInfo from the "mission_info" entry, which IsAvaliable then scans.
        _data2019 = JsonMapper.ToObject<List<P_Act2019Item>>(_data.avalue["mission_info"].ToString());
    }

    public override bool IsAvaliable()
    {
        // True as soon as any mission is finished but not yet claimed, e.g. finished 1 with
        // get_reward 0.
        foreach (var info in _data2019)
        {
            if (info.finished == 1 && info.get_reward == 0)
                return true;
        }
        return false;
    }

    public void GetAct2019Reward(int id, Action callback)
    {
        // The mission id is sent as a one-element JSON array, and input is blocked until the
        // response arrives.
        Rpc.SendWithTouchBlocking<P_ActCommonReward>("getAct2019Reward", Json.ToJsonString(new object[] { id }),
            data =>
            {
                // The reward list is converted to an item string once, then used both to add the
                // items to the inventory and to show them.
                string s = GlobalUtils.ToItemStr3(data.get_items);
                Uinfo.Instance.AddItem(s, true, false);
                MessageManager.ShowRewards(s);

                // IsAvaliable here scans the mission list parsed at the last InitUnique; unlike
                // RemindMark, this broadcast does not check IsDuration.
                EventCenter.Instance.RemindActivity.Broadcast(_aid, IsAvaliable());
                EventCenter.Instance.UpdateActivityUI.Broadcast(_data.aid);

                if (callback != null)
                {
                    // The optional callback runs last, after inventory and UI events have been
                    // updated.
                    callback();
                }
            });
    }
}

public class P_Act2019Item
{
    public int tid;//任务id,对应avalue：{
                   //  ti:[
                   //  {id:任务id, finished:任务是否完成, do_number:任务已完成的次数, get_reward:任务奖励是否已领取,mission_desc:"任务描述", reward_item:"奖励字符串"} 
                   //   ]
                   //}
    public int finished;
    public int do_number;
    public int get_reward;
    public string mission_desc;
    public string reward_item;
}


//** 2029 天梯排行榜=============================================================================

public class P_Act2029DataList
    {
         /// <summary>
         /// Holds the player's own entry apart from the ranked list.
         /// </summary>
         public P_Act2029Item my_rank;
         public List<P_Act2029Item> rank_list;
    }
