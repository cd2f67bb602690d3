/*
 * Serializable equipment record plus the P_ShipEquipUpgrade result. id looks up config data by
 * e_id and model on every read, and IsEmpty treats a ue_id of 0 as no equip.
 */
using System;
using UnityEngine;


[Serializable]
public class P_ShipEquip
{
	public EquipType e_id;
	public Int32 model;
	public Int32 star;
	public Int32 ue_id;
	public Int32 uship_id;
	public Int32 uship_slot;
	
    public int id
    {
        get{ return Cfg.Equip.GetEquipData(e_id, model).id; }
    }

	public bool IsEmpty ()
	{
		return ue_id == 0;
	}
}

public class P_ShipEquipUpgrade
{
	public P_ShipInfo ship_detail;
	public String need_items;
}
