/*
 * Spins a ship root endlessly for display, without moving or firing. StartAnimation zeroes the
 * ship's local position, sets the root to its base angle and starts a 10 s linear full turn whose
 * completion starts the next turn. Clear kills the current turn, which ends the loop.
 */
using DG.Tweening;
using UnityEngine;

public class _ShipRotateOnly
{
	private float RotateTime = 10f;

	private readonly Vector3 _rotateValue = new Vector3(0f, -145f, 0f);

	[SerializeField]
	private GameObject _shipRoot;

	private GameObject _ship;

	private Tween _rotateTweener;

	public Transform transform { get; set; }

	public _ShipRotateOnly(Transform trans)
	{
		transform = trans;
		_shipRoot = trans.Find("Ship").gameObject;
	}

	private void ResetRotation()
	{
		_ship.transform.localPosition = Vector3.zero;
		_shipRoot.transform.localEulerAngles = _rotateValue;
	}

	public void Clear()
	{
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
	public void StartAnimation(GameObject ship)
	{
		_ship = ship;

		//重设角度
		ResetRotation();

		if (_ship != null)
		{
			ShowShipRotateTween();
		}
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
	private void ShowShipRotateTween()
	{
		if (_rotateTweener != null)
		{
			_rotateTweener.Kill();
			_rotateTweener = null;
		}

		// Each finished turn calls this method again, which kills the stored tween and stores a
		// fresh turn in _rotateTweener.
		_rotateTweener = RotateSelf().SetEase(Ease.Linear).OnComplete(ShowShipRotateTween);
	}
}
