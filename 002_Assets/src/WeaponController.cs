/*
 * Schedules and fires one weapon's visual effect at a target. Update alternates between two
 * states: it takes the next delay from GetNextFireDelay, then waits on the timer for that delay
 * and calls Fire. Fire plays a sound and hands the shot to the matching subsystem on the
 * _BattleEffectSystem singleton. The first shot uses _firstFireDelay and later shots walk
 * _fireIntelvals; a negative delay halts firing until OnEnable resets the schedule. SetController
 * replaces the serialized settings from code.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class WeaponController : MonoBehaviour
{
	[SerializeField]
	private WeaponEffectType _weaponType;

	/// <summary>
	/// 首次开火间隔：秒
	/// </summary>
	[Tooltip("首次开火间隔：秒"),SerializeField]private float _firstFireDelay = 1;

	/// <summary>
	/// 首次开火之后的间隔：秒
	/// </summary>
	[Tooltip("首次开火之后的间隔：秒"),SerializeField]private float[] _fireIntelvals;

	/// <summary>
	/// 开火目标
	/// </summary>
	[Tooltip("开火目标"),SerializeField]private Transform _fireTarget;

	/// <summary>
	/// 是否需要显示命中效果
	/// </summary>
	[Tooltip("是否需要显示命中效果"),SerializeField]private bool _showHit = true;

	/// <summary>
	/// 效果等级
	/// </summary>
	private int _effectLevel = 1;

	/// <summary>
	/// 是否循环开火
	/// </summary>
	[Tooltip("是否循环开火"),SerializeField]private bool _loop;

	/// <summary>
	/// 小飞机抵达目标
	/// </summary>
	[Tooltip("航母小飞机抵达目标"), SerializeField]private Transform _flyTarget;

	private JDTimer _timer;

	/// <summary>
	/// 方向
	/// </summary>
	[Tooltip("方向：0-左，1-右")]
	[SerializeField]
	private WeaponDirection _direction;

	private Weapon _weapon;

	private bool _isFirstFire;

	private int _fireIndex;

	private bool _isFiring;

	private float _currentFireDelay;

	private FireInfo _lastFireInfo;

	private AudioSource _audioSource;

	// Use this for initialization
	void Awake ()
	{
		// Built once from the serialized type and direction. Fire switches on this copy, while
		// PlayFireSound reads _weaponType.
		_weapon = new Weapon
		{
			Direction = _direction,
			Transform = transform,
			Type = _weaponType
		};
		_timer = new JDTimer(1);
		// Reuses an AudioSource already on the object or adds one, and stops it from playing on
		// its own or repeating.
		_audioSource = gameObject.GetComponent<AudioSource>();
		if(_audioSource == null)
		{
			_audioSource = gameObject.AddComponent<AudioSource>();
		}
		_audioSource.playOnAwake = false;
		_audioSource.loop = false;
	}

	// Use this for initialization
	void Start ()
	{
		// Throws at startup when either singleton is absent, because the firing path dereferences
		// both without checks.
		if(_BattlePreload.Instance == null)
		{
			throw new Exception("Need _BattlerPreload!");
		}
		if(_BattleEffectSystem.Instance == null)
		{
			throw new Exception("Need _BattlerEffectSystem!");
		}
	}

	/// <summary>
	/// Awake has already created the timer by now. Re-enabling restarts the schedule from the first
	/// delay, including after firing was halted by a negative delay.
	/// </summary>
	void OnEnable()
	{
		_timer.Clear();
		_isFirstFire = true;
		_fireIndex = 0;
		_isFiring = false;
		_currentFireDelay = 0;
	}

	private void PlayFireSound()
	{
		// No sound plays outside the IN_GAME state, and Gun has no case, so it fires silently.
		if (__Game__.Instance == null|| __Game__.Instance.CurrentGameState!=GameState.IN_GAME)
		{
			return;
		}

		AudioManager am = AudioManager.Instace;

		switch (_weaponType)
		{
		case WeaponEffectType.MissileForOp:
		case WeaponEffectType.Missile:	 
			am.PlaySound(_audioSource,38,0.5f,0,1,true);		 
			break;

		case WeaponEffectType.AdvanceLaser:	 
		case WeaponEffectType.Laser:		 
			am.PlaySound(_audioSource,32,0.5f,0,1,true);
			break;

		case WeaponEffectType.Cannon:		 
			am.PlaySound(_audioSource,33,0.5f,0,1,true);
			break;

		case WeaponEffectType.Plane:
			am.PlaySound(_audioSource,1,0.5f,0,1,true);
			break;
		}
	}

	public void Fire()
	{
		Weapon weapon = _weapon;
		_BattleEffectSystem effectSystem = _BattleEffectSystem.Instance;
		PlayFireSound();
		// Cannon and MissileForOp shots are told not to track the target and to leave the hit
		// effect where it landed. Plane passes _flyTarget and _showHit straight to its system. A
		// type without a case throws.
		switch(weapon.Type)
		{
		case WeaponEffectType.Cannon:
			FireInfo fi = effectSystem.CannonSystem.Fire(weapon.Transform, _fireTarget, _effectLevel, null);
			fi.IsFollowTarget = false;
			fi.IsShowHitEffect = _showHit;
			fi.IsHitEffectFollowTarget = false;
			break;
		case WeaponEffectType.MissileForOp:
			Vector3 controlPos = _BattleEffectSystem.Instance.GetRandomControlPos(transform, weapon.Direction);
			float missileAcc = _BattleEffectSystem.Instance.MissileAcc;
			fi = effectSystem.MissileSystemForOp.Fire(weapon.Transform, controlPos, _fireTarget, _effectLevel, missileAcc, null);
			fi.IsShowHitEffect = _showHit;
			fi.IsFollowTarget = false;
			fi.IsHitEffectFollowTarget = false;
			break;
		case WeaponEffectType.Laser:
			effectSystem.LaserSystem.Fire(weapon.Transform, _fireTarget, _effectLevel, null);
			break;
		case WeaponEffectType.AdvanceLaser:
			effectSystem.AdvanceLaserSystem.Fire(weapon.Transform, _fireTarget, _effectLevel, null);
			break;
		case WeaponEffectType.Plane:
			controlPos = _BattleEffectSystem.Instance.GetRandomControlPos(transform, weapon.Direction);
			float planeAcc = _BattleEffectSystem.Instance.PlaneAcc;
			effectSystem.PlaneSystemForOp.Fire(weapon.Transform, controlPos, _flyTarget, _fireTarget, _effectLevel, planeAcc, null , _showHit);
			break;
		case WeaponEffectType.Gun:
			effectSystem.GunSystem.Fire(weapon.Transform, _fireTarget, _effectLevel, null);
			break;
		default:
			throw new Exception("Undefiend weaponEffectType: " + weapon.Type);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// A negative delay means the schedule is exhausted, so nothing happens until OnEnable.
		// Otherwise each pass either fires once the timer's AnyTime check accepts the current
		// delay, or, after a shot, fetches the next delay.
		if(_currentFireDelay < 0)
		{
			return;
		}
		if(_isFiring)
		{
			if(_timer.AnyTime(_currentFireDelay))
			{
				Fire();
				_isFiring = false;
			}
		}
		else
		{
			_currentFireDelay = GetNextFireDelay();
			_isFiring = true;
		}
	}

	/// <summary>
	/// 获取下一次开火的间隔
	/// </summary>
	private float GetNextFireDelay()
	{
		// Example with delay 2, intervals {0.2, 0.2, 3} and _loop true: the first shot comes after
		// 2, then shots follow 0.2, 0.2 and 3 apart, repeating. With _loop false, the fourth
		// request reaches the end of the list and returns -1. A null or empty list stops after the
		// first shot.
		if(_isFirstFire)
		{
			_isFirstFire = false;
			return _firstFireDelay;
		}
		if(_fireIntelvals != null && _fireIntelvals.Length > 0)
		{
			if(_fireIndex == _fireIntelvals.Length)
			{
				if(!_loop)
				{
					return -1;//关闭武器开火
				}
				_fireIndex = 0;
			}
			return _fireIntelvals[_fireIndex++];
		}
		return -1;
	}

	public void SetController(WeaponEffectType weaponType, Transform fireTarget, Transform flyTaregt, int effectLevel, float delay, float interval, WeaponDirection direct, bool loop = true,bool hint = true)
	{
		_weaponType = weaponType;
		_fireTarget = fireTarget;
		_flyTarget = flyTaregt;
		_firstFireDelay = delay; 
		_effectLevel = effectLevel;
		// Plane and MissileForOp get two 0.2-second gaps before the given interval. An interval
		// whose hundredfold truncates to zero, such as 0.005 (0.5 becomes 0), yields an empty
		// list, so only the first shot fires.
		if (weaponType == WeaponEffectType.Plane || weaponType == WeaponEffectType.MissileForOp)
		{
			//第一次三个小飞机，每0.2秒发射一个
			_fireIntelvals = ((int)(interval*100) == 0) ? new float[0] : new float[] { 0.2f,0.2f, interval };
		}
		else
		{
			_fireIntelvals = ((int)(interval*100) == 0) ? new float[0]:new float[]{interval};
		}
		_loop = loop;
		_showHit = hint;
		_direction = direct;
	}
}
