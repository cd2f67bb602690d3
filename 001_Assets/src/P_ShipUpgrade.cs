/*
 * Serializable upgrade result holding the updated P_ShipInfo and gold.
 */
using System;


[Serializable]
public class P_ShipUpgrade
{
	public P_ShipInfo ship_info;
	public Int32 gold;
}
