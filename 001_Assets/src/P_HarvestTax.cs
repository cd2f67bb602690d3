/// <summary>
/// Tax harvest result pairing the updated P_Tax state with a string of gained resources.
/// </summary>
public class P_HarvestTax
{
	public P_Tax u_tax;
	public string get_res;
}
