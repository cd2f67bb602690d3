using UnityEngine;

/// <summary>
/// A pooled weapon effect in play, with the pool key (type, stage, level) it goes back to.
/// </summary>
public class ParticleEffect
{
    public Transform Transform;
    public WeaponEffectType EffectType;
    public WeaponEffectStage EffectStage;
    public int Level;
    public ParticleSystem ParticleSystem;
}

/// <summary>
/// A ship explosion in play; it ends when none of its particle systems is playing.
/// </summary>
public class ExplosionEffect
{
    public Transform Transform;
    public ParticleSystem[] ParticleSystems;
    public ShipExpolsionEffectType EffectType;
}

public class WeaponEffectConfig
{
    /// <summary>
    /// Layer that pooled weapon effects are moved to when handed out.
    /// </summary>
    public int PreferredLayer;
}
