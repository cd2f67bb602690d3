/// <summary>
/// The march state a fight mail gives a side without an enemy (not a state id).
/// </summary>
public static class WorldMarch
{
    public enum MarchState
    {
        NO_ENEMY = 0,
    }
}
