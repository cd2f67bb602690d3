/*
 * Turns touch events from the world panel into map dragging, flick inertia and taps on map areas.
 * Init hands OnTouchDown, OnTouchMove and OnTouchUp to the panel. All three do nothing while
 * WorldTrigger reports a scene animation, and a touch over UI marks the gesture inactive so that
 * later move and up events are ignored. Down freezes the map and records the start, moves shift
 * the map by the scaled pointer delta, and up either starts inertia or treats the gesture as a
 * tap.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class WorldTouchHandler
{
    public enum Direction
    {
        X,
        Y,
        Z,
        RX,
        RY,
        RZ
    }

    private Vector3 _lastPosition;
    private _World myWorld;
    private WorldMove myMove;
    private bool _touchStart = false;
    private bool touchActive = false;
    /// <summary>
    /// Holds what myWorld.CheckInClick() returned at press; when true, a tap skips CheckRayHit.
    /// </summary>
    private bool _inChosen;

    /// <summary>
    /// Sen scales pixel deltas before map conversion; MAX_SCROLL_SPEED caps each axis of the
    /// inertia velocity.
    /// </summary>
    float Sen = 0.1f;
    float MAX_SCROLL_SPEED = 0.3f;

    public Vector2 DXY= new Vector2();
    Vector2 lastMoveDiff = new Vector2();
    /// <summary>
    /// Total absolute pointer travel in pixels for the current gesture, reset on touch down.
    /// </summary>
    public Vector2 moveDistance = new Vector2();
    /// <summary>
    /// 初始化接收方法
    /// </summary>
    public void Init(_World world, WorldMove worldMove, _WorldTouchPanel myPanel)
    {
        myWorld = world;
        myMove = worldMove;
        myPanel.Init(OnTouchDown,OnTouchMove,OnTouchUp);
    }

    public UnityEngine.GameObject gameObject
    {
        get { return myWorld.GetGameObject(); }
    }

    #region 触控
    bool IfTouchUI()
    {
        return GLobal.IsTouchOnUI2_avoidWorldUI();
    }

    private void OnTouchDown()
    {
        if (WorldTrigger.Inst.CheckSceneInAnimation())//界面不允许交互则return
        {
            return;
        }


        if (IfTouchUI()) {
            touchActive = false;
            return;
        }
        touchActive = true;
        moveDistance = Vector2.zero;
        _lastPosition = Input.mousePosition;

        _touchStart = true;
        _inChosen = myWorld.CheckInClick();
        myMove.Freeze();


        if (!GLobal.IsTouchOnUI())
            myWorld.RemoveClickArea();

    }


    private void OnTouchMove()
    {
        if (WorldTrigger.Inst.CheckSceneInAnimation())//界面不允许交互则return
        {
            return;
        }

        if (IfTouchUI() || !touchActive) {
            touchActive = false;
            return;
        }
        // Covers a move with no prior down in this gesture by starting from the current position,
        // so the first delta is zero.
        if (!_touchStart)
        {
            _lastPosition = Input.mousePosition;
            _touchStart = true;
        }
        Vector3 dalta = Input.mousePosition - _lastPosition;
        if (myWorld != null && myMove != null)
        {

            DXY.x = dalta.x * Sen;
            DXY.y = dalta.y * Sen;

            Vector2 newDelta = WorldPosition.Inst.mathToMap_delta(DXY);
            myMove.Move(new Vector2(-newDelta.x, -newDelta.y));
            // lastMoveDiff keeps the un-negated map delta of this step, which OnTouchUp uses for
            // inertia.
            lastMoveDiff = newDelta;
            moveDistance.x += Mathf.Abs(dalta.x);
            moveDistance.y += Mathf.Abs(dalta.y);

        }
        _lastPosition = Input.mousePosition;

    }

    private void OnTouchUp()
    {
        if (WorldTrigger.Inst.CheckSceneInAnimation())//界面不允许交互则return
        {
            return;
        }


        if (IfTouchUI() || !touchActive) {
            touchActive = false;
            return;
        }
        // More than 20 pixels of travel on either axis counts as a drag. Inertia takes the last
        // step's map delta, clamps each axis to 0.3 and keeps its sign, so (-0.5, 0.1) becomes
        // (-0.3, 0.1).
        if (moveDistance.x > 20 || moveDistance.y > 20)
        {
            //滚动惯性
            float x = Mathf.Abs(lastMoveDiff.x);
            float y = Mathf.Abs(lastMoveDiff.y);
            x = Mathf.Min(x, MAX_SCROLL_SPEED);
            y = Mathf.Min(y, MAX_SCROLL_SPEED);

            if (lastMoveDiff.x < 0)
            {
                x *= -1f;
            }
            if (lastMoveDiff.y < 0)
            {
                y *= -1f;
            }
            myMove.setInertiaState(true, new Vector2() { x = x, y = y });
        }
        else
        {
            if (!_inChosen)
                CheckRayHit();
        }
        _touchStart = false;
    }

    #endregion

    void CheckRayHit()
    {
        if (!GLobal.IsTouchOnUI())
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                // The hit's x, and its z plus 100, are converted to a world position for
                // ClickArea.
                Vector2 worldPos = WorldPosition.Inst.ScenePosToWorldPos(new Vector2(hit.point.x, hit.point.z + 100f));

                myWorld.ClickArea(worldPos);
            }
        }
    }
}
