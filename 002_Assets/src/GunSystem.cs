/*
 * Keeps a gun's bullet effect pinned to the muzzle and its hit effect on the target, with the
 * bullet turned to face the target. Fire creates both effects at once, and Update only repositions
 * them; it never ends a shot.
 */
using UnityEngine;

public class GunSystem : WeaponSystem
{
    protected override WeaponEffectType EffectType
    {
        get
        {
            return WeaponEffectType.Gun;
        }
    }
    /// <summary>
    /// This empty override does not call the base, so no fixed-step work runs for gun shots.
    /// </summary>
    public override void FixedUpdate()
    {
    }
    public override void Update()
    {
        int count = this.FireList.Count - 1;
        // Walks the list backward. Entries whose weapon is gone are skipped, and the hit effect
        // only moves while the target still exists.
        for (int i = count; i >= 0; --i)
        {
            FireInfo info = this.FireList[i];
            if (info.Weapon)
            {
                info.Bullet.Transform.position = info.Weapon.position;
                if (info.FireTarget)
                {
                    info.HitEffect.Transform.position = info.FireTarget.position;
                    info.Bullet.Transform.LookAt(info.FireTarget);
                }
            }
        }
    }
    public FireInfo Fire(Transform weapon, Transform fireTarget, int effectLevel, System.Action onHit)
    {
        FireInfo info = CreateFireInfo(weapon, fireTarget, effectLevel, onHit, true);
        info.Bullet = this.CreateBullet(info.Level);
        Vector3 start = weapon.position;
        Vector3 end = fireTarget.position;
        Aim(info.Bullet, start, end);
        info.Bullet.Transform.LookAt(end);
        info.HitEffect = ShowHitEffect(end, effectLevel);
        return info;
    }
    private Bullet CreateBullet(int effectLevel)
    {
        Bullet info = new Bullet();
        info.Transform = CreateBulletEffect(effectLevel);
        return info;
    }
}
