/*
 * Keeps the client-side copy of one building's production queues in step with the server through
 * RPCs. ProduceTeamInfo owns the Infos list of queue entries, which stays null until the first
 * Refresh reply passes through OnRefresh; Inited reports whether that has happened. Each RPC reply
 * adjusts local gold, items and queue entries, then broadcasts EventCenter events tagged with the
 * subclass's Type. UpdatePerSecond counts busy entries down and asks for a Refresh when one passes
 * its end. Subclasses supply the RPC names and the harvest calls, and MatProduceInfo adds material
 * production guarded by bag checks.
 */
using System;
using System.Collections.Generic;

[Serializable]
public abstract class ProduceTeamInfo
{
    /// <summary>
    /// Returned by MaxIncreasedTeamNum; subclasses can override that property, as MatProduceInfo
    /// does with 5.
    /// </summary>
    private const int _maxIncreasedTeamNum = 10;
    private const int _maxWorkShopIncreasedTeamNum = 3;
    /// <summary>
    /// Count of bought queues. It is set from promote_lv on each Refresh and raised by one after
    /// IncreaseTeam. It feeds GetTotalTeamNum and both price methods.
    /// </summary>
    public int AddedProduceListNum;
    /// <summary>
    /// Copied from the Refresh reply; nothing in this file reads it.
    /// </summary>
    public int barr_time_lv;
    /// <summary>
    /// Null until the first OnRefresh. Most members below index it without a null check, so they
    /// need Inited to be true; UpdatePerSecond checks for null itself.
    /// </summary>
    public List<P_ProduceItem> Infos { get; private set; }
    public int BuildingPos { get; private set; }

    public virtual int MaxIncreasedTeamNum
    {
        get { return _maxIncreasedTeamNum; }
    }

    public virtual int MaxWorkShopIncreasedTeamNum
    {
        get { return 3; }
    }

    /// <summary>
    /// Sends the subclass's refresh RPC with BuildingPos. It copies the level fields from the
    /// reply, clears __isFinishing__ on every returned entry, and merges the list through OnRefresh
    /// before running the callback.
    /// </summary>
    public virtual void Refresh(Action callback)
    {

        string rpcString=GetRefreshFunctionName ();
        Rpc.SendWithTouchBlocking<P_ProduceTeam> (rpcString,Json.ToJsonString(BuildingPos),delegate (P_ProduceTeam data) {
            AddedProduceListNum = data.promote_lv;
            barr_time_lv = data.barr_time_lv;
            List<P_ProduceItem> infos = data.produce_team;
            for (int i = 0; i < infos.Count; i++)
            {
                P_ProduceItem item = infos[i];
                // Clearing the flag lets UpdateTime flag an entry again if it is still past its
                // end after this reply.
                item.__isFinishing__ = false;
            }
            OnRefresh (infos);
            if (callback != null)
            {
                callback ();
            }
        });
    }

    /// <summary>
    /// Counts every entry whatever its state, so waiting and finished entries are included.
    /// </summary>
    public int GetBusyTeamNum()
    {
        return Infos.Count;
    }


    public bool HasFinishedTeam()
    {
        for (int i = 0; i < Infos.Count; i++)
        {
            if (Infos[i].used == ProduceState.Finish)
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// Unlike HasFinishedTeam, an entry with non-empty out_put_rewards also counts here. The first
    /// match in list order is returned, or null.
    /// </summary>
    public P_ProduceItem GetFinishedTeam()
    {
        for (int i = 0; i < Infos.Count; i++)
        {
            if (Infos[i].used == ProduceState.Finish || (!string.IsNullOrEmpty(Infos[i].out_put_rewards)))
            {
                return Infos[i];
            }
        }

        return null;
    }


    public P_ProduceItem GetOtherSpeedUpTeam()
    {
        for (int i = 0; i < Infos.Count; i++)
        {
            var item = Infos[i];
            // Only busy entries with other_free of at least 300 qualify. The first one in list
            // order is returned.
            if (item.used == ProduceState.Busy && item.other_free >= 300)
            {
                return item;
            }
        }

        return null;
    }

    protected ProduceTeamInfo(int buildingPos)
    {
        BuildingPos = buildingPos;
    }

    protected abstract string GetSpeedupFunctionName();
    protected abstract string GetIncreaseTeamFunctionName();
    protected abstract string GetRefreshFunctionName();

    public bool Inited
    {
        get { return Infos != null; }
    }

    /// <summary>
    /// On reply the local count goes up by one instead of being re-read, data.gold is subtracted,
    /// and any get_items are added to the player.
    /// </summary>
    public void IncreaseTeam(Action callback = null)
    {
        string rpcString = GetIncreaseTeamFunctionName();
        Rpc.SendWithTouchBlocking<P_IncreaseProduceTeam>(rpcString, Json.ToJsonString(BuildingPos),
            delegate (P_IncreaseProduceTeam data)
            {
                AddedProduceListNum++;
                Uinfo.Instance.Player.AddGold(-data.gold);
                if (!string.IsNullOrEmpty(data.get_items))
                {
                    Uinfo.Instance.AddItem(data.get_items, true, false);
                }

                if (callback != null)
                {
                    callback();
                }
            });
    }

    /// <summary>
    /// FindListItem(id) must find the entry, or the assignments below fail. If the reply's new_id
    /// matches another entry, that entry is set busy, and UpdateTime(0) broadcasts time updates
    /// without counting anything down.
    /// </summary>
    public void Speedup(int id, Action callback = null)
    {
        string rpc = GetSpeedupFunctionName();
        Rpc.SendWithTouchBlocking<P_ProduceSpeedup>(rpc, Json.ToJsonString(id),
            delegate (P_ProduceSpeedup data)
            {
                P_ProduceItem item = FindListItem(id);
                item.used = ProduceState.Finish;
                item.left_time = 0;
                Uinfo.Instance.Player.AddGold(-data.gold);
                EventCenter.Instance.ProduceFinish.Broadcast(Type, item);
                MessageManager.Show(Lang.Get("加速成功"));

                item = FindListItem(data.new_id);
                if (item != null)
                {
                    item.used = ProduceState.Busy;
                    UpdateTime(0);
                }

                if (callback != null)
                {
                    callback();
                }
            });
    }

    /// <summary>
    /// A team id of -1 shows an alert and sends nothing. has selects type 1 and removes one of the
    /// item locally, or type 2 otherwise. The reply's soldier_team replaces the list through
    /// OnRefresh. The callback receives the speedUpTime passed in, not a value from the reply.
    /// </summary>
    public void SpeedUpByProp(P_ProduceItem info, int itemId, bool has, int speedUpTime,Action< int> callback=null)
    {
        int teamId = info.id;
        if (teamId == -1)
        {
            Alert.Ok(Lang.Get("未在征兵队列中"));
            return;
        }

        int type = has ? 1 : 2;

        Rpc.SendWithTouchBlocking<P_ProduceSpeedupByProp>("useAccTimeItem",
            Json.ToJsonString(itemId, type, 1, teamId), delegate (P_ProduceSpeedupByProp data)
            {
                Uinfo.Instance.Player.AddGold(-data.gold);
                if (has)
                {
                    Uinfo.Instance.AddItem (itemId, -1);
                }

                List<P_ProduceItem> infos = data.soldier_team;
                for (int i = 0; i < infos.Count; i++)
                {
                    P_ProduceItem item = infos[i];
                    item.__isFinishing__ = false;
                }
                OnRefresh(data.soldier_team);
                if (callback != null)
                {
                    callback (speedUpTime);
                }
            });
    }

    /// <summary>
    /// Appends the new entry, subtracts each needed item and broadcasts the start. OnPreProduce
    /// below subtracts the items but adds no entry to Infos.
    /// </summary>
    protected void OnProduceStart(P_ProduceResult result, Action callback)
    {
        Infos.Add(result.pro_info);
        foreach (P_Item item in GlobalUtils.ParseItem(result.need_items))
        {
            Uinfo.Instance.AddItem(item.id, -item.count);
        }

        EventCenter.Instance.ProduceStart.Broadcast(Type, result.pro_info);
        if (callback!=null)
        {
            callback();
        }
    }

    protected void OnPreProduce(P_ProduceResult result, Action callback)
    {


        foreach (P_Item item in GlobalUtils.ParseItem(result.need_items))
        {
            Uinfo.Instance.AddItem(item.id, -item.count);
        }

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Linear search returning the first entry with this id, or null.
    /// </summary>
    protected P_ProduceItem FindListItem(int id)
    {
        P_ProduceItem item = null;
        for (int i = 0; i < Infos.Count; i++)
        {
            P_ProduceItem info = Infos[i];
            if (info.id == id)
            {
                item = info;
                break;
            }
        }

        return item;
    }


    /// <summary>
    /// Total minus all entries, busy or not; for example, a total of 3 with 2 entries gives 1.
    /// </summary>
    public int GetFreeTeamNum()
    {
        return GetTotalTeamNum() - Infos.Count;
    }

    /// <summary>
    /// Bought queues plus the free ones from the building; for example, 2 bought and a building
    /// level of 3 give 5.
    /// </summary>
    public int GetTotalTeamNum()
    {
        int AddPorduceListNum = AddedProduceListNum + GetFreeAddedTeamNum();
        return AddPorduceListNum;
    }

    /// <summary>
    /// The base version reads building 28's unlock state and level. MatProduceInfo overrides it to
    /// use its own BuildingPos.
    /// </summary>
    protected virtual int GetFreeAddedTeamNum()
    {
        bool ret = Uinfo.Instance.Building.IsBuildingUnlock(28);

        if (ret == false)
            return 0;

        return Uinfo.Instance.Building.GetBuildingLv(28);
    }

    /// <summary>
    /// Waiting and finished entries do not count as occupied. For example, a total of 4 with Busy,
    /// Wait and Finish entries leaves busyNum at 1 and returns 3.
    /// </summary>
    public int GetNonBusyTeamNum()
    {
        var totalTeamNum = AddedProduceListNum + GetFreeAddedTeamNum();
        int busyNum = Infos.Count;
        for (int i = 0; i < Infos.Count; i++)
        {
            if (Infos[i].used == ProduceState.Wait || Infos[i].used== ProduceState.Finish)
            {
                busyNum--;
            }
        }

        return totalTeamNum - busyNum;
    }

    public int GetFinishedTeamNum()
    {
        int num = 0;
        for (int i = 0; i < Infos.Count; i++)
        {
            if (Infos[i].used == ProduceState.Finish)
            {
                num++;
            }
        }

        return num;
    }

    /// <summary>
    /// Called with the seconds elapsed. A Refresh is requested only on a tick where UpdateTime
    /// newly flags an entry.
    /// </summary>
    public void UpdatePerSecond(int dt)
    {
        if (Infos == null)
        {
            return;
        }
        bool needRefresh = UpdateTime(dt);
        if (needRefresh)
        {
            CheckFinish();
        }
    }

    private void CheckFinish()
    {
        Refresh(null);
    }

    public abstract void Harvest(int id, Action<P_Item[]> callback = null);

    public abstract void HarvestWithAction(int id, Action callback);

    /// <summary>
    /// A non-zero teamId removes that one entry and broadcasts it. A teamId of 0 removes every
    /// finished or rewarded entry, then broadcasts a synthetic item with pid 5000 if any removed
    /// entry had pid 5000, else 0, together with BuildingPos.
    /// </summary>
    protected void OnHarvest(int teamId, P_Item[] data, Action<P_Item[]> callback)
    {
        if (teamId != 0)
        {
            P_ProduceItem item = FindListItem(teamId);
            Infos.Remove(item);
            EventCenter.Instance.Harvest.Broadcast(Type, item);
        }
        else
        {
            bool hasPower = false;
            // Walking backwards keeps removals from shifting entries that are not yet visited.
            for (int i = Infos.Count - 1; i >= 0; i--)
            {
                P_ProduceItem item = Infos[i];
                if (Infos[i].used == ProduceState.Finish || (!string.IsNullOrEmpty(Infos[i].out_put_rewards)))
                {
                    if (!hasPower)
                    {
                        if (item.pid == 5000)
                        {
                            hasPower = true;
                        }
                    }

                    Infos.Remove(item);
                }
            }

            EventCenter.Instance.Harvest.Broadcast(Type, new P_ProduceItem
            {
                pid = hasPower ? 5000 : 0,
                building_pos = BuildingPos
            });
        }

        if (callback != null)
        {
            callback(data);
        }
    }

    /// <summary>
    /// Same steps as the overload above, but with a parameterless callback, for HarvestWithAction.
    /// </summary>
    protected void OnHarvest(int teamId, P_Item[] data, Action callback)
    {
        if (teamId != 0)
        {
            P_ProduceItem item = FindListItem(teamId);
            Infos.Remove(item);
            EventCenter.Instance.Harvest.Broadcast(Type, item);
        }
        else
        {
            bool hasPower = false;
            for (int i = Infos.Count - 1; i >= 0; i--)
            {
                P_ProduceItem item = Infos[i];
                if (Infos[i].used == ProduceState.Finish || (!string.IsNullOrEmpty(Infos[i].out_put_rewards)))
                {
                    if (!hasPower)
                    {
                        if (item.pid == 5000)
                        {
                            hasPower = true;
                        }
                    }

                    Infos.Remove(item);
                }
            }

            EventCenter.Instance.Harvest.Broadcast(Type, new P_ProduceItem
            {
                pid = hasPower ? 5000 : 0,
                building_pos = BuildingPos
            });
        }

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Broadcasts a time update for each non-null entry whose left_time is zero or more, without
    /// changing any times.
    /// </summary>
    private void UpdateEvent()
    {
        List<P_ProduceItem> infos = Infos;
        for (int i = 0; i < infos.Count; i++)
        {
            P_ProduceItem item = infos[i];
            if (item != null && item.left_time >= 0)
            {
                EventCenter.Instance.ProduceTimeUpdate.Broadcast(Type, item);
            }
        }
    }

    /// <summary>
    /// Only busy entries count down. An entry is flagged once left_time reaches -1 or below, and
    /// __isFinishing__ stops it from flagging again until Refresh clears it. For example, left_time
    /// 1 with dt 1 gives 0 and no flag; the next tick gives -1 and returns true.
    /// </summary>
    protected bool UpdateTime(int dt)
    {
        bool hasFinshState = false;
        List<P_ProduceItem> infos = Infos;
        for (int i = 0; i < infos.Count; i++)
        {
            P_ProduceItem item = infos[i];
            if (item.used == ProduceState.Busy)
            {
                item.left_time -= dt;
                if (item.left_time <= -1 && !item.__isFinishing__)
                {
                    item.__isFinishing__ = true;
                    hasFinshState = true;
                }

                EventCenter.Instance.ProduceTimeUpdate.Broadcast(Type, item);
            }
        }

        return hasFinshState;
    }

    public void ExtraUpdateTime()
    {
        UpdateTime(0);
    }

    /// <summary>
    /// The teamId must match an entry, since FindListItem's result is dereferenced.
    /// </summary>
    public int GetLeftTime(int teamId)
    {
        return FindListItem(teamId).left_time;
    }

    /// <summary>
    /// For example, 0 bought queues give 200 and 2 give 600.
    /// </summary>
    public virtual int GetIncreaseTeamPrice()
    {
        return (AddedProduceListNum + 1) * 200;
    }

    /// <summary>
    /// The price is 500, 2000 or 10000 for 0, 1 or 2 bought queues, and 0 for any other count.
    /// </summary>
    public virtual int GetWorkShopIncreaseTeamPrice()
    {
        if (AddedProduceListNum == 0)
        {
            return 500;
        }
        else if (AddedProduceListNum == 1)
        {
            return 2000;
        }
        else if (AddedProduceListNum == 2)
        {
            return 10000;
        }

        return 0;
    }

    /// <summary>
    /// The first call only stores the list. Later calls replace Infos, then pair old and new
    /// entries by id to fire finish and Wait-to-Busy start events. Entries found in only one list
    /// fire nothing.
    /// </summary>
    public void OnRefresh(List<P_ProduceItem> newTeamInfo)
    {
        if (Infos == null)
        {
            Infos = newTeamInfo;
            return;
        }

        List<P_ProduceItem> oldInfos = Infos;
        Infos = newTeamInfo;
        for (int i = 0; i < oldInfos.Count; i++)
        {
            P_ProduceItem oldInfo = oldInfos[i];
            for (int j = 0; j < newTeamInfo.Count; j++)
            {
                P_ProduceItem newInfo = newTeamInfo[j];
                if (oldInfo.id == newInfo.id)
                {
                    if (!string.IsNullOrEmpty(newInfo.out_put_rewards))
                    {
                        // The first comma-separated record is split on '|', and its first two
                        // fields become pid and count; for example, "7|3,9|1" gives pid 7 and
                        // count 3. The rebuilt item is used only for the events, and the list
                        // keeps the server's entry.
                        string[] rpsa = newInfo.out_put_rewards.Split(new char[] {','})[0].Split(new char[] {'|'});
                        int pid = int.Parse(rpsa[0]);
                        int count = int.Parse(rpsa[1]);
                        newInfo = new P_ProduceItem()
                        {
                            id = newInfo.id,
                            used = ProduceState.Finish,
                            building_pos = 28,
                            pid = pid,
                            count = count
                        };
                    }

                    if (oldInfo.used != ProduceState.Finish && newInfo.used == ProduceState.Finish)
                    {
                        EventCenter.Instance.ProduceFinish.Broadcast(Type, newInfo);
                    }

                    if (oldInfo.used == ProduceState.Wait && newInfo.used == ProduceState.Busy)
                    {
                        EventCenter.Instance.ProduceStart.Broadcast(Type, newInfo);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tags every EventCenter broadcast from this queue.
    /// </summary>
    public abstract ProduceType Type { get; }
}
/// <summary>
/// Material production queue. It uses the workshop RPC names, its own building level for free
/// queues, and bag checks on drawings and materials before producing.
/// </summary>
[Serializable]
public class MatProduceInfo : ProduceTeamInfo
{
    public MatProduceInfo(int buildingPos)
        : base(buildingPos)
    {
    }

    public override int MaxIncreasedTeamNum
    {
        get { return 5; }
    }

    public override int GetIncreaseTeamPrice()
    {
        return 200 * (AddedProduceListNum + 1);
    }

    public override ProduceType Type
    {
        get { return ProduceType.Mat; }
    }

    /// <summary>
    /// Each parsed item is added to the bag before OnHarvest removes entries and broadcasts.
    /// </summary>
    public override void Harvest(int id, Action<P_Item[]> callback)
    {
        Rpc.SendWithTouchBlocking<P_Harvest>("gainMaterial", Json.ToJsonString(id),
            delegate (P_Harvest data)
            {
                var arr = GlobalUtils.ParseItem(data.get_items);
                for (int i = 0; i < arr.Length; i++)
                {
                    P_Item item = arr[i];
                    Uinfo.Instance.AddItem(item.id, item.count);
                }

                OnHarvest(id, arr, callback);
            });
    }

    public override void HarvestWithAction(int id, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_Harvest>("gainMaterial", Json.ToJsonString(id),
            delegate (P_Harvest data)
            {
                var arr = GlobalUtils.ParseItem(data.get_items);
                for (int i = 0; i < arr.Length; i++)
                {
                    P_Item item = arr[i];
                    Uinfo.Instance.AddItem(item.id, item.count);
                }

                OnHarvest(id, arr, callback);
            });
    }

    protected override string GetSpeedupFunctionName()
    {
        return "materialProFinishNow";
    }

    protected override string GetIncreaseTeamFunctionName()
    {
        return "promoteWorkShopTeamByGold";
    }

    protected override string GetRefreshFunctionName()
    {
        return "getWorkShopInfo";
    }

    /// <summary>
    /// The reply goes through OnProduceStart, which adds the entry. PreProduce below also sends
    /// teamId, and its reply goes through OnPreProduce, which adds no entry.
    /// </summary>
    public void Produce(int graphId, int qua, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_ProduceResult>("produceMaterial", Json.ToJsonString(graphId, qua),
            delegate (P_ProduceResult data)
            {
                OnProduceStart(data, callback);
            });
    }

    public void PreProduce(int graphId, int qua, int teamId, Action callback)
    {
        Rpc.SendWithTouchBlocking<P_ProduceResult>("prepareToProduce",
            Json.ToJsonString(graphId, qua, teamId), delegate (P_ProduceResult data)
            {
                OnPreProduce(data, callback);
            });
    }

    protected override int GetFreeAddedTeamNum()
    {
        bool ret = Uinfo.Instance.Building.IsBuildingUnlock(BuildingPos);

        if (ret == false)
            return 0;

        return Uinfo.Instance.Building.GetBuildingLv(BuildingPos);
    }

    /// <summary>
    /// This hides the base method rather than overriding it, so calls made through a
    /// ProduceTeamInfo reference reach the base version. It returns 0 when any cost of Mat config 3
    /// exceeds the bag count.
    /// </summary>
    public int GetNonBusyTeamNum()
    {
        int n = 3;
        var cost = GlobalUtils.ParseItem(Cfg.Mat.GetData(n).product_need);
        var cnt = cost.Length;

        for (int i = 0; i < cnt; i++)
        {
            var need = cost[i];
            var cntInBag = Uinfo.Instance.Bag.GetItemCount(need.id);
            if (cntInBag < need.count)
                return 0;
        }

        return base.GetNonBusyTeamNum();
    }

    /// <summary>
    /// A null drawing offers to open the quick-get dialog for the first drawing of teamType's
    /// quality. Otherwise the first two cost entries are checked against the bag, so the config
    /// needs at least two. teamType is sent as the quality.
    /// </summary>
    public void AddProduceTeam(P_ItemInBag graph, int teamType, Action callback)
    {
        if (graph == null)
        {
            var qua = Cfg.Mat.GetGraphQua(teamType);
            var drawId = GetDrawByQua(qua);
            var alert = Alert.YesNo(Lang.Get("图纸不足，是否前往获取"));
            alert.SetYesCallback(delegate ()
            {
                DialogManager.Show<_D_QuickGetProp>().OnShowDrawing(drawId,1);
                alert.Close();
            });
            alert.SetNoCallback(delegate ()
            {
                alert.Close();

            });
            return;
        }

        P_Item[] cost = GlobalUtils.ParseItem(Cfg.Mat.GetData(teamType).product_need);
        if (cost[0].count > Uinfo.Instance.Bag.GetItemCount(cost[0].id))
        {
            DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Crystal);
            return;
        }
        else if (cost[1].count > Uinfo.Instance.Bag.GetItemCount(cost[1].id))
        {
            DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Metal);
            return;
        }

        Produce(graph.itemid, teamType, delegate ()
        {
            Game.Instance.AudioManager.PlaySound (AudioType.AS_UI , 12,1f);
            MessageManager.Show(Lang.Get("开始生产"));
            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// Same checks as AddProduceTeam, but the request books production for teamid through
    /// PreProduce.
    /// </summary>
    public void AddPreProduceTeam(P_ItemInBag graph, int teamType,int teamid, Action callback)
    {
        if (graph == null)
        {
            var qua = Cfg.Mat.GetGraphQua(teamType);
            var drawId = GetDrawByQua(qua);
            var alert = Alert.YesNo(Lang.Get("图纸不足，是否前往获取"));
            alert.SetYesCallback(delegate ()
            {
                DialogManager.Show<_D_QuickGetProp>().OnShowDrawing(drawId, 1);
                alert.Close();
            });
            alert.SetNoCallback(delegate ()
            {
                alert.Close();

            });
            return;
        }

        P_Item[] cost = GlobalUtils.ParseItem(Cfg.Mat.GetData(teamType).product_need);
        // As in AddProduceTeam, the first cost entry leads to the crystal prompt and the second to
        // metal.
        if (cost[0].count > Uinfo.Instance.Bag.GetItemCount(cost[0].id))
        {
            DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Crystal);
            return;
        }
        else if (cost[1].count > Uinfo.Instance.Bag.GetItemCount(cost[1].id))
        {
            DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Metal);
            return;
        }

        PreProduce(graph.itemid, teamType,teamid, delegate ()
        {
            Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 12, 1f);
            MessageManager.Show(Lang.Get("已预订生产"));
            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// Sums bag counts over every drawing of this quality into a long.
    /// </summary>
    public long GetGraphQuaCount(int qua)
    {
        List<int> qualifieds = Cfg.Item.GetDrawingByQua(qua);
        long count = 0;
        foreach (var item in qualifieds)
        {
            count += Uinfo.Instance.Bag.GetItemCount(item);
        }

        return count;
    }

    /// <summary>
    /// Returns the first drawing id of the quality, or -1 when there is none.
    /// </summary>
    public int GetDrawByQua(int qua)
    {
        List<int> qualifieds = Cfg.Item.GetDrawingByQua(qua);
        if (qualifieds.Count < 1)
            return -1;


        return qualifieds[0];

    }
}
