/*
 * Speed-up result that pairs a gold amount with the updated list of building queue entries.
 */
using System.Collections.Generic;

public class P_ConstructingSpeedup
{

	public int gold;
	public List<P_BuildingTeamInfo> building_team;

}
