/*
 * Serializable ship state with combat helpers. GetFirePower and SetFirePower map type to the stat
 * that holds firepower (1 cannon, 2 missile, 3 and 4 laser, 5 plane) and cache it in firePower.
 * CaculateBattlePoint scores stats as percentages of the Cfg.Ship.ShipFight baseline for the type.
 * CompareTo orders by config type, then by star level. GetEquips and HasEquipType read equipment
 * through Uinfo.Instance.ShipYard.
 */
using System;

[Serializable]
public class P_ShipInfo
{
	public Int32 ship_id;
	public Int32 uid;
	public Int32 ship_lv;
	public Int32 ship_exp;
	public Int32 status;
	public enum StatusEnum { Idle = 0, Busy = 1 }	// status values; 2 is defending
	public Int32 in_attack;
	public float atk_interval;
	public Int32 team_id;
	public Int32 miss;
	public Int32 shield;
	public Int32 anti_aircraft;
	public Int32 type;
	public Int32 cannon;
	public Int32 laser;
	public Int32 missile;
	public Int32 plane;
	public Int32 hp;
	public Int32 hp_max;
	public Int32 star_lv;
	public Int32 disable_update_star;
	public Int32 qua;
	public Int32 seq;
	public Int32 gold;
	public string tech_clone;//科技克隆数据[{type,value,add}] type = 1大炮 type = 2导弹 type =3 激光



	/// <summary>
	/// Cache for GetFirePower, where 0 means not yet computed.
	/// </summary>
	public Int32 firePower;

	public Int32 battlePoint;
    public Int32 max_star_lv = 4;
		
	public int GetMaxQua ()
	{
		// Counts the configured quality entries; nothing on this ship affects it.
		return Cfg.Ship.ShipQuaData.Count;
	}

	public bool IsEmpty ()
	{
		return ship_id == 0;
	}

	/// <summary>
	/// Higher config type sorts first: types 2 against 1 return -1, putting this ship earlier. Ties
	/// fall to config star_lv in the same descending way, not to this ship's star_lv field.
	/// </summary>
	public int CompareTo (P_ShipInfo other)
	{
		cfg_battle_ship data1 = Cfg.Ship.GetPlayerShipData (this.ship_id);
		cfg_battle_ship data2 = Cfg.Ship.GetPlayerShipData (other.ship_id);
		int t1 = data1.type;
		int t2 = data2.type;
		//导弹最高
		if (t1 < t2)
			return 1;

		if (t1 > t2)
			return -1;
		//星数最高
		if (data1.star_lv < data2.star_lv)
			return 1;

		if (data1.star_lv > data2.star_lv)
			return -1;
		
		return 0;
	}


	/**
	 * 获取该战船火力
	 */
	public Int32 GetFirePower ()
	{
		// A real firepower of 0 is recomputed on every call, and unknown types return 0 without
		// caching.
		if (firePower != 0)
			return firePower;
		
		switch (type) {
		case 1:
			firePower = cannon;
			return cannon;
		case 2:
			firePower = missile;
			return missile;
		case 3:
		case 4:
			firePower = laser;
			return laser;
		case 5:
			firePower = plane;
			return plane;
		default:
			return 0;
		}
	}

	/**
	 * 设置该战船火力
	 */
	public void SetFirePower (Int32 value)
	{
		// The cache is set even for an unknown type, where no stat field changes.
		firePower = value;
		switch (type) {
		case 1:
			cannon = value;
			return;
		case 2:
			missile = value;
			return;
		case 3:
		case 4:
			laser = value;
			return;
		case 5:
			plane = value;
			return;
		default :
			return ;
		}
	}

	public Int32 CaculateBattlePoint ()
	{
		int result = 0;
		cfg_fight fightData = Cfg.Ship.ShipFight [type];
		// Only the first positive weapon stat with a positive baseline counts, checked in the
		// order cannon, laser, missile, plane. Example: cannon 150 against a baseline of 100 adds
		// 150, and integer division truncates.
		if (cannon > 0 && fightData.cannon > 0) {
			result += cannon * 100 / fightData.cannon;
		} else if (laser > 0 && fightData.laser > 0) {
			result += laser * 100 / fightData.laser;
		} else if (missile > 0 && fightData.missile > 0) {
			result += missile * 100 / fightData.missile;
		} else if (plane > 0 && fightData.plane > 0) {
			result += plane * 100 / fightData.plane;
		}
		// Shield, anti_aircraft and hp_max each add on top; for example shield 50 against a
		// baseline of 200 adds 25.
		if (shield > 0 && fightData.shield > 0) {
			result += shield * 100 / fightData.shield;
		}
		if (anti_aircraft > 0 && fightData.anti_aircraft > 0) {
			result += anti_aircraft * 100 / fightData.anti_aircraft;
		}
		if (hp_max > 0 && fightData.hp > 0) {
			result += hp_max * 100 / fightData.hp;
		}
		// The result is stored in battlePoint as well as returned.
		this.battlePoint = result;
		return result;
	}

	public System.Collections.Generic.List<P_ShipEquip> GetEquips ()
	{
		// Depends on Uinfo.Instance being set.
		return Uinfo.Instance.ShipYard.GetShipEquip (ship_id);
	}

	public bool HasEquipType (EquipType type)
	{
		var equips = this.GetEquips ();

		// Linear scan that returns true on the first matching e_id.
		for (int i = 0; i < equips.Count; i++) {
			if (equips [i].e_id == type) {
				return true;
			}
		}

		return false;
	}


	public override string ToString ()
	{
		return string.Format ("cannon={0},laser={1},missile={2},plane={3},shield={4},hp_max={5}", 
		                     cannon, laser, missile, plane, shield, hp_max);
	}
}
