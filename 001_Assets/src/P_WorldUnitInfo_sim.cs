/// <summary>
/// Simplified world unit whose position is computed from planet_id rather than pos_x and pos_y; the
/// OnToObject post-process hook runs both planet names through Lang.TranslateJsonString.
/// </summary>
public class P_WorldUnitInfo_sim : IProtocolPostprocess {
	public int ustate;
	public int planet_id;
	public string planet_name;
	public string planet_name2;
	public int land_lv;
	public int land_type;
	public int left_ts;
	public int pos_x;
	public int pos_y;
	public int rebel_mid;
	public string col_name;
	private UnityEngine.Vector2 pos;
	public UnityEngine.Vector2 getPos()
	{
		return WorldPositionCul.PlanetId_to_WorldPos(planet_id);
	}
	
	public void OnToObject()
	{
		planet_name = Lang.TranslateJsonString(planet_name);
		planet_name2 = Lang.TranslateJsonString(planet_name2);
	}
}
