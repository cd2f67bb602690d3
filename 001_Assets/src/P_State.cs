using System;

[Serializable]
public class P_State : IProtocolPostprocess{

	public string auth_name;
	public string state_desc;
	/// <summary> 势力等级 </summary>
	public int state_lv;
	/// <summary> 势力排名 </summary>
	public int state_rank;
	/// <summary> 势力类型 </summary>
	public int state;
	/// <summary> 势力科技 </summary>
	public int state_exp;
	/// <summary> 兑换材料 </summary>
	public string exchange_res;
	
	/// <summary>
	/// Only state_desc is translated; auth_name is left as sent.
	/// </summary>
	public void OnToObject ()
    {
        state_desc = Lang.TranslateJsonString(state_desc);
    }
}
