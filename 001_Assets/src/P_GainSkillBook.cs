/// <summary>
/// Result record carrying the gained items as one string.
/// </summary>
public class P_GainSkillBook
{
	public string get_items;
}
