/*
 * Moves a missile along a quadratic Bezier curve to where the target stood at firing, then plays a
 * hit effect. The curve runs from StartPos through ControlPos to OldFireTarget. Update walks
 * FireList backward so removing the current entry skips no other entry. On each pass a live bullet
 * is advanced, a hit effect is updated until its stage ends, and an entry with neither is removed.
 * Progress grows with FlyTime squared, so the missile speeds up along the curve.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissileSystemForOp : WeaponSystem
{
    protected override WeaponEffectType EffectType
    {
        get
        {
            return WeaponEffectType.MissileForOp;
        }
    }
    public override void Update()
    {
        for (int i = FireList.Count - 1; i >= 0; --i)
        {
            FireInfo info = FireList[i];
            Bullet bullet = info.Bullet;
            bool hit = true;
            if (bullet != null)
            {
                hit = false;
                UpdateBullet(info);
            }
            if (info.HitEffect != null)
            {
                hit = false;
                bool stageFinish = UpdateHit(info);
                if (stageFinish)
                {
                    DestroyWeaponEffect(info, WeaponEffectStage.Hit);
                    info.HitEffect = null;
                }
            }
            if (hit)
            {
                FireList.Remove(info);
            }
        }
    }
    protected override bool UpdateBullet(FireInfo info)
    {
        MissileBullet bullet = (MissileBullet)info.Bullet;
        //project flyTime to [0, 1]
        float t = bullet.FlyTime * bullet.FlyTime / bullet.TotalFlyTimeSqr;
        Fly(info, t);
        // With TotalFlyTimeSqr 4, t is 0.25 at FlyTime 1 and 1 at FlyTime 2. The hit happens on
        // the first call after t passes 1.
        if (t > 1)
        {
            Hit(info);
            info.Bullet = null;
        }
        return false;
    }
    public FireInfo Fire(Transform weapon, Vector3 controlPos, Transform fireTarget, int effectLevel, float acc, System.Action onHit)
    {
        FireInfo info = CreateFireInfo(weapon, fireTarget, effectLevel, onHit, true);
        Vector3 start = weapon.position;
        // This value is stored as TotalFlyTimeSqr, which UpdateBullet divides FlyTime squared by.
        float flyTime = GLobal.GetMoveTimeSqr((fireTarget.position - start).magnitude, acc);
        info.Bullet = this.CreateBullet(flyTime, controlPos, info.Level);
        Aim(info.Bullet, start, fireTarget.position);
        TrailRenderer trail = info.Bullet.Transform.GetComponentInChildren<TrailRenderer>();
        // Clears any points already in the trail, so it starts fresh for this shot.
        trail.Clear();
        return info;
    }
    private Bullet CreateBullet(float flyTime, Vector3 controlPos, int effectLevel)
    {
        MissileBullet info = new MissileBullet
        {
            ControlPos = controlPos,
            TotalFlyTimeSqr = flyTime,
            FlyTime = 0,
            Transform = CreateBulletEffect(effectLevel),
            PosList = null
        };
        return info;
    }
    private static void Fly(FireInfo info, float t)
    {
        MissileBullet bullet = (MissileBullet)info.Bullet;
        // The curve ends at OldFireTarget rather than the live target, so it does not bend if the
        // target moves.
        Vector3 pos = GLobal.Bezier2(bullet.StartPos, bullet.ControlPos, info.OldFireTarget, t);
        bullet.FlyTime += Time.deltaTime;
        bullet.Transform.position = pos;
        bullet.Transform.LookAt(info.OldFireTarget);
        // The first call seeds the path with the start and current points. After that, a point is
        // added only on every tenth rendered frame.
        if (bullet.PosList == null)
        {
            bullet.PosList = new List<Vector3>(128);
            bullet.PosList.Add(bullet.StartPos);
            bullet.PosList.Add(pos);
        }
        else
        {
            if (Time.frameCount % 10 == 0)
                bullet.PosList.Add(pos);
        }
    }

    private void Hit(FireInfo info)
    {
        DestroyWeaponEffect(info, WeaponEffectStage.Bullet);
        info.Bullet = null;
        // The hit effect goes on the live target if it still exists, otherwise at the position
        // captured at firing.
        Vector3 pos = info.OldFireTarget;
        if (info.FireTarget)
        {
            pos = info.FireTarget.position;
        }
        if (info.IsShowHitEffect)
        {
            info.HitEffect = ShowHitEffect(pos, info.Level);
        }
        if (info.OnHit != null)
            info.OnHit();
    }
}
