/// <summary>
/// Attack modes of the fleet war panel, the action ids 1 to 3 that _FleetAction_BattleType gives
/// its items in order: fast (within 300 s), road (within 600 s), far (any distance).
/// </summary>
public static class ACTION_TYPE
{
    public const int ATTACK_TYPE_FAST_WAR = 1;
    public const int ATTACK_TYPE_ROAD_WAR = 2;
    public const int ATTACK_TYPE_FAR_WAR = 3;
}
