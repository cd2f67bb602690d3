/*
 * Tracks rebel-dungeon progress: the cleared and next stage from the server, plus a state map
 * keyed by mid. Refresh fetches progress first, then requests states for stage 1 through six
 * stages past the next one, and fills stages the server did not return with default states.
 * GetRebelStatesInfo refreshes a given range into the same map, which only Refresh creates, so
 * Refresh must run first. Sweeping forwards the server result. Claiming a ship deducts gold and
 * adds items locally, and its response type queues the received ships in the temp cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
public class StageInfo : DataModel 
{
    public getUserRebelInfo_r RebelInfo { get; private set; }
    public Dictionary<int,P_Rebel_state> RebelStatesInfo { get; private set; }

    public void GetUserRebelInfo(Action<getUserRebelInfo_r> callback)
    {
        Rpc.SendWithTouchBlocking<getUserRebelInfo_r>("getUserRebelInfo", null, (data) =>
        {
            RebelInfo = data;
            // When no next stage is reported, the current one stands in, so Refresh still has an
            // end for its range.
            if(RebelInfo.next_rebel <= 0)
                RebelInfo.next_rebel = RebelInfo.cur_rebel;
            if (callback != null)
                callback(RebelInfo);
        });
    }


    public class P_sweepDungeon
    {
        public int tili_cost;
        public string prize;
        public List<P_ShipFightingInfo> ship_info;
    }
    public void GetRebelStatesInfo(List<cfg_rebel_dungeon> stage_infos, Action<List<P_Rebel_state>> callback)
    {
        // Builds a comma-separated list of mids; for example mids 5, 6 and 7 give "5,6,7". The
        // range ends come from the first and last entries.
        string mids = "";
        int endmid = stage_infos.Last().mid;
        int firstmid = stage_infos[0].mid;
        for (int i = 0; i < stage_infos.Count; i++)
        {
            if (i == 0)
            {
                mids = stage_infos[i].mid.ToString();
            }
            else
            {
                mids += "," + stage_infos[i].mid; 
            }
        }

        Rpc.Send<List<P_Rebel_state>>("getUserRebelStarInfo", Json.ToJsonString(mids), (data) => 
        {
            List<P_Rebel_state> ret = new List<P_Rebel_state>();
            foreach (var item in data)
            {
                if(RebelStatesInfo.ContainsKey(item.mid))
                    RebelStatesInfo[item.mid] = item;
                else
                    RebelStatesInfo.Add(item.mid,item);
                ret.Add(item);
            }

            // Returned states are taken to cover the first mids of the range in order. For
            // example, range 5 to 10 with 2 states returned gives defaults for 7 to 10.
            if (data.Count < endmid - firstmid + 1)
            {
                for (int i = firstmid + data.Count; i <= endmid; i++)
                {
                    var temp = new P_Rebel_state();
                    temp.SetDefault(i);
                    if(RebelStatesInfo.ContainsKey(i))
                        RebelStatesInfo[i] = temp;
                    else
                        RebelStatesInfo.Add(i, temp);
                        // Runs on every iteration, outside the if/else, so each defaulted mid is
                        // also passed to the callback.
                        ret.Add(temp);
                }
            }
            if (callback != null)
                callback(ret);
        });
    }


    public void Refresh(Action callback)
    {
        GetUserRebelInfo((getUserRebelInfo_r r) =>
        {
            int _endmid = r.next_rebel;

            // Example: next_rebel 3 with MaxMid 50 gives endmid 9 and mids "1,2,...,9". The cap
            // keeps the range within the configured stages.
            int endmid = _endmid + 6 >= Cfg.Rebel.MaxMid ? Cfg.Rebel.MaxMid : _endmid + 6;

            string mids = "";
            for (int i = 1; i <= endmid; i++)
            {
                if (i == 1)
                {
                    mids = i.ToString();
                }
                else
                {
                    mids += "," + i;
                }
            }
            if(RebelStatesInfo == null)
                RebelStatesInfo = new Dictionary<int, P_Rebel_state>();
            Rpc.Send<List<P_Rebel_state>>("getUserRebelStarInfo", Json.ToJsonString(mids), (data) => 
            {
                foreach (var item in data)
                {
                    if(RebelStatesInfo.ContainsKey(item.mid))
                        RebelStatesInfo[item.mid] = item;
                    else
                        RebelStatesInfo.Add(item.mid,item);
                }
                if (data.Count < endmid)
                {
                    // Unlike GetRebelStatesInfo, this keeps existing entries and gives defaults
                    // only to mids that are absent.
                    for (int i = data.Count + 1; i <= endmid; i++)
                    {
                        if (!RebelStatesInfo.ContainsKey(i))
                        {
                            var temp = new P_Rebel_state();
                            temp.SetDefault(i);
                            RebelStatesInfo.Add(i, temp);
                        }
                    }
                }
                callback();
            });
        });
    }

    public void SweepDugeon(int mid, int count, Action<P_sweepDungeon> callback)
    {
        Rpc.Send<P_sweepDungeon>("sweepDungeon", Json.ToJsonString(mid.ToString(), count), (data) => 
        {
            if (callback != null)
                callback(data);
        });
    }

    public void GetRebelShip(int mid, Action<P_GetRebelShip>  callback)
    {
        Rpc.SendWithTouchBlocking<P_GetRebelShip>("getRebelShip", Json.ToJsonString(mid), (data) =>
        {
            // The gold cost is deducted on the client after the server responds, then each granted
            // item is added.
            var gold = new ItemGold(data.cost_gold);
            gold.ReduceSelf();

            List<P_Item3> items = data.get_items;
            foreach (var item in items)
            {
                Uinfo.Instance.AddItem(item.itemid, item.count, true);
            }

            if (callback != null)
                callback(data);
        });
    }
}

public class P_GetRebelShip : IProtocolPostprocess
{
    public List<P_Item3> get_items;
    public P_ShipInfo[] get_ships;
    public int get_first_ship;
    public int get_second_ship;
    public int cost_gold;

    /// <summary>
    /// Runs after the response is converted. Non-empty ships are queued in the temp cache, where
    /// TempInfo.PopShipInfo later takes them out by ship id.
    /// </summary>
    public void OnToObject()
    {
        if (get_ships != null && Uinfo.Instance != null)
        {
            for (int i = 0; i < get_ships.Length; i++)
            {
                P_ShipInfo data = get_ships[i];
                //这里的tempinfo 是防止战斗结束之后能够正确的显示船的信息
                if (!data.IsEmpty()) Uinfo.Instance.Temp.PushShipInfo(data);
            }
        }
    }
}

public class getUserRebelInfo_r
{
    public int cur_rebel; //当前通关关卡
    public int next_rebel; //没通关的关卡
}
