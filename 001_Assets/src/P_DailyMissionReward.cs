/*
 * Two daily mission responses, one for a gold refresh and one for a reward claim; each
 * ToMissionList repackages do_count and daily_mission as a P_DailyMissionList.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class P_RefreshDailyMissionByGold
{
	public Int32 gold;
	public Int32 do_count;
	public List<P_DailyMission> daily_mission;
	
	public P_DailyMissionList ToMissionList() {
		P_DailyMissionList missionList = new P_DailyMissionList();
		missionList.do_count = do_count;
		// The list reference is shared, not copied, so an edit made through either object shows in
		// both.
		missionList.daily_mission = daily_mission;
		return missionList;
	}
}

[Serializable]
public class P_DailyMissionReward
{
	public Int32 do_count;
	public List<P_Item3> get_items;
	public List<P_DailyMission> daily_mission;

	public P_DailyMissionList ToMissionList() {
		P_DailyMissionList missionList = new P_DailyMissionList();
		missionList.do_count = do_count;
		missionList.daily_mission = daily_mission;
		return missionList;
	}
}
