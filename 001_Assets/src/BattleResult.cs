/// <summary>
/// Integer battle outcome codes: 0 means a loss and 1 means a win.
/// </summary>
public static class BattleResult
{
    public const int Lose = 0;
    public const int Win = 1;
}
