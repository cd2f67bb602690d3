/*
 * Caches the server's soldier counts per barracks and derives totals and an hourly production
 * figure from them. Refresh replaces the cache and runs the caller's callback. Only then does it
 * pad missing barracks with zero-count entries and broadcast the soldier-count event, so the
 * callback sees the list before padding.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SoldierInfo : DataModel
{
	private P_AllSoldiers _info;
	public void Refresh(System.Action onFinish = null)
	{
		Rpc.Send<P_AllSoldiers>("getAllSoldiers", null, (data) =>
		{
			_info = data;
			if (onFinish != null)
				onFinish();
            Fill();
			EventCenter.Instance.UpdateSoldierNum.Broadcast();
		});
	}

    private void Fill()
    {
        // Three or more entries count as complete. Otherwise each of positions 21, 22 and 23 that
        // lacks an entry gets one with soldier_count 0, so later lookups for those positions find
        // a record.
        if (_info.all_soldiers.Count >= 3)
            return;
        int buildingPos = 21;
        for (int i = 0; i < 3; i++)
        {
            if (GetInfo(buildingPos) == null) //说明之前没添加过这个类型
                _info.all_soldiers.Add(new P_Soldier() {building_pos = buildingPos, soldier_count = 0});
            buildingPos++;
        }

    }

    /// <summary>
    /// Linear search that returns the first entry with that building_pos, or null if none matches.
    /// </summary>
    public P_Soldier GetInfo(int buildingPos)
    {
        P_Soldier ret = null;
        List<P_Soldier> all = _info.all_soldiers;
        for (int i = 0; i < all.Count; i++)
        {
            P_Soldier data = all[i];
            if (data.building_pos == buildingPos)
            {
                ret = data;
                break;
            }
        }
        return ret;
    }

    public  int GetAllSoldierNum()
    {
        int total = 0;
        for (int i = 0; i < 3; i++)
        {
            // Sums positions 21 to 23 and relies on Fill having created entries for all three.
            total += GetInfo(21 + i).soldier_count;
        }
        return total;
    }

    public long Get1hourCount()
    {
        int maxBarr = 0;
        BuildingInfo bInfo = Uinfo.Instance.Building;
        // Takes the highest level among the unlocked buildings 21 to 23. If none is unlocked, the
        // config row for level 0 is used.
        if (bInfo.IsBuildingUnlock(21) && bInfo.GetBuildingLv(21) > maxBarr) maxBarr = bInfo.GetBuildingLv(21);
        if (bInfo.IsBuildingUnlock(22) && bInfo.GetBuildingLv(22) > maxBarr) maxBarr = bInfo.GetBuildingLv(22);
        if (bInfo.IsBuildingUnlock(23) && bInfo.GetBuildingLv(23) > maxBarr) maxBarr = bInfo.GetBuildingLv(23);
        // barr_speed times the produce-speed buff times 60, rounded up; for example 2.5 × 1.2 × 60
        // = 180.
        int num = Mathf.CeilToInt(Cfg.RobotFactory.GetData(maxBarr).barr_speed * Uinfo.Instance.Buff.GetSoldierProduceSpeedBuff() * 60f);
        return num;
    }
}
