/*
 * Soldier counts by building position; AddSoldier changes the count first and then broadcasts
 * UpdateSoldierNum, so listeners read the new value.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class P_Soldier 
{
	public int building_pos;
	public int soldier_count;

    public void AddSoldier(int count)
    {
        soldier_count += count;
        EventCenter.Instance.UpdateSoldierNum.Broadcast();
    }
}
[Serializable]
public class P_AllSoldiers
{
	public List<P_Soldier> all_soldiers;
}
