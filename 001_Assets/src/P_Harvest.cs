/// <summary>
/// Harvest result carrying the gained items as a string and a guid.
/// </summary>
public class P_Harvest
{
	public string get_items;
	public int guid;
}
