/*
 * Turns this object toward the main camera every frame, in the mode picked by Type: copy the
 * camera's rotation, look at it, or face it with one axis of the offset flattened.
 */
using UnityEngine;

public class _BillBoard_UpdatePerFrame : MonoBehaviour {

	public enum BillBoardType
	{
		ByRotation,
		ByMove,
		ByMoveIgnoreY,
		ByMoveIgnoreX
	}

	public BillBoardType Type;
	private Transform _transform;
	private Transform _cameraTransform;
	private Vector3 _tmpVector = new Vector3();

	void    Start()
	{
		_transform = transform;
		_cameraTransform = Camera.main.transform;
	}

	void billboard_1()
	{
		// A copied camera rotation points the object's forward away from the viewer; the 180° turn
		// about its up axis turns its front toward the camera.
		_transform.rotation = _cameraTransform.rotation;
		_transform.Rotate(Vector3.up, 180);
	}

	void billboard_2()
	{
		_transform.LookAt(_cameraTransform.position);
	}

	void billboard_3()
	{
		// Zeroing y limits the turn to the vertical axis, so the object stays upright.
		_tmpVector.Set(transform.position.x - _cameraTransform.position.x, 0, transform.position.z - _cameraTransform.position.z);
		_transform.forward = -_tmpVector;
	}

	void billboard_4()
	{
		// Zeroing x limits turning to the y–z plane, around the world x axis.
		_tmpVector.Set(0, transform.position.y - _cameraTransform.position.y, transform.position.z - _cameraTransform.position.z);
		_transform.forward = -_tmpVector;
	}

    void	Update()
	{
		switch (Type) {
		case BillBoardType.ByRotation:
			billboard_1();
			break;
		case BillBoardType.ByMove:
			billboard_2();
			break;
		case BillBoardType.ByMoveIgnoreY:
			billboard_3();
			break;
		case BillBoardType.ByMoveIgnoreX:
			billboard_4();
			break;
		}
	}
}
