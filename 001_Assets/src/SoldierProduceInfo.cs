/*
 * Soldier production queue for the building at BuildingPos, supplying the server function names
 * and robot factory config lookups. Harvest and Produce send their requests with touch blocking,
 * update the Uinfo soldier counts, and hand the response to the base OnHarvest or OnProduceStart.
 * IsFull compares the remaining soldier capacity with what one production run would add.
 */
using System;
using UnityEngine;

[Serializable]
public class SoldierProduceInfo : ProduceTeamInfo
{
    public SoldierProduceInfo(int buildingPos) : base(buildingPos)
    {
    }

    public override ProduceType Type
    {
        get
        {
            return ProduceType.Soldier;
        }
    }

    protected override int GetFreeAddedTeamNum()
    {
        var buildingLv = Uinfo.Instance.Building.GetBuildingLv(BuildingPos);
        return Cfg.RobotFactory.GetData(buildingLv).free_queue;
    }

    public override int GetIncreaseTeamPrice()
    {
        // Price of the next team: with 2 teams already added, this asks for the price of the
        // third.
        return Cfg.RobotFactory.GetIncreaseTeamPrice(AddedProduceListNum + 1);
    }
    public override int MaxIncreasedTeamNum
    {
        get { return Cfg.RobotFactory.GetMaxTeamIncreaseCount(); }
    }

    public override void Harvest(int produceId, Action<P_Item[]> callback)
    {
        var sendData = Json.ToJsonString(produceId, BuildingPos);
        Rpc.SendWithTouchBlocking<P_Harvest>("gainSoldiers", sendData, data =>
        {
            // Only the first parsed item's count is added to this building's stored soldiers, so
            // the response must hold at least one item.
            var items = GlobalUtils.ParseItem(data.get_items);
            var count = items[0].count;
            Uinfo.Instance.Soldier.GetInfo(BuildingPos).AddSoldier(count);
            OnHarvest(produceId, items, callback);
        });
    }

    public override void HarvestWithAction(int id, Action callback)
    {
        var sendData = Json.ToJsonString(id, BuildingPos);
        Rpc.SendWithTouchBlocking<P_Harvest>("gainSoldiers", sendData, data =>
        {
            var items = GlobalUtils.ParseItem(data.get_items);
            var count = items[0].count;
            Uinfo.Instance.Soldier.GetInfo(BuildingPos).AddSoldier(count);
            OnHarvest(id, items, callback);
        });
    }

    public void Produce(int time, Action callback)
    {
        var sendData = Json.ToJsonString(time, BuildingPos);
        Rpc.SendWithTouchBlocking<P_ProduceResult>("produceSoldier", sendData, data =>
        {
            OnProduceStart(data, callback);
        });
    }

    protected override string GetSpeedupFunctionName()
    {
        return "soldierProFinishNow";
    }

    protected override string GetIncreaseTeamFunctionName()
    {
        return "promoteBarrByGold";
    }

    protected override string GetRefreshFunctionName()
    {
        return "getSoldierFactoryInfo";
    }

    public int GetNonBusyTeamNum()
    {
        return base.GetNonBusyTeamNum();
    }

    public bool IsFull()
    {
        // An inactive building counts as full.
        if (!Uinfo.Instance.Building.IsBuildingActive(BuildingPos))
        {
            return true;
        }

        var info = Uinfo.Instance.Produce.GetProduceTeam(BuildingPos);
        var lv = Uinfo.Instance.Building.GetBuildingLv(BuildingPos);
        var maxSoldier = Cfg.RobotFactory.GetRobotCap(lv);
        // Capacity is the level cap plus a bonus for the added team count. The current count
        // includes soldiers still queued in every team.
        maxSoldier += Cfg.RobotFactory.GetRobotCapByTeamNum(info.AddedProduceListNum);

        var curSoldierCount = Uinfo.Instance.Soldier.GetInfo(BuildingPos).soldier_count;
        for (var i = 0; i < info.Infos.Count; i++)
        {
            var info2 = info.Infos[i];
            curSoldierCount += info2.count;
        }
        var remainSoldier = maxSoldier - curSoldierCount;

        //是否足够产一分钟
        var buildingLv = Uinfo.Instance.Building.GetBuildingLv(BuildingPos);
        // Example: barr_speed 2.4 with a buff of 1.0 rounds to 2 per second. A max time of 150
        // seconds gives 2 whole minutes by integer division, so the need is 4, and a remaining
        // capacity of 3 reports full.
        var totalSecond = Cfg.RobotFactoryUpgrade.GetMaxProduceTime(barr_time_lv);
        var cfg = Cfg.RobotFactory.GetData(buildingLv);
        var soldierCountPerSecond = (int)Math.Round(cfg.barr_speed * Uinfo.Instance.Buff.GetSoldierProduceSpeedBuff());
        var minnute = totalSecond/60;
        var needSoldierCount = soldierCountPerSecond * minnute;
        return remainSoldier < needSoldierCount;
    }
}
