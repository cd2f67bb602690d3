/*
 * Drags the main camera over the ground with the pointer, keeps it inside a bounding rectangle and
 * lets it glide on after release. LateUpdate drives everything: it first applies inertia, then
 * handles a release, an ongoing drag or a new press. Positions are clamped by mapping them into a
 * ground-aligned frame built in Awake, clamping x and y there against _boundRect, and mapping them
 * back. The static Instance lets other objects ask whether the current press has become a drag.
 */
using UnityEngine;
using System;

public class _CityTouchMove : MonoBehaviour
{
    [Tooltip("屏幕拖动灵敏度, 值越大越灵敏")]
    [SerializeField]
    private float _sen = 2f;
    [Tooltip("惯性减速率, 值越小减速越快")]
    [SerializeField]
    private float _decelerationRate = 0.135f;
	[Tooltip("屏幕拖动边界框")]
	[SerializeField] Rect _boundRect;
    [SerializeField]
    [Tooltip("主相机")]
    Transform _cameraTransform;

    /// <summary>
    /// Total pixel path length the pointer has moved during the current press. It is reset on press
    /// and on release.
    /// </summary>
    private float _moveDistance;
    private Vector3 _initPosition;

    private bool _isTouchDown;
    private Vector3 _lastTouchPosition;

    Vector3 _lastCameraPosition;

    /// <summary>
    /// _mat maps world points into the ground frame: x along the camera's right, y along its
    /// flattened forward, with the origin at the start position. _matInverse maps them back.
    /// </summary>
    Matrix4x4 _mat;
    Matrix4x4 _matInverse;

    const float TouchSlop = 8f;

    Vector3 _velocity;

	readonly bool _enableInertia = true;

    public static _CityTouchMove Instance { get; private set; }

    public System.Action OnTouchDown;
    public System.Action OnTouchUp;

    public bool HasBeganDrag()
    {
        // _moveDistance adds pixel deltas, so it is compared against a slop in pixels.
        return _moveDistance > GLobal.DipToPix(TouchSlop);
    }

    void Awake()
    {
        // The last instance to wake becomes Instance, and OnDestroy clears it.
        Instance = this;
        _initPosition = _cameraTransform.position;
        
        Transform tr = _cameraTransform;
		Vector3 x = tr.right;
		Vector3 z = tr.forward;
		// Forward is flattened and normalized so the frame's second axis stays level even when the
		// camera is tilted. The third axis is their cross product.
		z.y = 0;
		z = z.normalized;
		Vector3 y = Vector3.Cross(x, z).normalized;
		
		Matrix4x4 mat = Matrix4x4.identity;
		mat.m00 = x.x;
		mat.m10 = x.y;
		mat.m20 = x.z;
		mat.m01 = z.x;
		mat.m11 = z.y;
		mat.m21 = z.z;
		mat.m02 = y.x;
		mat.m12 = y.y;
		mat.m22 = y.z;
        mat.m03 = _initPosition.x;
        mat.m13 = _initPosition.y;
        mat.m23 = _initPosition.z;
        _matInverse = mat;
        _mat = mat.inverse;
    }

    void OnDisable()
    {
        // Drops any pending press, stored positions and leftover velocity, so nothing resumes when
        // the component is enabled again.
        _isTouchDown = false;
        ClearTouchData();
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public void ResetPosition()
    {
        _cameraTransform.position = _initPosition;
    }

    Vector3 Trans(ref Vector3 pos)
    {
        return _mat.MultiplyPoint3x4(pos);
    }

    Vector3 InverseTrans(ref Vector3 tr)
    {
        return _matInverse.MultiplyPoint3x4(tr);
    }

    void ClearTouchData()
    {
        _velocity.Set(0, 0, 0);
        _lastTouchPosition.Set(0, 0, 0);
        _lastCameraPosition.Set(0, 0, 0);
    }

    void LateUpdate()
    {
		// Inertia runs before input handling. While dragging, it therefore measures the camera
		// move made by the previous frame's OnTouchMove.
		if (_enableInertia)
        HandleScroll();


        // The release is checked first, so it ends a drag in that frame. A new press is only taken
        // when no drag is active.
        if (Input.GetMouseButtonUp(0))
        {
            _isTouchDown = false;
            _moveDistance = 0;
            _lastTouchPosition.Set(0, 0, 0);

            if (OnTouchUp != null)
                OnTouchUp();
        }
        else if (_isTouchDown)
        {
            OnTouchMove();
        }
        else if (Input.GetMouseButtonDown(0))
        {
            ClearTouchData();
            _isTouchDown = _OnTouchDown();
        }

    }

    void HandleScroll()
    {
		float dt = Time.unscaledDeltaTime;
        if (!_isTouchDown && _velocity != Vector3.zero)
        {
            Vector3 pos = _cameraTransform.position;

            for (int i = 0; i < 3; ++i)
            {
                // Each axis decays by _decelerationRate per second of frame time. With 0.135,
                // speed falls to about 13.5% after one second, and components under 1 unit per
                // second snap to zero.
                _velocity[i] *= Mathf.Pow(_decelerationRate, dt);
                if (Mathf.Abs(_velocity[i]) < 1f)
                {
                    _velocity[i] = 0;
                }
                pos[i] += _velocity[i] * dt;
            }

            if (_velocity != Vector3.zero)
            {
                DoMove(ref pos);
            }
      }
        if (_isTouchDown)
        {
            // While dragging, velocity is a smoothed camera speed: displacement divided by dt,
            // blended in at rate dt*10. At 60 fps about a sixth of the new speed goes in each
            // frame.
            Vector3 delta = (_cameraTransform.position - _lastCameraPosition) / dt;
            _velocity = Vector3.Lerp(_velocity, delta, dt * 10);
            _lastCameraPosition = _cameraTransform.position;
        }
    }

    bool _OnTouchDown()
    {
        _moveDistance = 0;

        // A press that starts over UI is not taken as a camera drag, and OnTouchDown does not
        // fire.
        if (GLobal.IsTouchOnUI())
        {
            return false;
        }

        _lastTouchPosition = Input.mousePosition;
        _lastCameraPosition = _cameraTransform.position;

        if (OnTouchDown != null)
            OnTouchDown();

        return true;
    }

    void Move(Vector2 d)
    {
        // The screen delta is scaled by _sen*0.1, so with the default 2 a 10-pixel drag moves the
        // camera 2 units. The camera moves opposite the pointer, along its right and its flattened
        // forward.
        float dx = d.x * _sen * 0.1f;
        float dy = d.y * _sen * 0.1f;

        Vector3 pos = _cameraTransform.position;
        pos -= _cameraTransform.right * dx;

        Vector3 tmp = _cameraTransform.forward * dy;
        tmp.y = 0;
        pos -= tmp;

        DoMove(ref pos);
    }

    void DoMove(ref Vector3 pos)
    {
        // An out-of-bounds point is clamped on the ground frame's x and y, leaving the height axis
        // as it was, and is then mapped back to world space.
        Vector3 tr = Trans(ref pos);
        if (!_boundRect.Contains(tr))
        {
            tr.x = Math.Min(Math.Max(_boundRect.xMin, tr.x), _boundRect.xMax);
            tr.y = Math.Min(Math.Max(_boundRect.yMin, tr.y), _boundRect.yMax);
            pos = InverseTrans(ref tr);
        }

        _cameraTransform.position = pos;
    }

    void OnTouchMove()
    {
        Vector3 v = (Input.mousePosition - _lastTouchPosition);
        // Tiny moves are skipped without updating the last position, so small deltas add up until
        // they pass the threshold.
        if (v.sqrMagnitude < 0.0001f)
        {
            // 移动距离太小， 没必要move, 给个阈值，减少相机移动
            return;
        }
        _lastTouchPosition = Input.mousePosition;
        
        // This is path length, so back-and-forth jitter also counts toward the drag slop.
        _moveDistance += v.magnitude;

        Move(v);
    }

    /// <summary>
    /// Ends the press and the glide without firing OnTouchUp. A button still held is not dragged
    /// again until it is pressed anew.
    /// </summary>
    public void StopMove()
    {
        _isTouchDown = false;
        _moveDistance = 0;
        _velocity = Vector3.zero;
    }

	/// 计算 相机移动开始动作 将会 移动 到的位置 
	/// Calculates the position the camera should move to when a move starts
	public Vector3 GetMoveFinalPos(Vector3 pos)
	{
        // Uses the same clamp as DoMove without moving the camera. An in-bounds position comes
        // back unchanged.
        Vector3 tr = Trans(ref pos);
        if (_boundRect.Contains(Trans(ref pos)))
        {
            return pos;
        }

        tr.x = Math.Min(Math.Max(_boundRect.xMin, tr.x), _boundRect.xMax);
        tr.y = Math.Min(Math.Max(_boundRect.yMin, tr.y), _boundRect.yMax);
        return InverseTrans(ref tr);
    }
}
