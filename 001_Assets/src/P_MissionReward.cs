/*
 * Mission reward payloads. P_MissionReward carries items, ships, equips and the updated mission
 * list, and its OnToObject pushes non-empty ships and equips into Uinfo.Instance.Temp.
 * P_MissionRewrdShip does the same for ships only.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class P_MissionReward : IProtocolPostprocess
{
	public List<P_Item3> get_items;
	public P_ShipInfo[] get_ships;
	public P_ShipEquip[] get_equips;
	public List<P_Mission> mission;
	public int unlock_value;
	public int min_reward_progress;
	
	public void OnToObject ()
	{
		// The whole array is skipped when it is null or when Uinfo.Instance is not set.
		if (get_ships != null && Uinfo.Instance != null) {
			for (int i = 0; i < get_ships.Length; i++) {
				P_ShipInfo ship = get_ships [i];
				// A ship_id of 0 marks an empty slot, which is not pushed.
				if (ship.IsEmpty ()) {
					continue;
				}
				Uinfo.Instance.Temp.PushShipInfo (ship);
			}	
		}
		
		if (get_equips != null && Uinfo.Instance != null) {
			for (int i = 0; i < get_equips.Length; i++) {
				P_ShipEquip equip = get_equips [i];
				// A ue_id of 0 marks an empty equip, which is skipped.
				if (equip.IsEmpty ()) {
					continue;
				}
				Uinfo.Instance.Temp.PushEquipInfo (equip);
			}	
		}
	}
}

[UnityEngine.SerializeField]
public class P_MissionRewrdShip : IProtocolPostprocess
{
	public P_ShipInfo[] get_ships;
	
	public void OnToObject ()
    {
		if (get_ships != null && Uinfo.Instance != null)
        {
			for (int i = 0; i < get_ships.Length; i++)
            {
				P_ShipInfo ship = get_ships [i];
				if (ship.IsEmpty ())
                {
					continue;
				}
				Uinfo.Instance.Temp.PushShipInfo (ship);
			}
		}
	}
}
