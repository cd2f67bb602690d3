/*
 * Moves the main camera so a target building sits at the screen centre, either instantly (jump) or
 * with a DOTween ease (move). The Jump and Move methods only record the target, mode and end
 * callback. Update, a plain method the owner must call, does the work and resets the mode to NONE,
 * so each request runs once. Both modes stop touch movement and clamp the destination through
 * GetMoveFinalPos.
 */
using System;
using System.Linq;

using DG.Tweening;

using UnityEngine;

public class _CityMoveHelper
{

    private Camera mainCamera;
    public _CityMoveHelper(Camera mainCamera)
    {
        this.mainCamera = mainCamera;
    }
    GameObject _moveTarget;
    /// <summary>
    /// World units per second used to size a move's duration.
    /// </summary>
    int _speed = 30;
    float _duration = 1;
    ActionType _curActionType;
    Action _endCallback;
    Tween _moveTween;
    public static _CityMoveHelper Instance { get; private set; }

    public void Update()
    {
        if (_curActionType == ActionType.NONE)
        {
            return;
        }
        else if (_curActionType == ActionType.JUMP)//直接跳转
        {
            // With a null target the request stays pending and is retried on every Update.
            if (_moveTarget != null)
            {
                _CityTouchMove.Instance.StopMove();
                _curActionType = ActionType.NONE;

                // Scaling the centre ray by t and stepping back from the target gives the camera
                // position that centres the target at the same camera height. Example: camera at y
                // 20, target at y 0 and ray direction y -0.5 give t = -40, so dstPos = target - 40
                // * direction, which lies at y 20.
                Ray cameraRay = mainCamera.ScreenPointToRay(new Vector3(Screen.width / 2f, Screen.height / 2f, 100));//计算摄像机中心位置 世界坐标
                Vector3 direction = cameraRay.direction;//该射线方向
                float t = (mainCamera.transform.position.y - _moveTarget.transform.position.y) / direction.y;//计算出与_moveTarget同一高度距离
                Vector3 dstPos = _moveTarget.transform.position + direction * t;//摄像机最终处于的位置
                dstPos = _CityTouchMove.Instance.GetMoveFinalPos(dstPos);
                mainCamera.transform.position = dstPos;
                if (_endCallback != null)
                {
                    _endCallback();
                }
            }
        }
        else if (_curActionType == ActionType.MOVE)//直接移动
        {
            if (_moveTarget != null)
            {
                _CityTouchMove.Instance.StopMove();
                _curActionType = ActionType.NONE;

                Ray cameraRay = mainCamera.ScreenPointToRay(new Vector3(Screen.width / 2f, Screen.height / 2f, 100));//计算摄像机中心位置 世界坐标
                Vector3 direction = cameraRay.direction;//该射线方向
                float t = (mainCamera.transform.position.y - _moveTarget.transform.position.y) / direction.y;//计算出与_moveTarget同一高度距离
                Vector3 dstPos = _moveTarget.transform.position + direction * t;//摄像机最终处于的位置
                // Example: 60 units at speed 30 gives 2 s, which is cut to 1; 15 units gives 0.5
                // s. The distance is measured before the GetMoveFinalPos clamp.
                _duration = Vector3.Distance(dstPos, mainCamera.transform.position) / _speed;
                _duration = Math.Min(1, _duration);
                dstPos = _CityTouchMove.Instance.GetMoveFinalPos(dstPos);
                // Copied into a local so the tween's OnKill calls this move's callback even if a
                // later request replaces _endCallback.
                Action endCallback = _endCallback;
                // OnKill fires on normal completion and on Kill, so killing a running tween calls
                // the previous move's callback before the new tween starts.
                if (_moveTween != null && _moveTween.IsActive())
                {
                    _moveTween.Kill();
                }
                _moveTween = (mainCamera.transform.DOMove(dstPos, _duration)).SetEase(Ease.OutExpo).OnKill(() =>
                {
                    if (endCallback != null)
                    {
                        endCallback();
                    }
                });
            }
        }
    }

    enum ActionType
    {
        NONE,//无
        JUMP,//跳转
        MOVE//移动
    }
    //直接跳转
    public void JumpToTargetBuilding(GameObject moveTarget)
    {
        _moveTarget = moveTarget;
        _curActionType = ActionType.JUMP;
        _endCallback = null;
    }
    public void JumpToTargetBuilding(GameObject moveTarget, Action endCallback)
    {
        _moveTarget = moveTarget;
        _curActionType = ActionType.JUMP;
        _endCallback = endCallback;
    }
    public void JumpToTargetBuildingPos(int building_pos)
    {
        var building = _BuildingManager.Instance.FindBuildingGameObject(building_pos);
        JumpToTargetBuilding(building);
    }
    public void JumpToTargetBuildingPos(int building_pos, Action endCallback)
    {
        var building = _BuildingManager.Instance.FindBuildingGameObject(building_pos);
        JumpToTargetBuilding(building, endCallback);
    }
    //直接移动
    public void MoveToTargetBuilding(GameObject moveTarget)
    {
        _moveTarget = moveTarget;
        _curActionType = ActionType.MOVE;
        _endCallback = null;
    }
    public void MoveToTargetBuilding(GameObject moveTarget, Action endCallback)
    {
        _moveTarget = moveTarget;
        _curActionType = ActionType.MOVE;
        _endCallback = endCallback;
        _duration = 1;
    }
    public void MoveToTargetBuildingPos(int building_pos)
    {
        var building = _BuildingManager.Instance.FindBuildingGameObject(building_pos);
        MoveToTargetBuilding(building);
    }
    public void MoveToTargetBuildingPos(int building_pos, Action endCallback)
    {
        var building = _BuildingManager.Instance.FindBuildingGameObject(building_pos);
        MoveToTargetBuilding(building, endCallback);
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// Does nothing while an instance exists, so a camera passed later is ignored until OnDestroy
    /// clears Instance.
    /// </summary>
    public static void CreateInstance(Camera camera)
    {
        if (null == Instance)
        {
            Instance = new _CityMoveHelper(camera);
        }
    }
}
