/*
 * Serializable production state: promote_lv, barr_time_lv and the produce_team list.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class P_ProduceTeam
{
	public int promote_lv;
	public int barr_time_lv;
	public List<P_ProduceItem> produce_team;
}
