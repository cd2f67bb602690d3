/// <summary>
/// Fleet action categories numbered 0 to 3: battle, group, player and resource.
/// </summary>
public enum P_FleetAction_commonType
{
    battle = 0,
    group = 1,
    player = 2,
    res = 3
}
