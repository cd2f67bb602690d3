/*
 * Spins the attached UI element about its forward axis at _rzSpeed degrees per second, scaled by
 * frame time so the speed does not depend on frame rate.
 */
using UnityEngine;

public class _GalaxyRotate : MonoBehaviour {
	private RectTransform _rectTsm;
	[SerializeField]
	private float _rzSpeed;
	private float _lastFrameTime;
	private float _lastRz = 0;
	private void Start() {
		_rectTsm = gameObject.GetComponent<RectTransform>();
		_lastRz = _rectTsm.localRotation.z;
	}

	private void Update() {
		_lastRz += Time.deltaTime * _rzSpeed;
		_rectTsm.Rotate(Vector3.forward * Time.deltaTime * _rzSpeed);
	}
}
