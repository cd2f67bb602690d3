/*
 * Serializable ship snapshot with hit points, level, fight, star and quality values;
 * P_GetYardCopyShipInfo compares its hp with hp_max.
 */
using System;

/// <summary>
/// 战船
/// </summary>
[Serializable]
public class P_CopyShip
{
	public Int32 hp_max;
	public Int32 htid;

	public Int32 hp;
	public Int32 ship_lv;
	public Int32 fight;
	public Int32 ship_id;
	public Int32 star_lv;
	public Int32 letter;
	public Int32 qua;
}
