/*
 * Election state with step, left_time and a ranked elec_list of P_ElectionRank rows, each holding
 * uid, name, power history, level and position.
 */
using System;
using System.Collections.Generic;

public class P_Election
{
	public Int32 step;
	public Int32 left_time;
	public List<P_ElectionRank> elec_list;
}

[Serializable]
public class P_ElectionRank
{
	public Int32 uid;
	public String uname;
	public Int32 uchief;
	public Int32 upower_history;
	public Int32 ulevel;
	public Int32 world_pos;
}
