/*
 * Describes one world map unit through grid coordinates and state fields, and lists the map cells
 * it covers. InitPositions fills an internal cell list once pos_x, pos_y and land_type are set.
 * GetPositions then hands out copies of that list, and getPos builds the centre from pos_x and
 * pos_y.
 */
using System.Collections.Generic;

public class P_WorldUnitInfo {
	public string area_name;
	public string atk_state;
	public int planet_id;
	public string planet_name;
	public string planet_name2;
	public int cqr_uid;
	public int cur_help_count;
	public int g_count;
	public string in_res_uname;
	public int is_battle;
	public int is_def;
	public int is_defeat;
	public int is_under_atk;
	public int land_lv;
	public int land_type;
	public int max_help_hero;
	public int pos_x;
	public int pos_y;
	public int protect_ts;
	public long longProtectTime;
	public int res_count;
	public int sms_count;
	public int sms_ets;
	public int sms_sts;
	public int state;
	public int uchief;
	public int upeople;
	public int upower;

	private UnityEngine.Vector2 pos;
	/// <summary>
	/// Writes pos_x and pos_y into the reused field; Vector2 is a struct, so callers get a copy.
	/// </summary>
	public UnityEngine.Vector2 getPos()
	{
			pos.x = pos_x;
			pos.y = pos_y;
			return pos;
	}
	public PlanetType GetPlanetType()
	{
		return PlanetTypeID.GetPlanetType(land_type);
	}
	private List<UnityEngine.Vector2> _myPositions = new List<UnityEngine.Vector2> ();
	/// <summary>
	/// NPC units cover seven cells: centre (10,10) also adds (11,10), (11,9), (10,11), (10,9),
	/// (9,11) and (9,10). Each call appends, so a second call repeats the cells.
	/// </summary>
	public void InitPositions()
	{
		if(PlanetTypeID.GetPlanetType(land_type) == PlanetType.NPC)
		{
			UnityEngine.Vector2 center =  getPos();
			_myPositions.Add(center);
			_myPositions.Add(new UnityEngine.Vector2(center.x+1 ,center.y+0 ));
			_myPositions.Add(new UnityEngine.Vector2(center.x+1 ,center.y-1 ));
			_myPositions.Add(new UnityEngine.Vector2(center.x+0 ,center.y+1 ));
			_myPositions.Add(new UnityEngine.Vector2(center.x+0 ,center.y-1 ));
			_myPositions.Add(new UnityEngine.Vector2(center.x-1 ,center.y+1 ));
			_myPositions.Add(new UnityEngine.Vector2(center.x-1 ,center.y+0 ));
		}
		else
		{
			_myPositions.Add(getPos());
		}
	}
	
	/// <summary>
	/// Returns a new list so callers cannot change the stored cells.
	/// </summary>
	public List<UnityEngine.Vector2> GetPositions()
	{

		List<UnityEngine.Vector2> p = new List<UnityEngine.Vector2>();
		foreach (UnityEngine.Vector2 pos in _myPositions) {
			p.Add(pos);
		}
		return p;
	}

	public string GetPlanetLvName() {
		return string.Format("Lv.{0} {1}", land_lv, planet_name2);
	}
}
