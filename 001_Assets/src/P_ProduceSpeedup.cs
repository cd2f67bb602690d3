/// <summary>
/// Speed-up result holding a gold amount and new_id.
/// </summary>
public class P_ProduceSpeedup
{
	public int gold;
	public int new_id;
}
