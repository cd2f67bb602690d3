/// <summary>
/// Planet allegiance states numbered 0 to 3: pirate, empire, union and republic.
/// </summary>
public enum PLANET_STATE
{
    Pirate = 0,
    Empire = 1,
    Union = 2,
    Republic = 3,
}
