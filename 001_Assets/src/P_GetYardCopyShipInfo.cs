/*
 * Serializable copy-yard response; NeedRepair checks the hit points of the ships in copy_ship.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class P_GetYardCopyShipInfo
{
	public P_ShipYardCopyInfo copy_info;
	
	public Int32 do_free;
	public List<P_CopyShip> copy_ship;

	public bool NeedRepair ()
	{
		// A null or empty list also returns true; otherwise the first ship whose hp is below
		// hp_max returns true.
		if (copy_ship == null || copy_ship.Count == 0) {
			return true;
		}

		foreach (var ship in copy_ship)
        {
			if (ship.hp < ship.hp_max)
            {
				return true;
			}
		}
		
		return false;
	}
}
