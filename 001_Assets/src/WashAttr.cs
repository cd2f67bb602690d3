/// <summary>
/// Fire starts at 1, so Shield is 2, Hpmax 3 and None 4.
/// </summary>
public enum WashAttr
{
	Fire = 1,
	Shield,
	Hpmax,
	None
}
