/// <summary>
/// Integer battle-type codes for city battles (98), dungeon fights (100) and base defence battles
/// (101).
/// </summary>
public static class BattleType
{
    public const int ChengZhan = 98;        // 城战
    public const int Dungeon = 100;         // 副本战斗
    public const int BattleInBase = 101;    // 城市保卫战
}
