/// <summary>
/// 星战任务-攻打星球
/// </summary>
public class P_PlanetWarInfo {
	public int gtid;//worldattack_info表id
	public string tname;//玩家名字
	public int uid;//玩家唯一ID
	public int ori_pos;//出发planet唯一ID
	public int aim_pos;//目的planet唯一ID
	public int state;//状态
	public int end_ts;
	public int create_ts;
	public int stat;//所属玩法
	public int g_type;
	public int def_state;
	public int add_type;//1为增兵 0为攻击星球

	public int planet_id;
	public int land_lv;
	public int land_type;
	public string planet_name;
	public string planet_name2;
	
	public int atk_ship_num;
	public int def_ship_num;
	public int atk_soldier;
	public int def_soldier;
	public int atk_send_help;
	public int def_send_help;
	
	/// <summary>
	/// Built on the first _target() call; later changes to the planet fields are not copied into
	/// it.
	/// </summary>
	private P_WorldUnitInfo_sim _tgt;
	
	/// <summary>
	/// Lazily creates a P_WorldUnitInfo_sim from planet_id, land_lv, land_type and both planet
	/// names, then returns that same instance on every later call.
	/// </summary>
	public P_WorldUnitInfo_sim _target()
	{
		if(_tgt == null)
		{
			_tgt = new P_WorldUnitInfo_sim();
			_tgt.land_lv = land_lv;
			_tgt.land_type = land_type;
			_tgt.planet_id = planet_id;
			_tgt.planet_name = planet_name;
			_tgt.planet_name2 = planet_name2;
		}
		return _tgt;
	}
}
