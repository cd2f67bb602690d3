/// <summary>
/// Result record holding only the unlock_ship string.
/// </summary>
public class P_DungeonAdvResult
{
	public string unlock_ship;
}
