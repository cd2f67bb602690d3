/// <summary>
/// Tech harvest result holding step, a finished flag and a timestamp.
/// </summary>
public class P_HarvestTech
{
	public int tstep;
	public int finished;
	public long ts;
}
