/// <summary>
/// Per-day counters, one integer for each tracked action, such as shares, purchases and resets.
/// </summary>
public class P_DailyAction
{
	public int share_battle_log_count;
	public int share_spy_count;
	public int share_ship_count;
	public int day_book;
	public int state_build;
	public int tili_buy;
	public int mission_reset;
	public int day_rebulid_castle_free;
}
