/*
 * Keeps the server's building list, looked up by building_pos. Refresh replaces Infos and sorts it
 * by auto_seq. CreateEmpty gives an empty list before server data arrives. GetBuildingInfo throws
 * for an unknown position, so the level getters and setters also throw, while IsBuildingUnlock and
 * IsBuildingActive return false instead. The two speed-up methods pass the returned team list to
 * BuildingTeam.OnRefresh and broadcast which building was sped up.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class BuildingInfo : DataModel
{
    public List<P_BuildingInfo> Infos
    {
        get;
        private set;
    }

    public P_BuildingInfo GetBuildingInfo(int buildingPos)
    {
        P_BuildingInfo pBuildingInfo = Infos.FirstOrDefault((P_BuildingInfo t) => buildingPos == t.building_pos);
        if (pBuildingInfo == null)
        {
            throw new Exception("Can't find buildingInfo, buildingPos = " + buildingPos);
        }
        return pBuildingInfo;
    }

    public int GetMainLv()
    {
        // The main building sits at position 10.
        return GetBuildingInfo(10).building_level;
    }

    public int GetBuildingLv(int buildingPos)
    {
        return GetBuildingInfo(buildingPos).building_level;
    }

    public void Refresh(Action onFinish)
    {
        Rpc.Send<List<P_BuildingInfo>>("getBuildingInfo", null, (List<P_BuildingInfo> data) =>
        {
            Infos = data;
            // Sorting by auto_seq makes the list order independent of the order the server sends.
            Infos.Sort((P_BuildingInfo left, P_BuildingInfo right) => left.auto_seq.CompareTo(right.auto_seq));
            if (onFinish != null)
            {
                onFinish();
            }
        });
    }

    public void SetBuildingLv(int buildingPos, int lv)
    {
        GetBuildingInfo(buildingPos).building_level = lv;
    }

    public void SetBuildingUnlock(int buildingPos)
    {
        GetBuildingInfo(buildingPos).is_unlock = 1;
    }

    public void OnFirstConstruction(int buildingPos)
    {
        GetBuildingInfo(buildingPos).building_level = 1;
    }

    public bool IsBuildingUnlock(int buildingPos)
    {
        P_BuildingInfo pBuildingInfo = Infos.FirstOrDefault((P_BuildingInfo t) => buildingPos == t.building_pos);
        if (pBuildingInfo == null)
        {
            return false;
        }
        return pBuildingInfo.is_unlock == 1;
    }

    public bool IsBuildingActive(int buildingPos)
    {
        P_BuildingInfo pBuildingInfo = Infos.FirstOrDefault((P_BuildingInfo t) => buildingPos == t.building_pos);
        if (pBuildingInfo == null)
        {
            return false;
        }
        // Active means unlocked with level above 0; a building that is unlocked but still at level
        // 0 is not active.
        return pBuildingInfo.is_unlock == 1 && pBuildingInfo.building_level > 0;
    }

    public void CreateEmpty()
    {
        Infos = new List<P_BuildingInfo>(128);
    }

    /// <summary>
    /// This sends the same request as BuildSpeedUpOtherFree; the two differ only in the event they
    /// broadcast.
    /// </summary>
    public void BuildSpeedUpTechFree(P_BuildingTeamInfo teaInfo, Action callback)
    {
        Rpc.SendWithTouchBlocking<List<P_BuildingTeamInfo>>("BuildingLvUpNowFree", Json.ToJsonString(teaInfo.team_id), (List<P_BuildingTeamInfo> data) =>
        {
            Uinfo.Instance.BuildingTeam.OnRefresh(data);
            EventCenter.Instance.BuildTechSpeedUp.Broadcast(teaInfo.building_pos);
            if (callback != null)
            {
                callback();
            }
        });
    }

    public void BuildSpeedUpOtherFree(P_BuildingTeamInfo btninfo, Action callback)
    {
        Rpc.SendWithTouchBlocking<List<P_BuildingTeamInfo>>("BuildingLvUpNowFree", Json.ToJsonString(btninfo.team_id), (List<P_BuildingTeamInfo> data) =>
        {
            Uinfo.Instance.BuildingTeam.OnRefresh(data);
            EventCenter.Instance.BuildOtherSpeedUp.Broadcast(btninfo.building_pos);
            if (callback != null)
            {
                callback();
            }
        });
    }
}
