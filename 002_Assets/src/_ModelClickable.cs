/*
 * Raises OnClick when this object's collider is clicked, unless the press began over UI or the
 * shared _CityTouchMove reports that the press became a drag.
 */
using UnityEngine;
using System;

public class _ModelClickable : MonoBehaviour
{
    _CityTouchMove _touchMove;

    bool _hitUi;


    public System.Action OnClick;

    void Start()
    {
        _touchMove = _CityTouchMove.Instance;
    }

    void OnMouseDown()
    {
        // 这部分判断click的 方式 有问题
        // OnMouseDown总是在OnDisable触发完后一帧触发
        // 导致判断失败
        _hitUi = GLobal.IsTouchOnUI();
    }


    void OnMouseUpAsButton()
    {
        if (_hitUi)
        {
            return;
        }
        // A press that moved past the drag slop does not count as a click.
        if (_touchMove != null && _touchMove.HasBeganDrag())
        {
            return;
        }
        if (OnClick != null)
            OnClick();
    }

    public void RemoveAllListener()
    {
        OnClick = null;
    }

}
