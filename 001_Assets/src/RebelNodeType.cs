/// <summary>
/// cfg_rebel_dungeon.type of a stage: a boss stage (2) shows its own name and may give a ship.
/// </summary>
public static class RebelNodeType
{
    public const int Boss = 2;
}
