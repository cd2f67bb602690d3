/*
 * Prop speed-up result with gold and the updated soldier_team production list.
 */
using System.Collections.Generic;

public class P_ProduceSpeedupByProp
{
	
	public int gold;
	public List<P_ProduceItem> soldier_team;
	
}
