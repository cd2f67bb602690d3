/*
 * Flies a missile in two phases, moving it by one fixed-timestep amount per UpdateBullet call.
 * Fire spawns the missile with the weapon's rotation and its trail off. For the first Vtime
 * seconds it drifts sideways by Vspeed while flying forward. After that it slerps toward the live
 * target with the trail on. Once WillHit reports contact, the next call plays the hit sound and
 * returns true.
 */
using UnityEngine;

public class MissileSystem : WeaponSystem
{
    private const float JumpTime = 0.5f;
    private const float MaxRotationTime = 5f;
    private const float MissileInitSpeed = 4f;
    protected override WeaponEffectType EffectType
    {
        get
        {
            return WeaponEffectType.Missile;
        }
    }
    protected override bool UpdateBullet(FireInfo info)
    {
        if (info.WillHit)
        {
            AudioSource audio = null;
            if (info.FireTarget)
            {
                audio = info.FireTarget.GetComponent<AudioSource>();
            }
            _BattleEffectSystem.PlayHitSound(audio);
            return true;
        }
        Vector3 fireTarget = info.IsFollowTarget ? info.FireTarget.position : info.OldFireTarget;
        Vector3 move = GetMoveVector(info);
        MissileBullet bullet = (MissileBullet)info.Bullet;
        if (WillHit(bullet.Transform.position, fireTarget, ref move))
        {
            info.WillHit = true;
        }
        bullet.Transform.Translate(move);
        bullet.FlyTime += Time.fixedDeltaTime;
        return false;
    }
    private static Vector3 GetMoveVector(FireInfo info)
    {
        MissileBullet bullet = (MissileBullet)info.Bullet;
        Transform tBullet = bullet.Transform;
        Vector3 move = Vector3.zero;
        // Forward speed in local units per second. For example, acc 2 at FlyTime 1 gives 4 +
        // 0.5·1·1·2 = 5.
        move.z = MissileInitSpeed + 1f / 2 * bullet.FlyTime * bullet.FlyTime * bullet.AccValue;
        if (bullet.FlyTime < bullet.Vtime)
        {
            move += bullet.Vspeed;
        }
        else
        {
            Quaternion target = Quaternion.LookRotation(info.FireTarget.position - tBullet.position);
            // The turn rate grows with the square of flight time: t is 0.04 at 1 s and reaches 1,
            // a full snap onto the target, at 5 s.
            float t = bullet.FlyTime * bullet.FlyTime / 25;
            tBullet.rotation = Quaternion.Slerp(tBullet.rotation, target, t);
            bullet.Trail.enabled = true;
            // The homing phase adds 1 unit/s, so the example speed becomes 6, which is 0.12 units
            // over a 0.02 s step.
            move.z++;
        }
        return move * Time.fixedDeltaTime;
    }
    public void Fire(WeaponDirection dir, Transform weapon, Transform fireTarget, int effectLevel, float acc, System.Action onHit)
    {
        FireInfo fireInfo = CreateFireInfo(weapon, fireTarget, effectLevel, onHit, true);
        Vector3 start = weapon.position;
        // The sideways phase lasts between 0.5 and 1 s.
        MissileBullet bullet = (MissileBullet)CreateBullet(dir, effectLevel);
        fireInfo.Bullet = (Bullet)bullet;
        bullet.AccValue = acc;
        Aim(bullet, start, fireTarget.position);
        bullet.Transform.rotation = weapon.rotation;
        bullet.Trail.enabled = false;
    }
    private Bullet CreateBullet(WeaponDirection dir, int effectLevel)
    {
        MissileBullet bullet = new MissileBullet
        {
            Transform = CreateBulletEffect(effectLevel),
            PosList = null,
            Dir = dir,
            Vspeed = Vector3.zero,
            Vtime = JumpTime + UnityEngine.Random.Range(0f, JumpTime)
        };
        // With integer arguments, Range excludes its maximum, so sideways speed is 3, 4 or 5,
        // negated for the left side.
        bullet.Vspeed.x = UnityEngine.Random.Range(3, 6);
        if (dir == WeaponDirection.Left)
        {
            bullet.Vspeed.x *= -1;
        }
        bullet.Trail = bullet.Transform.GetComponentInChildren<TrailRenderer>();
        bullet.Trail.Clear();
        return bullet;
    }
}
