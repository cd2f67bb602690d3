/*
 * Moves a cannon shell in a straight line toward its target and plays the hit sound on arrival.
 * Fire builds the shot record, the shell and the muzzle effect. Each later UpdateBullet call turns
 * the shell toward the live target, or toward OldFireTarget when IsFollowTarget is false, and then
 * steps it forward.
 */
using UnityEngine;

public class CannonSystem : WeaponSystem
{
    protected override WeaponEffectType EffectType
    {
        get
        {
            return WeaponEffectType.Cannon;
        }
    }
    protected override bool UpdateBullet(FireInfo info)
    {
        // WillHit was stored on the previous call, so the hit is handled here: the sound plays and
        // true is returned without moving the shell again.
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
        Bullet bullet = info.Bullet;
        Transform tBullet = bullet.Transform;
        tBullet.LookAt(fireTarget);
        // Translate works in local space, so after LookAt this steps straight at the target. For
        // example, speed 20 with a 0.02 s frame moves 0.4 units.
        Vector3 move = Vector3.forward * Time.deltaTime * bullet.InitSpeed;
        info.WillHit = WillHit(bullet.Transform.position, fireTarget, ref move);
        tBullet.Translate(move);
        return false;
    }
    public FireInfo Fire(Transform weapon, Transform fireTarget, int effectLevel, System.Action onHit, bool isShowHitEffect = true)
    {
        FireInfo info = CreateFireInfo(weapon, fireTarget, effectLevel, onHit, isShowHitEffect);
        info.Bullet = CreateBullet(info.Level);
        Vector3 start = info.Weapon.position;
        Aim(info.Bullet, start, fireTarget.position);
        info.Bullet.Transform.LookAt(fireTarget);
        info.FireEffect = ShowFireEffect(start, fireTarget.position, EffectType, effectLevel);
        return info;
    }
    private Bullet CreateBullet(int effectLevel)
    {
        Bullet info = new Bullet() { Transform = CreateBulletEffect(effectLevel), InitSpeed = _BattleEffectSystem.Instance.CannonBulletSpeed };
        return info;
    }
}
