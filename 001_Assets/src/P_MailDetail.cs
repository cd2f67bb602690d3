/*
 * Serializable battle or report mail body: attacker and defender fields, rob and loss lists, ship
 * fight info and a dictionary of related users. OnToObject translates uname_def with
 * Lang.Translate and mail_params with Lang.TranslateJsonString. P_RelateUinfo and P_RobInfo are
 * the element types for relate_uinfo and the rob and loss lists.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class P_MailDetail : IProtocolPostprocess
{
    public Int32 mtype;
    public Int32 win;
	public Int64 ts;
	public Int32 night;
	public Int32 report_id;
	public Int32 btype;
	public string fight_type;
	public string battle_type;
    public Int32 atk_state;
	public Int32 def_state;
    public Int32 atk_photo;
    public Int32 def_photo;
    public Int32 atk_total_hp;
    public Int32 atk_loss_hp;
	public Int32 def_total_hp;
    public Int32 def_loss_hp;
    public Int32 castle_id_atk;
    public Int32 castle_id_def;
    public Int32 uid_atk;
    public Int32 uid_def;
	public string uname_atk;
	public string uname_def;
	public Int32 gain_lost;
	public Int32 owner;
	
	public List<P_RobInfo> rob_info;
	public List<P_RobInfo> lost_info;
	public List<P_ShipFightingInfo> ship_info;
	public Dictionary<string, P_RelateUinfo> relate_uinfo;
	public string mail_params;
    public Int32 is_first;



	public void OnToObject ()
	{
        // Only the defender name is translated; uname_atk keeps its received value.
        uname_def = Lang.Translate(uname_def);
        mail_params = Lang.TranslateJsonString(mail_params);
     
    }
}

public class P_RelateUinfo {
    public int uid;
    public String uname;
    public int has_ship;
    public int fight_side; //0.攻击者 1.防守者
    public int uphoto;
}

public class P_RobInfo {
    public String  uid;
    public String item;
    public P_ShipInfo[] get_ships;
}
