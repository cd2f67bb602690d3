/// <summary>
/// Result record holding gold, u_tili, and the u_tili purchase count, left time and gold needed.
/// </summary>
public class P_BuyTili 
{
	public int gold;
	public int u_tili;
	
	public int u_tili_buy_count;
	public int u_tili_left_ts;
	public int u_tili_buy_need_gold;
}
