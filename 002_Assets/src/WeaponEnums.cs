/// <summary>
/// Weapon effect kinds. The opening show casts (ship type - 1) to this type, so ship types 1-5 are
/// the first five values (type 2 there is the opening's missile); battle ships map type 2 to
/// TorpedoSubmarine and 4 to AdvLaser, which are Missile and AdvanceLaser under other names.
/// </summary>
public enum WeaponEffectType
{
    Cannon,
    MissileForOp,
    Laser,
    AdvanceLaser,
    Plane,
    Missile,
    Gun,
    TorpedoSubmarine = Missile,
    AdvLaser = AdvanceLaser
}

public enum WeaponEffectStage
{
    Fire,
    Bullet,
    Hit
}

/// <summary>
/// Side a weapon node fires from; battle ships alternate nodes as (WeaponDirection)(i % 2).
/// </summary>
public enum WeaponDirection
{
    Left,
    Right
}

/// <summary>
/// Ship explosion size; the value indexes the explosion prefabs. The battle names them by ship role
/// (type 1 Tank, type 2 Fixer, others Dps).
/// </summary>
public enum ShipExpolsionEffectType
{
    Small,
    Middle,
    Large,
    Dps = Small,
    Fixer = Middle,
    Tank = Large
}

public enum PlaneState
{
    None,
    Fly,
    Fire,
    Firing,
    FlyAway,
    Over
}
