/// <summary>
/// The advanced laser: fires like LaserSystem, with its own effect prefabs.
/// </summary>
public class AdvanceLaserSystem : LaserSystem
{
    protected override WeaponEffectType EffectType
    {
        get
        {
            return WeaponEffectType.AdvanceLaser;
        }
    }
}
