/*
 * Runs the same fly, fire and fly-away state machine as the fixed-step plane system, but once per
 * rendered frame and with a curved approach. In Fly the plane follows a quadratic Bezier curve
 * from StartPos through ControlPos to FlyTarget's current position. Its progress,
 * FlyTime²/TotalFlyTimeSqr, is held at 1 once it runs past the end. An attacking plane then starts
 * a GunSystem shot and drifts for 2 s before stopping the gun and calling OnHit. Other planes fly
 * away at once. Both exit states accelerate for 3 s before the shot is destroyed.
 */
using UnityEngine;

public class PlaneSystemForOp : WeaponSystem
{
    private const float PlaneFireTime = 2;
    private const float FlyAwayTime = 3;

    protected override WeaponEffectType EffectType
    {
        get
        {
            return WeaponEffectType.Plane;
        }
    }
    public override void Update() {
        for (int i = FireList.Count - 1; i >= 0; --i)
        {
            FireInfo info = FireList[i];
            PlaneBullet bullet = (PlaneBullet)info.Bullet;
            switch (bullet.State)
            {
                case PlaneState.Fly:
                    // UpdateFly has already set Fire when the curve ends. This branch keeps Fire,
                    // or replaces it with FlyAway for a non-attacking plane.
                    if (UpdateFly(info))
                    {
                        if (bullet.Attack)
                            bullet.State = PlaneState.Fire;
                        else
                        {
                            bullet.State = PlaneState.FlyAway;
                            bullet.Acc = bullet.Transform.forward * 30f;
                        }
                    }
                    break;
                case PlaneState.Fire:
                    PlaneFire(info);
                    bullet.State = PlaneState.Firing;
                    break;
                case PlaneState.Firing:
                    // Unlike the fixed-step version, the plane does not fly on while firing; it
                    // only drifts.
                    if (UpdateFire(info))
                    {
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
    public override void DestroyFire(FireInfo info)
    {
        PlaneBullet plane = (PlaneBullet)info.Bullet;
        StopGunFire(plane);
        base.DestroyFire(info);
    }
    private void StopGunFire(PlaneBullet plane)
    {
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
        bool over = false;
        // For example, with TotalFlyTimeSqr 9, t is 1/9 at FlyTime 1 and passes 1 after 3 s. At
        // that point it is clamped, so the plane sits exactly on FlyTarget.
        float t = bullet.FlyTime * bullet.FlyTime / bullet.TotalFlyTimeSqr;
        if (t > 1)
        {
            bullet.State = PlaneState.Fire;
            t = 1;
            over = true;
        }
        // The end point is read every frame, so the curve follows FlyTarget as it moves.
        Vector3 pos = GLobal.Bezier2(bullet.StartPos, bullet.ControlPos, bullet.FlyTarget.position, t);
        bullet.FlyTime += Time.deltaTime;
        bullet.Transform.position = pos;
        // The plane faces the fire target, not its direction of travel along the curve.
        bullet.Transform.LookAt(info.FireTarget);
        return over;
    }
    protected override bool UpdateFire(FireInfo info)
    {
        PlaneBullet plane = (PlaneBullet)info.Bullet;
        Vector3 pos = plane.Transform.localPosition;
        int direction = 1;
        // The plane drifts 0.3 units/s along its right axis and 0.15 units/s backward for the 2 s
        // of FireTime.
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
        // Velocity is zero when an exit state begins, so after 3 s at 30 units/s² it is moving at
        // 90 units/s.
        if (plane.FlyAwayTime > FlyAwayTime)
        {
            return true;
        }
        return false;
    }
    private void PlaneFire(FireInfo info)
    {
        // No target means no gun, but Update still moves on to Firing.
        if (!info.FireTarget)
        {
            return;
        }
        PlaneBullet plane = (PlaneBullet)info.Bullet;
        Transform weapon = plane.Transform.GetChild(0).GetChild(0);
        if (weapon == null)
        {
            throw new System.Exception("plane must have the Weapon node!");
        }
        // The gun gets no hit callback; this system raises OnHit itself when firing ends.
        plane.Gun = _BattleEffectSystem.Instance.GunSystem.Fire(weapon, info.FireTarget, info.Level, null);
    }

    public void Fire(Transform weapon, Vector3 controlPos, Transform flyTarget, Transform fireTarget, int effectLevel, float acc, System.Action onHit, bool attack)
    {
        FireInfo info = CreateFireInfo(weapon, fireTarget, effectLevel, onHit, true);
        Vector3 start = weapon.position;
        // Flight time comes from the distance to the fire target, not to FlyTarget. It becomes the
        // squared total that UpdateFly divides by.
        float flyTime = GLobal.GetMoveTimeSqr((fireTarget.position - start).magnitude, acc);
        info.Bullet = CreateBullet(flyTime, controlPos, flyTarget, attack, info.Level);
        Aim(info.Bullet, start, fireTarget.position);
        info.Bullet.Transform.LookAt(info.FireTarget);
    }
    private Bullet CreateBullet(float flyTime, Vector3 controlPos, Transform flyTarget, bool attack, int effectLevel)
    {
        PlaneBullet info = new PlaneBullet
        {
            TotalFlyTimeSqr = flyTime,
            Attack = attack,
            Transform = CreateBulletEffect(effectLevel),
            ControlPos = controlPos,
            State = PlaneState.Fly,
            FlyAwayTime = 0,
            FireTime = PlaneFireTime,
            FlyTarget = flyTarget,
            FlyTime = 0
        };
        return info;
    }
    public override void Clear()
    {
        for (int i = FireList.Count - 1; i >= 0; --i)
        {
            // Each plane's gun is stopped before the base clear. The loop runs backward in case
            // DestroyFire removes the entry.
            DestroyFire(FireList[i]);
        }
        base.Clear();
    }
}
