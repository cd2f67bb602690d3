/*
 * Drag control for a camera that either pans along x, clamped between _pos_min_X and _pos_max_X,
 * or orbits _target about its vertical axis while looking at it. Input is polled in Update. The UI
 * check only guards a drag that has not started yet, so a drag continues over UI. After each pan,
 * and on ResetToDefaultPos, the callback set by SetUpdateCall runs, so other code can follow the
 * camera position.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 银河世界相机移动
/// </summary>
public class _CameraMove_Galaxy : MonoBehaviour
{
    internal enum CameraMode
    {
        Move,
        Rotate,
    }

    private Action _updateCall;

    [Tooltip("相机移动灵敏度，越小越灵敏")]
    [SerializeField]
    private float Sen = 5f;

    /// <summary>
    /// Local position restored by ResetToDefaultPos; its z also pins the world z during pans.
    /// </summary>
    private Vector3 _defaultPos = new Vector3(-3, 0, 18);

    [SerializeField]
    private CameraMode _mode;

    [SerializeField]
    private float _rotateSpeed = 10f;

    [SerializeField]
    private int _pos_max_X;

    [SerializeField]
    private int _pos_min_X;

    [SerializeField]
    private int _pos_max_Z;

    [SerializeField]
    private int _pos_min_Z;

    [SerializeField]
    private Transform _target;

    [SerializeField]
    private Transform _cameraTransform;

    private bool _touching;

    private Vector3 _lastPosition;

    private EventSystem _eventSystem;

    public void SetDefaultPos()
    {
    }

    public void ResetToDefaultPos()
    {
        _cameraTransform.localPosition = _defaultPos;

        if (_updateCall != null) _updateCall();
    }

    public void SetUpdateCall(Action call)
    {
        _updateCall = call;
    }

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
    private void Update()
    {
        if (!_touching)
        {
            if (_eventSystem != null && _eventSystem.IsPointerOverGameObject())
            {
                return;
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            _touching = true;
            _lastPosition = Input.mousePosition;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            _touching = false;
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
            DoRotate();
        }
    }

    private void DoRotate()
    {
        Vector3 delta = Input.mousePosition - _lastPosition;
        _lastPosition = Input.mousePosition;

        var d = delta.x;
        // The offset is stored in target-local space. The target is turned by the angle just long
        // enough to convert the offset back to world space, then its rotation is restored, so only
        // the camera moves. Example: a 20-pixel drag at speed 10 orbits 2 degrees.
        var localPos = _target.InverseTransformVector(_cameraTransform.position - _target.position);

        var moveAngle = d * _rotateSpeed / 100f;

        var pE = _target.eulerAngles;
        pE.y += moveAngle;
        _target.eulerAngles = pE;

        var worldPos = _target.TransformVector(localPos);
        pE.y -= moveAngle;
        _target.eulerAngles = pE;

        _cameraTransform.position = _target.position + worldPos;
        _cameraTransform.LookAt(_target);
    }

    private void DoMove()
    {
        Vector3 delta = Input.mousePosition - _lastPosition;

        float xd = delta.x / Sen;

        float yd = delta.y / Sen;

        _lastPosition = Input.mousePosition;

        Vector3 pos = _cameraTransform.position;

        pos -= _cameraTransform.right * xd;

        var forward = _cameraTransform.forward * yd;

        forward.y = 0;

        pos -= forward;

        // Example: with min -10 and max 10, an x of 12 becomes 10.
        pos.x = Mathf.Max(_pos_min_X, Mathf.Min(_pos_max_X, pos.x));

        // z is reset on every pan, so only movement along x lasts.
        pos.z = _defaultPos.z;

        _cameraTransform.position = pos;

        if (_updateCall != null) _updateCall();
    }
}
