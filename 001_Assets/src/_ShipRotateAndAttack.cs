/*
 * Plays a display animation for a ship model. It slides the ship from an offset to the origin and
 * fires its weapons on arrival. After a pause it spins the ship root one full turn at a time,
 * firing after each turn. StartAnimation resets the pose and builds the intro sequence. Each lap
 * is a new sequence stored in _rotateTweener, so Clear must kill it, destroy the added
 * WeaponController components and stop the effect system's coroutines. The first Shot only
 * attaches and configures controllers without calling Fire; every later Shot fires them.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class _ShipRotateAndAttack : JDBehaviour
{
	private float RotateTime = 10f;

	/// <summary>
	/// Base Y angle of the ship root; RotateSelf adds 360 degrees relative to the current angle, so
	/// each lap ends back at this angle.
	/// </summary>
	private readonly Vector3 _rotateValue = new Vector3(0f, -145f, 0f);

	/// <summary>
	/// Offset the ship starts from; ShipReachTween moves it from here to _targetShipPos.
	/// </summary>
	private readonly Vector3 _originShipPos = new Vector3(0.3f, 0.4f, -5f);

	private readonly Vector3 _targetShipPos = new Vector3(0f, 0f, 0f);

	private float DelayTime3 = 2.5f;

	private float ShipReachTime = 1.5f;

	private float ShotDelayTime = 2.5f;

	private _BattleEffectSystem _effectSystem;

	private GameObject _ship;

	private GameObject _shipRoot;

	private Transform _fireTarget;

	private Transform _planeTarget1;

	private Transform _planeTarget2;

	/// <summary>
	/// Holds the sequence that Clear and ShowShipRotateTween kill: first the intro sequence, then
	/// each lap sequence in turn.
	/// </summary>
	private Sequence _rotateTweener;

	private int _shipId;

	private int _effectLevel = 1;

	/// <summary>
	/// Filled on the first Shot and reused by later ones; Clear destroys the components and empties
	/// the list, so the next Shot attaches new ones.
	/// </summary>
	private readonly List<WeaponController> _weaponControllers = new List<WeaponController>();

	public override void Awake()
	{
		_effectSystem = transform.Find<_BattleEffectSystem>("BattleRuntime");

		_shipRoot = transform.Find("Ship").gameObject;
		_fireTarget = transform.Find<Transform>("FireTarget");
		_planeTarget1 = transform.Find<Transform>("PlaneTarget1");
		_planeTarget2 = transform.Find<Transform>("PlaneTarget2");
	}

	private void StartSequence()
	{
		// Intro timing is a 1.5 s ease-out move, Shot on arrival, a 2.5 s pause, then the first
		// lap. ShowShipRotateTween runs while this sequence is built, before the assignment, so
		// afterwards _rotateTweener refers to this outer sequence.
		_rotateTweener = DOTween.Sequence()
			.Append(ShipReachTween().OnComplete(Shot))
			.AppendInterval(DelayTime3)
			.Append(ShowShipRotateTween());
	}

	private void ResetRotation()
	{
		// Puts the ship back at its start offset and the root at its base angle before any tween
		// starts, so a repeated call begins from the same pose.
		_ship.transform.localPosition = _originShipPos;
		_shipRoot.transform.localEulerAngles = _rotateValue;
	}

	public void Clear()
	{
		_effectSystem.StopAllCoroutines();

		for (int i = 0; i < _weaponControllers.Count; i++)
		{
			// Destroys only the WeaponController components that Shot added; the weapon
			// GameObjects themselves stay.
			Object.Destroy(_weaponControllers[i]);
		}
		_weaponControllers.Clear();

		// Killing the stored sequence ends the loop; otherwise each lap's OnComplete would keep
		// building a new lap.
		if (_rotateTweener != null)
		{
			_rotateTweener.Kill();
			_rotateTweener = null;
		}
	}

	/// <summary>
	/// 启动动画
	/// </summary>
	/// <param name="ship">Ship.</param>
	public void StartAnimation(GameObject ship, int shipid)
	{
		_ship = ship;
		_shipId = shipid;

		//重设角度
		ResetRotation();

		if (_ship != null)
		{
			StartSequence();
		}
	}

	/// <summary>
	/// 开始飞向目标
	/// </summary>
	private Tweener ShipReachTween()
	{
		return _ship.transform.DOLocalMove(_targetShipPos, ShipReachTime).SetEase(Ease.OutExpo);
	}

	/// <summary>
	/// 舰船旋转
	/// </summary>
	private Tween RotateSelf()
	{
		return _shipRoot.transform.DORotate(new Vector3(0, 360, 0), RotateTime, RotateMode.LocalAxisAdd);
	}

	/// <summary>
	/// 舰船自身旋转
	/// </summary>
	/// <returns>The ship rotate tween.</returns>
	private Tween ShowShipRotateTween()
	{
		if (_rotateTweener != null)
		{
			_rotateTweener.Kill();
			_rotateTweener = null;
		}

		// One lap is a linear 10 s, 360-degree turn on the local Y axis, then Shot, then a 2.5 s
		// pause; OnComplete then builds the next lap. Any previous lap is killed first so only one
		// is stored.
		_rotateTweener = (Sequence)DOTween.Sequence()
			.Append(RotateSelf().SetEase(Ease.Linear).OnComplete(Shot))
			.AppendInterval(ShotDelayTime)
			.OnComplete(() => ShowShipRotateTween());

		return _rotateTweener;
	}

	/// <summary>
	/// 开火
	/// </summary>
	private void Shot()
	{
		// On the first call, controllers are attached to the Weapon children and configured with
		// speed 0 and delay 0; Fire is not called on this path.
		if (_weaponControllers.Count == 0)
		{
			//初始化开火组件
			Transform weapon = _ship.transform.FindChild("Weapon");
			// The weapon object stays inactive while components are added and configured, and is
			// reactivated only after setup.
			weapon.gameObject.SetActive(false);
			// Ship type minus one gives the effect value, so ship type 3 gives enum value 2.
			WeaponEffectType weaponEffect = (WeaponEffectType)(Cfg.Ship.GetShipType(_shipId) - 1);
			int speed = 0;
			int delay = 0;

			WeaponController weaponInfo = weapon.GetChild(0).gameObject.AddComponent<WeaponController>();
			weaponInfo.SetController(weaponEffect, _fireTarget, _planeTarget1, _effectLevel, speed, delay, WeaponDirection.Left, false, true);
			_weaponControllers.Add(weaponInfo);

			// A second child gets a right-side controller aimed at PlaneTarget2; a ship with one
			// weapon child gets only the left controller.
			if (weapon.childCount >= 2)
			{
				WeaponController weaponInfo2 = weapon.GetChild(1).gameObject.AddComponent<WeaponController>();
				weaponInfo2.SetController(weaponEffect, _fireTarget, _planeTarget2, _effectLevel, speed, delay, WeaponDirection.Right, false, true);

				_weaponControllers.Add(weaponInfo2);
			}

			weapon.gameObject.SetActive(true);
		}
		else
		{
			for (int i = 0; i < _weaponControllers.Count; i++)
			{
				_weaponControllers[i].Fire();
			}
		}
	}
}
