/*
 * Groups three lists of simplified world units: resources, all pirates and all stones.
 */
using System.Collections.Generic;

public class P_Res_all_info {
	public List<P_WorldUnitInfo_sim > ResList;
	public List<P_WorldUnitInfo_sim > AllPirateList;
	public List<P_WorldUnitInfo_sim > AllStoneList;
}
