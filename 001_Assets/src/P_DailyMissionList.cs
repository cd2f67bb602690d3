/*
 * Serializable daily mission list with the shared do_count; both daily mission responses convert
 * into this shape.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class P_DailyMissionList
{
	public int do_count;
	public List<P_DailyMission> daily_mission;
}
