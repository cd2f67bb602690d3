/// <summary>
/// Fleet change result holding new_id, replace_id and the new ship's P_ShipInfo.
/// </summary>
public class P_FleetChange
{
	public int new_id;
	public int replace_id;
	public P_ShipInfo new_info;
}
