/*
 * Mail reward payload; OnToObject pushes each non-empty ship and equip into Uinfo.Instance.Temp.
 * An array is skipped when it is null or when Uinfo.Instance is unset.
 */
using System;

[Serializable]
public class P_MailReward : IProtocolPostprocess
{
	public P_ShipInfo[] get_ships;
	public P_ShipEquip[] get_equips;
	public string get_items;
	
	public void OnToObject ()
	{
		if (get_ships != null && Uinfo.Instance != null)
        {
			for (int i = 0; i < get_ships.Length; i++) {
				P_ShipInfo ship = get_ships [i];
				// A ship_id of 0 marks an empty entry, which is not pushed.
				if (ship.IsEmpty ()) {
					continue;
				}
				Uinfo.Instance.Temp.PushShipInfo (ship);
			}
		}

		if (get_equips != null && Uinfo.Instance != null)
        {
			for (int i = 0; i < get_equips.Length; i++) {
				P_ShipEquip equip = get_equips[i];
				// A ue_id of 0 marks an empty equip, which is skipped.
				if (equip.IsEmpty ()) {
					continue;
				}
                Uinfo.Instance.Temp.PushEquipInfo(equip);
			}
		}
	}
}
