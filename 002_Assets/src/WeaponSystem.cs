/*
 * Base for the weapon effect systems. Each shot is a pooled FireInfo kept in FireList and carried
 * through up to three effect stages: a muzzle effect, a travelling bullet and a hit effect.
 * Subclasses create entries with CreateFireInfo or CreateAoeFireInfo and attach effects fetched
 * from _BattlePreload. FixedUpdate then ticks each stage through the UpdateFire, UpdateBullet and
 * UpdateHit hooks, releases a stage's effect when its hook reports completion, and drops the entry
 * once no stage remains. DestroyFire and Clear tear entries down early and return them to the pool
 * that matches their runtime type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class WeaponSystem
{
    protected abstract WeaponEffectType EffectType { get; }

    private Pool<FireInfo> _fireInfoPool;
    private Pool<AoeFireInfo> _aoeFireInfoPool;

    protected List<FireInfo> FireList = new List<FireInfo>(128);

    protected WeaponSystem()
    {
        // The onPut callbacks reset references and flags to their defaults, so a reused entry does
        // not carry the previous shot's target, effects or callback into the next one.
        _fireInfoPool = PoolFactory.Create<FireInfo>(delegate
        {
            return new FireInfo();
        }, onGet: null, onPut: delegate(FireInfo fireInfo)
        {
            fireInfo.Weapon = null;
            fireInfo.FireTarget = null;
            fireInfo.OldFireTarget = Vector3.zero;
            fireInfo.FireEffect = null;
            fireInfo.Bullet = null;
            fireInfo.HitEffect = null;
            fireInfo.OnHit = null;
            fireInfo.WillHit = false;
            fireInfo.IsShowHitEffect = true;
            fireInfo.IsFollowTarget = true;
            fireInfo.IsHitEffectFollowTarget = true;
        }, initSize: 4);

        _aoeFireInfoPool = PoolFactory.Create<AoeFireInfo>(delegate
        {
            return new AoeFireInfo();
        }, onGet: null, onPut: delegate(AoeFireInfo fireInfo)
        {
            fireInfo.Bullet = null;
            fireInfo.FireTarget = null;
            fireInfo.HitEffect = null;
            fireInfo.FireEffect = null;
            fireInfo.OnHit = null;
            fireInfo.Weapon = null;
            fireInfo.HitEffects = null;
            fireInfo.HitTargets = null;
            fireInfo.WillHit = false;
            fireInfo.IsShowHitEffect = true;
            fireInfo.IsFollowTarget = true;
        }, initSize: 4);
    }

    /// <summary>
    /// Records the target's current position in OldFireTarget so OnHit can still place the hit
    /// effect if the target is destroyed mid-flight. The entry is registered in FireList at once,
    /// so FixedUpdate drops it on its next pass unless the caller attaches an effect first.
    /// </summary>
    protected FireInfo CreateFireInfo(Transform parent, Transform fireTarget, int effectLevel, Action onHit,
        bool isShowHitEffect = true)
    {
        Debug.Assert(parent != null);
        Debug.Assert(fireTarget != null);

        FireInfo info = _fireInfoPool.Get();

        info.Weapon = parent;
        info.OnHit = onHit;
        info.FireTarget = fireTarget;
        info.OldFireTarget = fireTarget.position;
        info.IsShowHitEffect = isShowHitEffect;
        info.WillHit = false;
        info.Level = effectLevel;
        FireList.Add(info);
        return info;
    }

    /// <summary>
    /// AoeFire是用来实现航母导弹小飞机攻击结果作用的扩展接口
    /// 他是AoeFire类型，同时还拥有解析后的导弹打击目标index、炸弹伤害列表等信息
    /// </summary>
    protected FireInfo CreateAoeFireInfo(Transform parent, Transform fireTarget, Action onHit)
    {
        // Unlike CreateFireInfo, this sets only the weapon, target and callback; the level,
        // OldFireTarget and flags keep the values the entry already holds.
        AoeFireInfo info = _aoeFireInfoPool.Get();

        info.Weapon = parent;
        info.OnHit = onHit;
        info.FireTarget = fireTarget;
        FireList.Add(info);
        return info;
    }

    /// <summary>
    /// Parents with worldPositionStays false and then sets the world position, so the bullet
    /// appears at startPos whatever the layer's transform.
    /// </summary>
    protected void Aim(Bullet bullet, Vector3 startPos, Vector3 fireTarget)
    {
        bullet.StartPos = startPos;
        Transform trans = bullet.Transform;
        trans.SetParent(_BattleEffectSystem.Instance.BulletLayer, false);
        trans.position = startPos;
        trans.gameObject.SetActive(true);
    }

    /// <summary>
    /// Builds the path drawn by OnDrawGizmos. The first call seeds the list with the start and
    /// current positions; later calls append only on frames whose count is a multiple of ten.
    /// </summary>
    protected void RecrodPos(Bullet missile)
    {
        Vector3 position = missile.Transform.position;
        if (missile.PosList == null)
        {
            Bullet bullet = missile;
            List<Vector3> list = new List<Vector3>(128);
            list.Add(missile.StartPos);
            list.Add(position);
            bullet.PosList = list;
        }
        else if (Time.frameCount % 10 == 0)
        {
            missile.PosList.Add(position);
        }
    }

    /// <summary>
    /// Treats the target as reached when it is closer than this step's movement. Example: bullet at
    /// the origin, target at (0,0,1), moveVector (0,0,3). Since 1 is less than 9, it returns true
    /// and shortens moveVector to length 1, landing exactly on the target.
    /// </summary>
    protected virtual bool WillHit(Vector3 bullet, Vector3 target, ref Vector3 moveVector)
    {
        float sqrMagnitude = (bullet - target).sqrMagnitude;
        bool result = false;
        if (sqrMagnitude < moveVector.sqrMagnitude)
        {
            result = true;
            moveVector = moveVector.normalized*Mathf.Sqrt(sqrMagnitude);
        }
        return result;
    }

    protected Transform CreateBulletEffect(int effectLevel)
    {
        return _BattlePreload.Instance.GetEffect(EffectType, WeaponEffectStage.Bullet, effectLevel);
    }

    protected ParticleEffect CreateHitEffect(int effectLevel)
    {
        ParticleEffect info = new ParticleEffect
        {
            Transform = _BattlePreload.Instance.GetEffect(EffectType, WeaponEffectStage.Hit, effectLevel),
            EffectStage = WeaponEffectStage.Hit,
            EffectType = EffectType,
            Level = effectLevel
        };
        return info;
    }

    public virtual void Update() { }

    /// <summary>
    /// Walks backwards so RemoveAt does not skip the next entry. An entry counts as finished only
    /// if all three stage references were null when checked.
    /// </summary>
    public virtual void FixedUpdate()
    {
        int end = FireList.Count - 1;
        for (int i = end; i >= 0; i--)
        {
            FireInfo info = FireList[i];
            var finished = true;
            //fire
            if (info.FireEffect != null)
            {
                finished = false;
                if (UpdateFire(info))
                {
                    DestroyWeaponEffect(info, WeaponEffectStage.Fire);
                    info.FireEffect = null;
                }
            }
            //bullet
            if (info.Bullet != null)
            {
                finished = false;
                // A bullet whose target is gone is released without calling OnHit, so neither the
                // hit effect nor the callback runs.
                if (info.FireTarget == null)
                {
                    DestroyWeaponEffect(info, WeaponEffectStage.Bullet);
                    info.Bullet = null;
                }
                else
                {
                    if (UpdateBullet(info))
                    {
                        DestroyWeaponEffect(info, WeaponEffectStage.Bullet);
                        info.Bullet = null;
                        // OnHit may create a hit effect. The hit step below starts ticking it in
                        // this same pass, and it keeps the entry alive.
                        OnHit(info);
                    }
                }
            }
            //hit
            if (info.HitEffect != null)
            {
                finished = false;
                if (UpdateHit(info))
                {
                    DestroyWeaponEffect(info, WeaponEffectStage.Hit);
                    info.HitEffect = null;
                }
            }

            if (finished)
            {
                FireList.RemoveAt(i);
            }
        }
    }

    protected virtual bool UpdateFire(FireInfo info)
    {
        return UpdateParticleEffect(info.Weapon, info.FireEffect);
    }

    /// <summary>
    /// The hit effect sits at the target's current position, or at the position recorded at
    /// creation once the target is gone. The callback runs whether or not the effect is shown.
    /// </summary>
    protected virtual void OnHit(FireInfo info)
    {
        if (info.IsShowHitEffect)
        {
            Vector3 hitPoint = info.OldFireTarget;
            if (info.FireTarget != null)
            {
                hitPoint = info.FireTarget.position;
            }
            info.HitEffect = ShowHitEffect(hitPoint, info.Level);
        }
        if (info.OnHit != null)
        {
            info.OnHit();
        }
    }

    /// <summary>
    /// This default never completes, so bullets finish only through an override or a lost target.
    /// </summary>
    protected virtual bool UpdateBullet(FireInfo info)
    {
        return false;
    }

    /// <summary>
    /// True while any entry, in any stage, is still listed.
    /// </summary>
    public bool IsPlaying()
    {
        return FireList.Count > 0;
    }

    public virtual void OnDrawGizmos()
    {
        for (int i = 0; i < FireList.Count; i++)
        {
            if (FireList[i].Bullet == null)
            {
                continue;
            }
            List<Vector3> posList = FireList[i].Bullet.PosList;
            if (posList == null)
            {
                continue;
            }
            Gizmos.color = Color.green;
            for (int j = 0; j < posList.Count - 1; j++)
            {
                Vector3 begin = posList[j];
                Vector3 end = posList[j + 1];
                Gizmos.DrawLine(begin, end);
            }
        }
    }

    /// <summary>
    /// Iterates backwards because DestroyFire removes each entry from FireList.
    /// </summary>
    public virtual void Clear()
    {
        int end = FireList.Count - 1;
        for (int i = end; i >= 0; i--)
        {
            DestroyFire(FireList[i]);
        }
    }

    /// <summary>
    /// Fire and hit effects are released only while their objects are active. The bullet is
    /// returned by transform, with this system's type and the entry's level. For area shots, each
    /// extra hit effect is released and its slot nulled, but the array itself is kept. An unknown
    /// stage throws.
    /// </summary>
    protected void DestroyWeaponEffect(FireInfo info, WeaponEffectStage stage)
    {
        switch (stage)
        {
            case WeaponEffectStage.Fire:
                if (info.FireEffect != null && info.FireEffect.Transform.gameObject.activeSelf)
                {
                    _BattlePreload.Instance.DestroyEffect(info.FireEffect);
                }
                break;
            case WeaponEffectStage.Bullet:
                if (info.Bullet != null)
                {
                    _BattlePreload.Instance.DestroyEffect(info.Bullet.Transform, this.EffectType, stage, info.Level);
                }
                break;
            case WeaponEffectStage.Hit:
                if (info.HitEffect != null && info.HitEffect.Transform.gameObject.activeSelf)
                {
                    _BattlePreload.Instance.DestroyEffect(info.HitEffect);
                }
                //多体攻击的爆炸效果
                AoeFireInfo aoeFireInfo = info as AoeFireInfo;
                if (aoeFireInfo != null && aoeFireInfo.HitEffects != null)
                {
                    int max = aoeFireInfo.HitEffects.Length;
                    for (var j = 0; j < max; ++j)
                    {
                        ParticleEffect hitEffect = aoeFireInfo.HitEffects[j];
                        _BattlePreload.Instance.DestroyEffect(hitEffect);
                        aoeFireInfo.HitEffects[j] = null;
                    }
                }
                break;
            default:
                throw new Exception("undefined weaponEffectStage: " + stage);
        }
    }

    public virtual void DestroyFire(FireInfo info)
    {
        FireList.Remove(info);

        DestroyWeaponEffect(info, WeaponEffectStage.Fire);
        DestroyWeaponEffect(info, WeaponEffectStage.Bullet);
        DestroyWeaponEffect(info, WeaponEffectStage.Hit);

        // The area check comes first because an AoeFireInfo is also a FireInfo and must go back to
        // its own pool.
        AoeFireInfo aoeFireInfo = info as AoeFireInfo;
        if (aoeFireInfo != null)
        {
            _aoeFireInfoPool.Put(aoeFireInfo);
        }
        else
        {
            _fireInfoPool.Put(info);
        }
    }

    /// <summary>
    /// Unlike CreateHitEffect, this places and activates the effect under the bullet layer and
    /// caches a child ParticleSystem, which UpdateParticleEffect polls.
    /// </summary>
    protected ParticleEffect ShowHitEffect(Vector3 target, int effectLevel)
    {
        Transform trans = _BattlePreload.Instance.GetEffect(EffectType, WeaponEffectStage.Hit, effectLevel);
        trans.SetParent(_BattleEffectSystem.Instance.BulletLayer, false);
        trans.position = target;
        trans.gameObject.SetActive(true);
        ParticleEffect info = new ParticleEffect
        {
            Transform = trans,
            EffectType = EffectType,
            EffectStage = WeaponEffectStage.Hit,
            Level = effectLevel,
            ParticleSystem = trans.GetComponentInChildren<ParticleSystem>(),
        };
        return info;
    }

    /// <summary>
    /// Uses the effect type passed in rather than this system's EffectType, and turns the effect
    /// toward the target before placing it.
    /// </summary>
    protected ParticleEffect ShowFireEffect(Vector3 fireStartPos, Vector3 target, WeaponEffectType effectType,
        int effectLevel)
    {
        _BattlePreload preload = _BattlePreload.Instance;
        Transform trans = preload.GetEffect(effectType, WeaponEffectStage.Fire, effectLevel);
        trans.LookAt(target);
        trans.SetParent(_BattleEffectSystem.Instance.BulletLayer, false);
        trans.position = fireStartPos;
        trans.gameObject.SetActive(true);
        ParticleEffect effect = new ParticleEffect
        {
            ParticleSystem = trans.GetComponentInChildren<ParticleSystem>(),
            EffectType = effectType,
            EffectStage = WeaponEffectStage.Fire,
            Level = effectLevel,
            Transform = trans
        };
        return effect;
    }

    /// <summary>
    /// Reports completion once the particle system has stopped. While it runs, the effect is moved
    /// onto the target each tick, unless following is off or the target is gone.
    /// </summary>
    protected bool UpdateParticleEffect(Transform target, ParticleEffect effect, bool isFollowTarget = true)
    {
        if (isFollowTarget && target != null)
        {
            effect.Transform.position = target.position;
        }
        return effect.ParticleSystem.isStopped;
    }

    /// <summary>
    /// Follows FireTarget only when IsHitEffectFollowTarget is set, so the Cannon and MissileForOp
    /// hits fired by WeaponController stay where they landed.
    /// </summary>
    protected virtual bool UpdateHit(FireInfo info)
    {
        return UpdateParticleEffect(info.FireTarget, info.HitEffect, info.IsHitEffectFollowTarget);
    }
}
