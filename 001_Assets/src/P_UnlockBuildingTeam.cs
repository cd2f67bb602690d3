/*
 * Unlock result with gold and the updated building queue list.
 */
using System.Collections.Generic;

public class P_UnlockBuildingTeam
{
	public int gold;
	public List<P_BuildingTeamInfo> building_team;
}
