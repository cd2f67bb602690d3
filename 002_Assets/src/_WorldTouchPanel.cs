/*
 * Forwards primary-button press, hold and release to the three callbacks given to Init, polling in
 * Update; nothing fires before Init. Unlike the camera scripts, it does not check for UI under the
 * pointer.
 */
using System;
using UnityEngine;

public class _WorldTouchPanel : MonoBehaviour
{
	private bool _touching;

	private Action _callTouchDown;

	private Action _callTouchMove;

	private Action _callTouchUp;

	private bool _isInit;

	public void Init(Action down, Action move, Action up)
	{
		_callTouchDown = down;

		_callTouchMove = move;

		_callTouchUp = up;

		_isInit = true;
	}

	private void OnTouchDown()
	{
		// The callbacks are called without null checks, so Init needs three non-null actions.
		if (_isInit) _callTouchDown();
	}

	private void OnTouchMove()
	{
		if (_isInit) _callTouchMove();
	}

	private void OnTouchUp()
	{

		if (_isInit) _callTouchUp();
	}

	private void Update()
	{
		if (!_isInit) return;
		if (Input.GetMouseButtonDown(0))
		{
			OnTouchDown();
			_touching = true;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			OnTouchUp();
			_touching = false;
		}
		else if (_touching)
		{
			OnTouchMove();
		}
	}
}
