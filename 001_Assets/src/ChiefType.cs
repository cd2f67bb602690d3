/// <summary>
/// Integer chief rank codes, from 0 for none up to 4 for colonel.
/// </summary>
public static class ChiefType
{
    public const int NONE = 0;
    public const int COMMANDER = 1;
    public const int VICE_COMMANDER = 2;
    public const int GENERAL = 3;
    public const int COLONEL = 4;
}
