/*
 * P_GovInfo holds military and interior note lists plus protect_ts; OnToObject sends every note
 * through Translate, which replaces msg with the result of Lang.TranslateJsonString.
 * P_BuyUse_ConstructionTeam is a separate purchase result holding cost items, an end time and the
 * building queue.
 */
using System;
using System.Collections.Generic;

public class P_GovInfo : IProtocolPostprocess
{
	/// <summary>
	/// Both lists start out empty, so a fresh instance loops zero times in OnToObject.
	/// </summary>
	public List<P_GovInfo_Military> military_note = new List<P_GovInfo_Military>();
	public List<P_GovInfo_Interior> gov_note = new List<P_GovInfo_Interior>();
	
	public Int32 protect_ts;

	public void OnToObject ()
	{
		for (int i = 0; i < military_note.Count; i++) {
            military_note[i].Translate();
		}

		for (int i = 0; i < gov_note.Count; i++) {
            gov_note[i].Translate();
		}
	}
}

public class P_GovInfo_Military
{
	public Int64 ts;
	public string msg;
	public Int32 mid;
	public void Translate()
    {
        msg = Lang.TranslateJsonString(msg);
    }
}

public class P_GovInfo_Interior
{
	public Int64 ts;
	public string msg;
	public Int32 mid;
	public void Translate()
    {
        msg = Lang.TranslateJsonString(msg);
    }
}


public class P_BuyUse_ConstructionTeam
{
	public string cost_items;
	public int team_end_ts;
	public List<P_BuildingTeamInfo> building_team;
}
