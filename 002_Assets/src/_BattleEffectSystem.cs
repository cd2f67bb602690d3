/*
 * Scene-wide singleton that owns eight weapon effect systems and the ship explosion effects. Awake
 * builds the systems, and OnEnable publishes Instance and passes the bullet layer to
 * _BattlePreload. The frame callbacks then tick the explosions and systems, and Clear, also run on
 * disable, releases everything. It also offers helpers used by firing code: random control points,
 * damage numbers and hit sounds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class _BattleEffectSystem : MonoBehaviour
{
    public static _BattleEffectSystem Instance { get; private set; }
    public CannonSystem CannonSystem { get; private set; }
    public MissileSystemForOp MissileSystemForOp { get; private set; }
    public MissileSystem MissileSystem { get; private set; }
    public LaserSystem LaserSystem { get; private set; }
    public AdvanceLaserSystem AdvanceLaserSystem { get; private set; }
    public PlaneSystemForOp PlaneSystemForOp { get; private set; }
    public PlaneSystem PlaneSystem { get; private set; }
    public GunSystem GunSystem { get; private set; }

    [SerializeField] public Transform BulletLayer;

    [SerializeField, Tooltip("加农炮弹飞行速度")] public float CannonBulletSpeed = 20;
    [SerializeField, Tooltip("导弹飞行加速度")] public float MissileAcc = (8);
    [SerializeField, Tooltip("小飞机飞行加速度")] public float PlaneAcc = (8);

    private List<ExplosionEffect> _explosionEffects;


    /// <summary>
    /// Holds every system in creation order so that Clear and IsPlaying cover them all.
    /// </summary>
    private readonly List<WeaponSystem> _weaponSystems = new List<WeaponSystem>(32);
    public static bool HideDamageNum = false;

    void Awake()
    {
        _explosionEffects = new List<ExplosionEffect>(32);
        InitWeaponSystems();
    }

    void InitWeaponSystems()
    {
        CannonSystem = new CannonSystem();
        _weaponSystems.Add(CannonSystem);

        MissileSystemForOp = new MissileSystemForOp();
        _weaponSystems.Add(MissileSystemForOp);

        MissileSystem = new MissileSystem();
        _weaponSystems.Add(MissileSystem);

        LaserSystem = new LaserSystem();
        _weaponSystems.Add(LaserSystem);

        AdvanceLaserSystem = new AdvanceLaserSystem();
        _weaponSystems.Add(AdvanceLaserSystem);

        PlaneSystemForOp = new PlaneSystemForOp();
        _weaponSystems.Add(PlaneSystemForOp);

        PlaneSystem = new PlaneSystem();
        _weaponSystems.Add(PlaneSystem);

        GunSystem = new GunSystem();
        _weaponSystems.Add(GunSystem);
    }

    /// <summary>
    /// Instance is set here rather than in Awake, so it stays null until this component is first
    /// enabled; WeaponController's Start checks for it.
    /// </summary>
    void OnEnable()
    {
        if (_BattlePreload.Instance != null)
        {
            _BattlePreload.Instance.SetWeaponEffectConfig(BulletLayer.gameObject.layer);
        }
        Instance = this;
    }

    /// <summary>
    /// Only these three systems are ticked in the physics step. The remaining five, plus
    /// CannonSystem again, are ticked in Update.
    /// </summary>
    void FixedUpdate()
    {
        CannonSystem.FixedUpdate();
        MissileSystem.FixedUpdate();
        PlaneSystem.FixedUpdate();
    }

    // Update is called once per frame
    void Update()
    {
        // An explosion is released once none of its particle systems is playing, so one with no
        // particle systems goes on the next frame. The loop walks backwards because
        // ClearShipEffectAt removes by index.
        int end = _explosionEffects.Count - 1;
        for (int i = end; i >= 0; i--)
        {
            var entity = _explosionEffects[i];
            int particleCount = entity.ParticleSystems.Length;
            var finished = true;
            for (int j = 0; j < particleCount; j++)
            {
                var effect = entity.ParticleSystems[j];
                if (effect.isPlaying)
                {
                    finished = false;
                    break;
                }
            }
            if (finished)
            {
                ClearShipEffectAt(i);
            }
        }

        CannonSystem.Update();
        MissileSystemForOp.Update();
        LaserSystem.Update();
        AdvanceLaserSystem.Update();
        PlaneSystemForOp.Update();
        GunSystem.Update();
    }

    void OnDisable()
    {
        Clear();
    }

    void ClearShipEffectAt(int index)
    {
        var effectEntity = _explosionEffects[index];
        _BattlePreload.Instance.DestroyShipExplosionEffect(effectEntity.Transform, effectEntity.EffectType);
        _explosionEffects.RemoveAt(index);
    }

    /// <summary>
    /// Explosions are returned through _BattlePreload before each system's Clear releases its
    /// shots.
    /// </summary>
    public void Clear()
    {
        int end = _explosionEffects.Count - 1;
        for (int i = end; i >= 0; i--)
        {
            ClearShipEffectAt(i);
        }

        for (int j = 0; j < _weaponSystems.Count; j++)
        {
            _weaponSystems[j].Clear();
        }

        StopAllCoroutines();
    }

    public void Add(ExplosionEffect be)
    {
        _explosionEffects.Add(be);
    }

    /// <summary>
    /// True while any explosion or any system still has a shot listed; the loop stops at the first
    /// busy one.
    /// </summary>
    public bool IsPlaying()
    {
        bool isPlaying = false;
        if (_explosionEffects.Count > 0)
        {
            return true;
        }
        for (int i = 0; i < _weaponSystems.Count; i++)
        {
            isPlaying = _weaponSystems[i].IsPlaying();
            if (isPlaying)
            {
                break;
            }
        }
        return isPlaying;
    }

    /// <summary>
    /// The returned value is the first child particle system, so the prefab must contain at least
    /// one or the indexing throws.
    /// </summary>
    public ParticleSystem ShowExplosionEffect(ShipExpolsionEffectType etype, Vector3 position)
    {
        var entity = _BattlePreload.Instance.GetShipExplosionEffect(etype);
        entity.SetParent(BulletLayer);
        entity.position = position;
        entity.gameObject.SetActive(true);
        ExplosionEffect eEntity = new ExplosionEffect
        {
            Transform = entity,
            ParticleSystems = entity.GetComponentsInChildren<ParticleSystem>(),
            EffectType = etype
        };

        AudioManager.Instace.PlaySound(entity.GetComponent<AudioSource>(), 6, 0.5f, 0, 1, true);
        Add(eEntity);
        return eEntity.ParticleSystems[0];
    }

    public void ShowDmgTips(int dmg, Vector3 worldPosition, Camera ca)
    {
        // Example: 25 shows as "-25" and 0 as "m". Nothing is shown while the static HideDamageNum
        // is set. The label goes at the screen point of worldPosition in the given camera.
        string str = "-" + dmg;
        if (dmg == 0)
        {
            str = "m";
        }
      
        if (!HideDamageNum) MessageManagerOld.Show(str).SetDistance(100).SetTime(1).SetPosition(ca.WorldToScreenPoint(worldPosition)).SetFontSize(28);
    }

    /// <summary>
    /// Picks a point beside the parent in its local space. Direction value 0 puts it on the
    /// negative x side and any other value on the positive side, 1 to 4 units across and 0 to 3
    /// along z. Example: random values 0.5 and 0.2 with direction 0 give local (-2.5, 0, 0.6),
    /// which is then converted to world space.
    /// </summary>
    public Vector3 GetRandomControlPos(Transform parent, WeaponDirection direction)
    {
        int dir = direction == 0 ? -1 : 1;
        Vector3 controlPos = Vector3.zero;
        controlPos.x = (Random.value*3 + 1)*dir;
        controlPos.z = Random.value*3;
        controlPos = parent.TransformPoint(controlPos);
        return controlPos;
    }

    /// <summary>
    /// Silent outside IN_GAME or when no AudioSource is given.
    /// </summary>
    public static void PlayHitSound(AudioSource au)
    {
        if (__Game__.Instance == null|| __Game__.Instance.CurrentGameState!=GameState.IN_GAME)
        {
            return;
        }
        if (au != null)
        {
            AudioManager.Instace.PlaySound(au, GetRandomHitSound(), 0.5f, 0, 1, true);
        }
    }

    public static int GetRandomHitSound()
    {
        // The integer Range excludes 3, so voice is 0, 1 or 2 and the default branch is not
        // reached.
        int voice = UnityEngine.Random.Range(0, 3);
        switch (voice)
        {
            case 0:
                return 40;
            case 1:
                return 41;
            case 2:
                return 42;
            default:
                return 42;
        }
    }
}
