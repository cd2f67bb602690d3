/*
 * Holds one farm resource as the server sends it, plus a client-side version stamp and the slot
 * position and planet id that FarmResControl assigns; it can also turn itself into a world unit
 * for display.
 */
using UnityEngine;

public class P_FarmRes
{
	/// <summary>
	/// Set to FarmResControl's version on each reload; entries left on an older version are
	/// dropped.
	/// </summary>
	public int ver;
	public int id;
    //配置
    public int uid;//用户id
	public int resid; //配置id
	public int status; //状态
	public long start_ts;//操作时间
	public long finish_ts;//预期完成操作时间
	public long refresh_ts;// 刷新检查时间
	//附加
	public Vector2 pos;
	public int planet_id;
	private cfg_user_map_res detail;
	public cfg_user_map_res GetDetailInfo()
	{
		// The config is looked up once and cached, with resid raised to at least 1.
		if(detail== null)
			detail = Cfg.FarmRes.GetDetail(Mathf.Max(1,resid));
		return detail;
	}
	//=id,=status
	public bool IsSame( P_FarmRes p)
	{
		// Only id and status are compared, so a change in timestamps alone does not make two
		// entries differ.
		return p.id == id && p.status == status;
	}
    public P_WorldUnitInfo ToWorldUnitInfo()
    {
        P_WorldUnitInfo res = new P_WorldUnitInfo();
        res.planet_id = planet_id;
        res.pos_x = (int)pos.x;
        res.pos_y = (int)pos.y;
        // The resource id goes into cqr_uid.
        res.cqr_uid = id;
        res.land_type = GetDetailInfo().land_type;
        res.land_lv = GetDetailInfo().land_lv;

        // Reads the cached field directly; the calls above have already filled it.
        int name_type = detail.name_type;

        if (name_type == 1)
        {
            res.planet_name2 = GetDetailInfo().output;
        }
        else
        {
            res.planet_name2 = GetDetailInfo().name;
        }
        return res;
    }
}
