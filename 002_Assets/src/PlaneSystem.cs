/*
 * Runs each plane as a state machine in the fixed-timestep loop. In Fly the plane moves until it
 * is near an offset point around the target. An attacking plane then passes through Fire, which
 * starts a GunSystem shot from the plane's weapon node. It moves on to Firing, which keeps it
 * flying and drifting for 2 s before stopping the gun and calling OnHit. A non-attacking plane
 * goes straight to FlyAway. Both exit states accelerate forward for 3 s, then destroy the shot.
 * The gun shot is kept on the bullet so DestroyFire and Clear can stop it.
 */
using UnityEngine;

public class PlaneSystem : WeaponSystem {
    private const float PlaneFireTime = 2;
    private const float FlyAwayTime = 3;
    private const float MaxSpeed = 15;

    protected override WeaponEffectType EffectType
    {
        get
        {
            return WeaponEffectType.Plane;
        }
    }
    public override void FixedUpdate()
    {
        // The loop runs backward because DestroyFire can be called for the current entry during
        // the pass.
        for (int i = FireList.Count - 1; i >= 0; --i)
        {
            FireInfo info = FireList[i];
            PlaneBullet bullet = (PlaneBullet)info.Bullet;
            switch (bullet.State)
            {
                case PlaneState.Fly:
                    if (UpdateFly(info))
                    {
                        if (bullet.Attack)
                            bullet.State = PlaneState.Fire;
                        else
                        {
                            bullet.State = PlaneState.FlyAway;
                            // A forward acceleration of 30 units/s² is set once here;
                            // UpdateFlyAway integrates it into Velocity.
                            bullet.Acc = bullet.Transform.forward * 30f;
                        }
                    }
                    break;
                case PlaneState.Fire:
                    PlaneFire(info);
                    bullet.State = PlaneState.Firing;
                    break;
                case PlaneState.Firing:
                    UpdateFly(info);
                    if (UpdateFire(info))
                    {
                        // The gun is stopped before OnHit, so the strafing effect ends when the
                        // attack is reported.
                        StopGunFire(bullet);
                        bullet.State = PlaneState.Over;
                        bullet.Acc = bullet.Transform.forward * 30f;
                        if (info.OnHit != null)
                        {
                            info.OnHit();
                        }
                    }
                    break;
                case PlaneState.FlyAway:
                case PlaneState.Over:
                    if (UpdateFlyAway(bullet))
                    {
                        bullet.State = PlaneState.None;
                        DestroyFire(info);
                    }
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Stops the plane's gun shot first, so the gun effect held by GunSystem does not outlive the
    /// plane.
    /// </summary>
    public override void DestroyFire(FireInfo info)
    {
        PlaneBullet plane = (PlaneBullet)info.Bullet;
        StopGunFire(plane);
        base.DestroyFire(info);
    }
    private void StopGunFire(PlaneBullet plane)
    {
        // Clearing Gun makes any later call skip this block.
        if (plane != null)
        {
            if (plane.Gun != null)
            {
                _BattleEffectSystem.Instance.GunSystem.DestroyFire(plane.Gun);
                plane.Gun = null;
            }
        }
    }
    private bool UpdateFly(FireInfo info)
    {
        PlaneBullet bullet = (PlaneBullet)info.Bullet;
        Transform tBullet = bullet.Transform;
        Vector3 move = Vector3.zero;
        // CreateBullet leaves InitSpeed at 0, so speed is ½·FlyTime²·PlaneAcc, capped at MaxSpeed.
        // For example, with PlaneAcc 10 it is 5 at 1 s; at 2 s it would be 20, so it is held at
        // 15.
        move.z = bullet.InitSpeed + 1f / 2 * bullet.FlyTime * bullet.FlyTime * _BattleEffectSystem.Instance.PlaneAcc;
        move.z = Mathf.Min(move.z, MaxSpeed);
        // A lost target ends the whole shot. Returning false keeps the state from advancing.
        if(!info.FireTarget)
        {
            DestroyFire(info);
            return false;
        }
        // The aim point is FlyVector in the target's local space, so it moves and turns with the
        // target.
        Vector3 pos = info.FireTarget.TransformPoint(bullet.FlyVector);
        tBullet.LookAt(pos);
        tBullet.Translate(move * Time.fixedDeltaTime);
        bullet.FlyTime += Time.fixedDeltaTime;
        Vector3 bulletPos = info.Bullet.Transform.position;
        float dis = (bulletPos - pos).sqrMagnitude;
        // This is a squared distance, so arrival means being within about 3.16 units.
        return dis < 10;
    }
    protected override bool UpdateFire(FireInfo info)
    {
        PlaneBullet plane = (PlaneBullet)info.Bullet;
        Vector3 pos = plane.Transform.localPosition;
        int direction = 1;
        // Inside FixedUpdate, Time.deltaTime equals the fixed step. The plane drifts 0.3 units/s
        // along its right axis and 0.15 units/s backward while it keeps facing the target.
        Vector3 posAdd = plane.Transform.right * direction * Time.deltaTime * 0.3f;

        Vector3 posAdd2 = -plane.Transform.forward * Time.deltaTime * 0.15f;

        pos = pos + posAdd + posAdd2;
        plane.Transform.localPosition = pos;

        plane.Transform.LookAt(info.FireTarget);
        plane.FireTime -= Time.deltaTime;
        return plane.FireTime <= 0;
    }
    private bool UpdateFlyAway(PlaneBullet plane)
    {
        Vector3 pos = plane.Transform.position;
        plane.Velocity += plane.Acc * Time.deltaTime;
        plane.FlyAwayTime += Time.deltaTime;
        pos += plane.Velocity * Time.deltaTime;
        plane.Transform.position = pos;
        // Velocity is still zero when an exit state begins, so after 1 s at 30 units/s² the plane
        // moves at 30 units/s.
        if (plane.FlyAwayTime > FlyAwayTime)
        {
            return true;
        }
        return false;
    }
    private void PlaneFire(FireInfo info)
    {
        // With no target no gun is started, yet the caller still moves to Firing, so the plane
        // drifts for the firing time without shooting.
        if (!info.FireTarget)
        {
            return;
        }
        PlaneBullet plane = (PlaneBullet)info.Bullet;
        Transform weapon = plane.Transform.GetChild(0).GetChild(0);
        // The looping gun sound plays only in the IN_GAME state; an AudioSource is added the first
        // time it is needed.
        if (__Game__.Instance != null && __Game__.Instance.CurrentGameState == GameState.IN_GAME)
        {
            AudioSource gunAudio = weapon.GetComponent<AudioSource>();
            if(gunAudio == null)
            {
                gunAudio = weapon.gameObject.AddComponent<AudioSource>();
                gunAudio.playOnAwake = false;
            }
            AudioManager.Instace.PlaySound(gunAudio, 35, 0.5f, 0f, 1f, true);
        }
        if (weapon == null)
        {
            throw new System.Exception("plane must have the Weapon node!");
        }
        // The gun shot gets no hit callback; the plane's own OnHit is raised when Firing ends.
        plane.Gun = _BattleEffectSystem.Instance.GunSystem.Fire(weapon, info.FireTarget, info.Level, null);
        ParticleSystem gunPT = plane.Gun.Bullet.Transform.GetComponentInChildren<ParticleSystem>();
        // Turns off collision and sets a 0.2 s lifetime on the gun's particles.
        var col = gunPT.collision;
        col.enabled = false;
        var main = gunPT.main;
        main.startLifetime = 0.2f;
    }

    public void Fire(WeaponDirection dir, Transform weapon, Vector3 flyVector, Transform fireTarget, int effectLevel, float acc, System.Action onHit, bool attack)
    {
        FireInfo info = CreateFireInfo(weapon, fireTarget, effectLevel, onHit, true);
        Vector3 start = weapon.position;
        info.Bullet = CreateBullet(flyVector, attack, info.Level);
        Aim(info.Bullet, start, fireTarget.position);
        info.Bullet.Transform.LookAt(info.FireTarget);
    }
    private Bullet CreateBullet(Vector3 flyVector , bool attack, int effectLevel)
    {
        PlaneBullet info = new PlaneBullet
        {
            Attack = attack,
            Transform = CreateBulletEffect(effectLevel),
            State = PlaneState.Fly,
            FlyAwayTime = 0,
            FireTime = PlaneFireTime,
            FlyVector = flyVector * 2,
            FlyTime = 0
        };
        return info;
    }
    public override void Clear()
    {
        // Gun shots live in GunSystem, so they are stopped here before the base clears this
        // system's list.
        for (int i = FireList.Count - 1; i >= 0; --i)
        {
            PlaneBullet plane = (PlaneBullet)FireList[i].Bullet;
            StopGunFire(plane);
        }
        base.Clear();
    }
}
