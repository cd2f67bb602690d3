/*
 * Polls the primary button in LateUpdate to pan or spin a camera rig while it is dragged, and does
 * nothing while the pointer is over a UI element. Move mode pans _cameraTransform along its right
 * and flattened forward directions. Rotate mode turns _parent about its own up axis by the
 * horizontal drag. The TouchDown, TouchUp and TouchMove events report each stage, and ResetRotate
 * and StopRotate start or kill a DOTween rotation on the parent.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 移动相机
/// </summary>
public class _CameraMove : MonoBehaviour
{
	internal enum CameraMode
	{
		Move,
		Rotate,
	}

	[Tooltip("相机移动灵敏度，越小越灵敏")]
	public float Sen = 5f;

	[SerializeField]
	private CameraMode _mode;

	[SerializeField]
	private Transform _cameraTransform;

	[SerializeField]
	private float _rotateSpeed = 10f;

	[SerializeField]
	private float _autoRotateSpeed;

	[SerializeField]
	private Transform _parent;

	private bool _touching;

	private Vector3 _lastPosition;

	private EventSystem _eventSystem;

	public event Action TouchDown;

	public event Action TouchUp;

	public event Action TouchMove;

	// Use this for initialization
	private void Start()
	{
		_eventSystem = EventSystem.current;


		if (_cameraTransform == null)
		{
			_cameraTransform = transform;
		}
	}

	// Update is called once per frame
	private void LateUpdate()
	{
		// Over UI the drag ends without raising TouchUp, and a press on that frame is ignored.
		if (_eventSystem != null && _eventSystem.IsPointerOverGameObject())
		{
			_touching = false;
			return;

		}
		if (Input.GetMouseButtonDown(0))
		{
			_touching = true;
			_lastPosition = Input.mousePosition;

			OnTouchDown();
		}
		else if (Input.GetMouseButtonUp(0))
		{
			_touching = false;

			OnTouchUp();
		}
		else if (_touching)
		{
			OnTouchMove();
		}
	}

	private void OnTouchMove()
	{
		if (_mode == CameraMode.Move)
		{
			DoMove();
		}
		else
		{
			Rotate();
		}

		if (TouchMove != null)
		{
			TouchMove();
		}
	}

	private void Rotate()
	{
		Vector3 delta = Input.mousePosition - _lastPosition;
		_lastPosition = Input.mousePosition;

		var d = delta.x;

		// Example: a 50-pixel horizontal drag at _rotateSpeed 10 turns 5 degrees.
		var moveAngle = d * _rotateSpeed / 100f;

		DoRotate(moveAngle);
	}

	private void DoRotate(float angle)
	{
		_parent.Rotate(Vector3.up, angle);
	}



	private void DoMove()
	{
		Vector3 delta = Input.mousePosition - _lastPosition;

		// A larger Sen means less movement: with Sen 5, a 100-pixel drag moves 20 units.
		float xd = delta.x / Sen;

		float yd = delta.y / Sen;

		_lastPosition = Input.mousePosition;

		Vector3 pos = _cameraTransform.position;

		pos -= _cameraTransform.right * xd;

		Vector3 forward = _cameraTransform.forward * yd ;

		// Dropping y keeps a vertical drag from changing the camera's height. Subtracting the
		// offsets makes the view follow the pointer like a grab.
		forward.y = 0;

		pos -= forward;

		_cameraTransform.position = pos;
	}

	protected virtual void OnTouchDown()
	{
		if (TouchDown != null)
		{
			TouchDown();
		}
	}

	protected virtual void OnTouchUp()
	{
		if (TouchUp != null)
		{
			TouchUp();
		}
	}

	public void ResetRotate()
	{
		// Tweens back to zero local rotation over one second; StopRotate kills any tween still
		// running on the parent.
		_parent.DOLocalRotate(Vector3.zero, 1f).SetEase(Ease.InOutSine);
	}

	public void StopRotate()
	{
		_parent.DOKill();
	}
}
