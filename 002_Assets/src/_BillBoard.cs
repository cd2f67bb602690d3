/*
 * Turns this object each frame to face the main camera, using one of four modes chosen by Type;
 * the camera Transform is looked up only when missing and then cached.
 */
using UnityEngine;

public class _BillBoard : MonoBehaviour
{
    public enum BillBoardType
    {
        ByRotation,
        ByMove,
        ByMoveIgnoreY,
        ByMoveIgnoreX
    }

    public BillBoardType Type = BillBoardType.ByRotation;

    private Transform _transform;
    // 相机的Transform
    private Transform _cameraTransform;
    private Vector3 _tmpVector = new Vector3();

    /// <summary>
    /// 初始化时获得Transform,避免使用属性时反复调用Transform的Getter
    /// </summary>
    void Start()
    {
        this._transform = this.transform;
    }

    /// <summary>
    /// 根据画面的上右方向来调整图标方向
    /// </summary>
    private void billboard_1()
    {
        _transform.rotation = _cameraTransform.rotation;
        // Copying the camera rotation points forward away from the viewer, so the half turn about
        // local up makes forward face the camera.
        _transform.Rotate(Vector3.up, 180);
    }

    /// <summary>
    /// 根据运动的方向调整图标朝向
    /// </summary>
    private void billboard_2()
    {
        _transform.LookAt(_cameraTransform.position);
    }

    /// <summary>
    /// 根据运动方向调整图标的朝向,但忽略Y方向,可做轨道锁定
    /// </summary>
    private void billboard_3()
    {
        // Drops the Y difference so the object only turns horizontally: at (0,0,5) with the camera
        // at (0,2,0), forward becomes (0,0,-5).
        _tmpVector.Set(this.transform.position.x - _cameraTransform.position.x, 0, this.transform.position.z - _cameraTransform.position.z);
        _transform.forward = -_tmpVector;
    }

    private void billboard_4()
    {
        // Same idea in the YZ plane: the X difference is dropped, so the object turns only about
        // the X axis.
        _tmpVector.Set(0, this.transform.position.y - _cameraTransform.position.y, this.transform.position.z - _cameraTransform.position.z);
        _transform.forward = -_tmpVector;
    }

    void Update()
    {
        // Unity's null check also treats a destroyed camera as null, so the lookup runs again;
        // with no main camera the frame is skipped.
        if (_cameraTransform == null)
        {
            if (Camera.main == null)
            {
                return;
            }
            _cameraTransform = Camera.main.transform;
        }

        switch (Type)
        {
            case BillBoardType.ByRotation: billboard_1(); break;
            case BillBoardType.ByMove: billboard_2(); break;
            case BillBoardType.ByMoveIgnoreY: billboard_3(); break;
            case BillBoardType.ByMoveIgnoreX: billboard_4(); break;
        }
    }
}
