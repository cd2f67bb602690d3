/*
 * Holds plain data for weapon shots. Weapon is a serializable slot that pairs a transform with an
 * effect type and a side. FireInfo is the per-shot record the weapon systems keep in FireList. The
 * Bullet classes hold the moving effect's state.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class Weapon
{
    public Transform Transform;
    public WeaponEffectType Type;
    public WeaponDirection Direction;
}
public class FireInfo
{
    public Transform Weapon;
    public Transform FireTarget;
    public System.Action OnHit;
    public bool IsShowHitEffect = true;
    public bool IsFollowTarget = true;
    public bool IsHitEffectFollowTarget = true;
    public int Level;
    /// <summary>
    /// The target position used when the shot does not follow the target or the target is gone.
    /// </summary>
    public Vector3 OldFireTarget;
    public ParticleEffect FireEffect;
    public ParticleEffect HitEffect;
    public Bullet Bullet;
    /// <summary>
    /// Set when a step reaches the target; the next UpdateBullet call then plays the hit sound
    /// instead of moving.
    /// </summary>
    public bool WillHit;
}
public class AoeFireInfo : FireInfo
{
    public ParticleEffect[] HitEffects;
    public Transform[] HitTargets;
}
public class Bullet
{
    public Transform Transform;
    public Vector3 StartPos;
    public float AccValue;
    public float InitSpeed;
    public WeaponDirection Dir;
    public float FlyTime;
    public List<Vector3> PosList;
}
public class SplineBullet : Bullet
{
    /// <summary>
    /// The squared total flight time; progress along the curve is FlyTime² divided by this.
    /// </summary>
    public float TotalFlyTimeSqr { get; set; }
    public Vector3 ControlPos;
}
public class LaserBullet : Bullet
{
    public GameObject StartEffect;
    public GameObject LineEffect;
}
public class PlaneBullet : SplineBullet
{
    /// <summary>
    /// The GunSystem shot fired by this plane; it is null while the plane is not firing.
    /// </summary>
    public FireInfo Gun { get; set; }
    public Vector3 Acc;
    public Vector3 Velocity;
    public PlaneState State;
    public Transform FlyTarget;
    public Vector3 FlyVector;
    public float FireTime;
    public float FlyAwayTime;
    public bool Attack;
}
public class MissileBullet : SplineBullet
{
    public TrailRenderer Trail;
    public Vector3 Vspeed;
    public float Vtime;
}
