/*
 * Tech research queue for the building at BuildingPos. Harvest turns a finished team into a P_Tech
 * record in Uinfo, creating it or updating the existing one, then lets the base OnHarvest run and
 * broadcasts TechUpdate. The state queries look only at the first entry of Infos.
 */
using System;
using UnityEngine;

[Serializable]
public class TechProduceInfo : ProduceTeamInfo
{
    public TechProduceInfo(int buildingPos) : base(buildingPos)
    {
    }

    public override ProduceType Type
    {
        get
        {
            return ProduceType.Tech;
        }
    }

    #region 非通用接口
    public override void Harvest(int teamId, Action<P_Item[]> callback)
    {
        var data = Json.ToJsonString(teamId);
        Rpc.SendWithTouchBlocking<P_HarvestTech>("gainTech", data, (b) =>
        {
            // The tech id is read from the team entry before OnHarvest is called.
            var tid = FindListItem(teamId).pid;
            P_Tech t = Uinfo.Instance.Tech.Find(tid);
            if (t == null)
            {
                Uinfo.Instance.Tech.AddTech(new P_Tech()
                {
                    finished = b.finished,
                    tid = tid,
                    tstep = b.tstep,
                    ts = b.ts
                });
            }
            else
            {
                t.finished = b.finished;
                t.tstep = b.tstep;
                t.ts = b.ts;
            }
            OnHarvest(teamId, null, callback);
            EventCenter.Instance.TechUpdate.Broadcast();
        });
    }

    public override void HarvestWithAction(int id, Action callback)
    {
        // Tech teams have no harvest-with-action path, and the callback is not called.
        return;
    }

    #endregion

    protected override string GetSpeedupFunctionName()
    {
        return "techProFinishNow";
    }

    protected override string GetIncreaseTeamFunctionName()
    {
        // Null: no increase-team function name is supplied for tech.
        return null;
    }

    protected override string GetRefreshFunctionName()
    {
        return "getTechFactoryInfo";
    }

    public void Produce(int tid, Action callback)
    {
        var data = Json.ToJsonString(tid);
        Rpc.SendWithTouchBlocking<P_ProduceResult>("produceTech", data, (d) =>
        {
            OnProduceStart(d, callback);
        });
    }

    public bool IsNotFree()
    {
        // All four state queries return false when Infos is empty.
        return Infos.Count > 0 && Infos[0].used != ProduceState.Free;
    }

    public bool IsNotFree(int tid)
    {
        // Same as IsNotFree, but the first entry must also hold this tech id.
        return Infos.Count > 0 && Infos[0].used != ProduceState.Free && Infos[0].pid == tid;
    }

    public bool IsResearching()
    {
        return Infos.Count > 0 && Infos[0].used == ProduceState.Busy;
    }

    public bool IsResearched()
    {
        return Infos.Count > 0 && Infos[0].used == ProduceState.Finish;
    }

    protected override int GetFreeAddedTeamNum()
    {
        // One free team once the building is unlocked, none before.
        var isOpen = Uinfo.Instance.Building.IsBuildingUnlock(BuildingPos);
        if (!isOpen)
        {
            return 0;
        }
        return 1;
    }
}
