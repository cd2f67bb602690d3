/*
 * Chat message record with sender details, channel fields, a timestamp and a nested P_chat_data
 * payload; success starts at 1 and dataObj hands back data.
 */
using System;

public class P_Chat 
{
	public string msg;
	public string uname;
	public int mtype;
	public int usex;
	public int ulevel;
	public int uoffice_lv;
	public int channel;
    public int channel2;
	public int ustate;
    public int uid;
	public string face;
	public int world_pos;
	public int uchief;
	public int uphoto;
	public int isHistory;
	public long ts;
	public int vip;

    public int success = 1;

    public P_chat_data data;

    /// <summary>
    /// Returns the same data reference, or null when none was set.
    /// </summary>
    public P_chat_data dataObj()
    {
        return data;
    }

}
[Serializable]
public class P_chat_data
{
	public int mtype;  // 消息类型[1-文本,2-战报,3-超时空武器 ..]
    public int planet_id;
    public int mid;  // 战报消息号
    public int type; // 公会超检
    public string data;  // 战报对应的data
}
