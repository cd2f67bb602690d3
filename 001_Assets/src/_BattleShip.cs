/*
 * Wraps a ship Transform for battle playback: the constructor reads weapon mounts from child 0 and
 * hit points from child 1, and Refresh loads a P_ShipFightingInfo, derives seat, side, HP and ship
 * type, builds one Weapon per mount and picks a fire mode from the type. Fire plays the type's
 * sound and then fires the weapons together, one at a time, or in pairs, sending each shot through
 * the matching system on _BattleEffectSystem.Instance. In every mode onHit is handed to at most
 * one shot. Refresh must run before Fire, since Info, weapons and fire mode are set there.
 */
using System;

public class _BattleShip
{
    public enum FireModeType
    {
        OneByOne,
        TwoByTwo,
        AllInOne
    }

    [Serializable]
    public class FireMode
    {
        public FireModeType Type;
        public float FireInterval;
    }
    /// <summary>
    /// Rebuilt by InitFireMode on every Refresh from the current ShipType.
    /// </summary>
    private FireMode _shipFireMode;

    /// <summary>
    /// Child order fixes each weapon's index, its firing order, its direction parity and its plane
    /// offset row.
    /// </summary>
    private UnityEngine.Transform[] _weaponNodes;

    /// <summary>
    /// Starts at Info.hp_before on Refresh and is changed only through AddHp, which keeps it at 0
    /// or above.
    /// </summary>
    private int _currentHp;
    private _BattleShipUi _ui;

    private Weapon[] _weapons;

    /// <summary>
    /// Taken from the uuid's ten-thousands: uuid 10003 gives side 1, 20005 gives side 2.
    /// </summary>
    public int VsSide { get; private set; }

    public UnityEngine.Transform[] HitPosition { get; private set; }

    public int ShipType { get; private set; }

    public P_ShipFightingInfo Info { get; private set; }

    public bool IsDieing { get; set; }

    public int AimedCount { get; set; }

    /// <summary>
    /// Packs row and column as row * 10 + col, so row 2, column 3 becomes 23.
    /// </summary>
    public int PositionIndex { get; set; }

    // ------Audio-------
    private UnityEngine.AudioSource _audioSource;
    // ------Audio-------

    private void Awake()
    {
        InitWeaponNodes();
        InitHitNodes();
        InitAudioSource();
    }

    /// <summary>
    /// Static, so it applies to every ship; it is read one frame after InitUi, and UI already shown
    /// stays visible if it is set later.
    /// </summary>
    public static bool HideShipUI;

    private void InitUi()
    {
        // Subtracting one turns the configured ship type into the index GetShipUi expects, so type
        // 2 uses index 1.
        int shipType = Cfg.Ship.GetShipType(Info.ship_id) - 1;
        _ui = _BattlePreload.Instance.GetShipUi(shipType, VsSide);
        _ui.transform.SetParent(transform, false);

        string shipName = Cfg.Ship.GetShipName(Info.ship_id);
        UnityEngine.Color quaColor = _ColorConfig.GetQuaColor(Info.qua);
        _ui.InitUI(shipName, quaColor);
        _ui.RefreshHp(_currentHp, Info.hp_max);

        _ui.gameObject.SetActive(false);
        // The UI is built hidden and revealed next frame by ShowUi, which checks HideShipUI at
        // that moment.
        _Scheduler.Instance.PerformInNextFrame(ShowUi);
    }

    private void ShowUi()
    {
        if (!HideShipUI)
        {
            _ui.gameObject.SetActive(true);
            _ui.Update();
        }
    }

    // 初始化命中坐标点
    private void InitHitNodes()
    {
        // The defender's HitPosition is indexed by the attacker's weapon index for plane and
        // torpedo shots, so it needs at least as many children as that attacker has weapons.
        var hitRoot = transform.GetChild(1);
        int childCount = hitRoot.childCount;
        HitPosition = new UnityEngine.Transform[childCount];

        for (int i = 0; i < childCount; i++)
        {
            HitPosition[i] = hitRoot.GetChild(i);

            // ------Audio-------
            var component = HitPosition[i].GetComponent<UnityEngine.AudioSource>();
            if (component == null)
            {
                component = HitPosition[i].gameObject.AddComponent<UnityEngine.AudioSource>();
            }
            // An existing source is reused rather than duplicated; either way it does not play on
            // its own.
            component.playOnAwake = false;
            // ------Audio-------
        }
    }

    // 初始化武器坐标点
    private void InitWeaponNodes()
    {
        // Mount points are read once in the constructor; Refresh builds weapons from this array
        // each time.
        var weaponRoot = transform.GetChild(0);
        int childCount = weaponRoot.childCount;
        _weaponNodes = new UnityEngine.Transform[childCount];

        for (int i = 0; i < childCount; i++)
        {
            var point = weaponRoot.GetChild(i);
            _weaponNodes[i] = point;
        }
    }

    // ------Audio-------
    private void InitAudioSource()
    {
        _audioSource = transform.gameObject.GetComponent<UnityEngine.AudioSource>();
        if (_audioSource == null)
        {
            _audioSource = transform.gameObject.AddComponent<UnityEngine.AudioSource>();
        }
        _audioSource.playOnAwake = false;
    }
    // ------Audio-------
    public void Refresh(P_ShipFightingInfo ship, int vsSide)
    {
        Info = ship;
        PositionIndex = ship.row * 10 + ship.col;
        _currentHp = Info.hp_before;
        ShipType = Cfg.Ship.GetShipType(ship.ship_id);
        VsSide = ship.ship_uuid / 10000;
        // SetupWeapon and InitFireMode both read ShipType, so it has to be assigned above before
        // they run.
        SetupWeapon();

        InitFireMode();

        // Type 99 ships skip InitUi, so they never get their own UI from this call.
        if (ShipType != 99) { InitUi(); }
    }

    private void InitFireMode()
    {
        // A fresh FireMode is made each time; AllInOne types leave FireInterval at 0 because that
        // mode ignores it.
        _shipFireMode = new FireMode();
        switch (ShipType)
        {
            case 1:
            case 3:
            case 4: _shipFireMode.Type = FireModeType.AllInOne; break;
            case 2:
                _shipFireMode.Type = FireModeType.OneByOne;
                _shipFireMode.FireInterval = 0.15f;
                break;
            case 5:
                _shipFireMode.Type = FireModeType.TwoByTwo;
                _shipFireMode.FireInterval = 0.1f;
                break;
            case 99: _shipFireMode.Type = FireModeType.AllInOne; break;
            default:
                // An unknown ship type fails here, during Refresh, rather than later in Fire.
                throw new Exception("Undefined shipFireMode, shipType = " + ShipType);
        }
    }

    #region Interface

    public UnityEngine.Transform transform { get; private set; }

    public _BattleShip(UnityEngine.Transform t)
    {
        transform = t;
        InitRef();
        Awake();
    }

    private void InitRef() { }

    // 战船类型->武器类型
    private WeaponEffectType GetShipWeaponType()
    {
        // Types outside 1 to 5, including 99, keep this cast of -1, which matches no case in
        // GetWeaponFireTarget, so it falls back to the defender's root.
        WeaponEffectType weaponType = (WeaponEffectType)(-1);
        switch (ShipType)
        {
            case 1: weaponType = WeaponEffectType.Cannon; break;
            case 2: weaponType = WeaponEffectType.TorpedoSubmarine; break;
            case 3: weaponType = WeaponEffectType.Laser; break;
            case 4: weaponType = WeaponEffectType.AdvLaser; break;
            case 5: weaponType = WeaponEffectType.Plane; break;
        }
        return weaponType;
    }

    private void SetupWeapon()
    {
        WeaponEffectType weaponType = GetShipWeaponType();
        _weapons = new Weapon[_weaponNodes.Length];
        for (int i = 0; i < _weaponNodes.Length; i++)
        {
            var node = _weaponNodes[i];
            // i % 2 alternates the direction cast from 0 and 1, so mounts 0, 2 and 4 share one
            // direction and 1, 3 and 5 the other.
            Weapon weapon = new Weapon() { Direction = (WeaponDirection)(i % 2), Transform = node, Type = weaponType };
            _weapons[i] = weapon;
        }
    }

    /// <summary>
    /// The signed amount is added and the result clamped: 50 HP with -80 ends at 0, which IsDead
    /// treats as dead.
    /// </summary>
    public void AddHp(int dmg) { _currentHp += dmg; _currentHp = Math.Max(_currentHp, 0); }
    public int GetCurrentHp() { return _currentHp; }

    public void RefreshHpBar() { _ui.RefreshHp(_currentHp, Info.hp_max); }

    public void OnCameraSwitch() { _ui.OnCamreaSwitch(); }
    public void OnShowNameText() { _ui.OnShowNameText(); }
    public void OnHideShipText() { _ui.OnHideShipText(); }

    public bool IsDead() { return _currentHp <= 0; }

    private void DoFire(int weaponIndex, _BattleShip defShip, Action onHit)
    {
        Weapon weapon = _weapons[weaponIndex];
        // The target is chosen per weapon index, since plane and torpedo shots each aim at their
        // own hit point on the defender.
        UnityEngine.Transform dest = GetWeaponFireTarget(weaponIndex, defShip);

        _BattleEffectSystem system = _BattleEffectSystem.Instance;
        switch (weapon.Type)
        {
            case WeaponEffectType.Cannon:
                system.CannonSystem.Fire(weapon.Transform, dest, Info.EffectLevel, onHit, true);
                break;
            case WeaponEffectType.TorpedoSubmarine:
                system.MissileSystem.Fire(weapon.Direction, weapon.Transform, dest, Info.EffectLevel, system.MissileAcc, onHit);
                break;
            case WeaponEffectType.Laser:
                system.LaserSystem.Fire(weapon.Transform, dest, Info.EffectLevel, onHit);
                break;
            case WeaponEffectType.AdvLaser:
                ((LaserSystem)system.AdvanceLaserSystem).Fire(weapon.Transform, dest, Info.EffectLevel, onHit);
                break;
            case WeaponEffectType.Plane:
                // Planes also get a fly-out offset built from the mount's direction and index
                // pair.
                var flyTarget = GetPlaneFlyVector(defShip.transform, weapon.Direction, weaponIndex);
                var planeAcc = system.PlaneAcc;
                system.PlaneSystem.Fire(weapon.Direction, weapon.Transform, flyTarget, dest, Info.EffectLevel, planeAcc, onHit, true);
                break;
            default:
                throw new Exception("Undefined WeaponEffectType of battleShip fire: " + weapon.Type);
        }
    }

    /// <summary>
    /// One offset row per mount pair: weaponIndex / 2 picks the row, so at most six plane mounts
    /// are covered.
    /// </summary>
    private static readonly UnityEngine.Vector3[] _offset = new UnityEngine.Vector3[]
    {
        new UnityEngine.Vector3(-1.72f, 0, 0.92f),
        new UnityEngine.Vector3(-1.56f, 0,-0.39f),
        new UnityEngine.Vector3(-1.08f, 0,-1.54f),
    };

    private UnityEngine.Vector3 GetPlaneFlyVector(UnityEngine.Transform target, WeaponDirection weaponDirection, int weaponIndex)
    {
        // Indices above 5 have no row in _offset and are rejected.
        if (weaponIndex + 1 > _offset.Length * 2)
        {
            throw new Exception("Undefined planeWeapon flyTarget offset, weaponIndex = " + weaponIndex);
        }

        // Index 2 or 3 uses _offset[1]: Left gives (1.56, 0, 0.39), any other direction gives
        // (-1.56, 0, 0.39); the result starts from zero, so it is an offset, not a world position.
        int dirFactor = weaponDirection == WeaponDirection.Left ? -1 : 1;
        UnityEngine.Vector3 offset = UnityEngine.Vector3.zero;
        var offsetDirection = _offset[weaponIndex / 2];
        offset.x += dirFactor * offsetDirection.x;
        offset.z -= offsetDirection.z;
        return offset;
    }

    // 武器目标位置
    private UnityEngine.Transform GetWeaponFireTarget(int weaponIndex, _BattleShip defShip)
    {
        UnityEngine.Transform target = defShip.transform;
        switch (GetShipWeaponType())
        {
            case WeaponEffectType.Plane:
            case WeaponEffectType.TorpedoSubmarine:
                target = defShip.HitPosition[weaponIndex];
                break;
        }
        return target;
    }

    private void PlayFireSound()
    {
        // With no Game instance the shot fires without sound.
        if (Game.Instance == null) return;
        switch (ShipType)
        {
            case 1: Game.Instance.AudioManager.PlaySound(_audioSource, 38, 0.5f, 0f, 1f, true); break;
            case 2: Game.Instance.AudioManager.PlaySound(_audioSource, 33, 0.5f, 0f, 1f, true); break;
            case 3: Game.Instance.AudioManager.PlaySound(_audioSource, 32, 0.5f, 0f, 1f, true); break;
            case 4: Game.Instance.AudioManager.PlaySound(_audioSource, 39, 0.5f, 0f, 1f, true); break;
            // Types 5 and 99 fire silently; the others play their clip through the ship's own
            // AudioSource.
            case 5: break;
            case 99: break;
        }
    }

    public void Fire(_BattleShip defShip, Action onHit)
    {
        // The sound plays once per Fire call, before any delayed shots of the volley.
        PlayFireSound();
        switch (_shipFireMode.Type)
        {
            case FireModeType.OneByOne:
                FireOneByOne(_shipFireMode.FireInterval, defShip, onHit);
                break;
            case FireModeType.TwoByTwo:
                FireTwoByTwo(_shipFireMode.FireInterval, defShip, onHit);
                break;
            case FireModeType.AllInOne:
                FireAllInOne(defShip, onHit);
                break;
            default:
                throw new Exception("undefined ShipFireMode: " + _shipFireMode.Type);
        }
    }

    // 一齐开火
    private void FireAllInOne(_BattleShip defShip, Action onHit)
    {
        for (int i = 0; i < _weapons.Length; i++)
        {
            // Every mount fires in the same call; only the last shot carries onHit.
            if (i == _weapons.Length - 1)
            {
                DoFire(i, defShip, onHit);
            }
            else
            {
                DoFire(i, defShip, null);
            }
        }
    }

    // 两对交替开火
    private void FireTwoByTwo(float fireInterval, _BattleShip defShip, Action onHit)
    {
        // With 4 weapons and a 0.1 s interval, mounts 0 and 1 fire now with onHit on mount 0, and
        // mounts 2 and 3 fire after 0.2 s; each pass uses two indices, so an even weapon count is
        // expected.
        for (int i = 0; i < _weapons.Length; i++)
        {
            if (i == 0)
            {
                DoFire(i, defShip, onHit);
                DoFire(i + 1, defShip, null);
                i++;
            }
            else
            {
                // The copy keeps each delayed closure on its own index, since the for-loop
                // variable is shared across iterations and would be read at its final value.
                var f = i;
                _Battle.Instance.Delay(i * fireInterval, () =>
                {
                    DoFire(f, defShip, null);
                    DoFire(f + 1, defShip, null);
                });
                i++;
            }
        }
    }

    // 一个个交替开火
    private void FireOneByOne(float fireInterval, _BattleShip defShip, Action onHit)
    {
        for (int i = 0; i < _weapons.Length; i++)
        {
            if (i == 0)
            {
                // The first shot carries onHit only when it is the ship's single weapon.
                DoFire(i, defShip, _weapons.Length == 1 ? onHit : null);
            }
            else
            {
                var f = i;
                // Weapon i fires i * fireInterval seconds after the call: 3 weapons at 0.15 s fire
                // at 0, 0.15 and 0.30 s.
                _Battle.Instance.Delay(i * fireInterval, () =>
                {
                    // With several weapons the last delayed shot carries onHit, so the callback
                    // follows the end of the volley.
                    if (f == _weapons.Length - 1)
                    {
                        DoFire(f, defShip, onHit);
                    }
                    else
                    {
                        DoFire(f, defShip, null);
                    }
                });
            }
        }
    }
    #endregion
}
