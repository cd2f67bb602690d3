/*
 * Fires a laser as a timed coroutine run on the shared _BattleEffectSystem instance. Fire aims the
 * bullet and starts DoFire. DoFire shows the charge effect for 1 s, then switches to the beam and
 * applies the hit with its sound 0.12 s later. After GetFireTime more seconds it destroys the
 * shot, so with the default 3 s a shot lasts about 4.12 s. Meanwhile Update keeps the bullet at
 * the weapon and pointed at the target.
 */
using UnityEngine;
using System.Collections;

public class LaserSystem : WeaponSystem
{
    protected override WeaponEffectType EffectType
    {
        get
        {
            return WeaponEffectType.Laser;
        }
    }
    /// <summary>
    /// This is the time the beam is held after the hit; subclasses can override it.
    /// </summary>
    protected virtual float GetFireTime()
    {
        return 3f;
    }
    /// <summary>
    /// Empty override: the coroutine, not the fixed step, drives laser timing.
    /// </summary>
    public override void FixedUpdate()
    {
    }
    private IEnumerator DoFire(FireInfo info)
    {
        LaserBullet bullet = (LaserBullet)info.Bullet;
        bullet.Transform.LookAt(info.FireTarget);
        bullet.StartEffect.SetActive(true);
        yield return new WaitForSeconds(1f);
        bullet.StartEffect.SetActive(false);
        bullet.LineEffect.SetActive(true);
        yield return new WaitForSeconds(0.12f);
        OnHit(info);
        AudioSource au = null;
        if (info.FireTarget)
        {
            au = info.FireTarget.GetComponent<AudioSource>();
        }
        _BattleEffectSystem.PlayHitSound(au);
        yield return new WaitForSeconds(GetFireTime());
        DestroyFire(info);
    }
    public void Fire(Transform weapon, Transform fireTarget, int effectLevel, System.Action onHit)
    {
        FireInfo info = CreateFireInfo(weapon, fireTarget, effectLevel, onHit, true);
        info.Bullet = this.CreateBullet(info.Level);
        Vector3 start = info.Weapon.position;
        Vector3 end = fireTarget.position;
        Aim(info.Bullet, start, end);
        _BattleEffectSystem.Instance.StartCoroutine(DoFire(info));
    }
    private Bullet CreateBullet(int effectLevel)
    {
        Transform trans = CreateBulletEffect(effectLevel);
        // Child 1 is used as the charge effect and child 0 as the beam. Both start hidden so that
        // DoFire decides when each appears.
        GameObject startEffect = trans.GetChild(1).gameObject;
        startEffect.SetActive(false);
        GameObject lineEffect = trans.GetChild(0).gameObject;
        lineEffect.SetActive(false);
        LaserBullet info = new LaserBullet() { Transform = trans, StartEffect = startEffect, LineEffect = lineEffect };
        return info;
    }
    public override void Update()
    {
        for (int i = 0; i < FireList.Count; ++i)
        {
            FireInfo info = FireList[i];
            if (info.Weapon)
            {
                info.Bullet.Transform.position = info.Weapon.position;
            }
            if (info.FireTarget)
            {
                info.Bullet.Transform.LookAt(info.FireTarget);
            }
        }
    }
}
