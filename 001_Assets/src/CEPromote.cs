/*
 * Fills a floating combat-power label: the constructor finds its Text under Main/Text, OnShow
 * writes the localized gain, and 2.3 seconds later the object hands itself to the destroy callback
 * so its owner can recycle it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 飘战力的相关代码逻辑
/// 
/// 这个控件与框架松散耦合,所以只继承object
/// 由CEManager.Get对象创建,创建出来之后
///     调用SetDestroyCallback挂上回收回调
///         回调中调用CEManager的回收,把这个CEPromote给回收掉
///     使用OnShow触发飘行战
/// </summary>
public class CEPromote
{
    public Transform transform { get; private set; }
    private Text _text;
    private Action<CEPromote> _callback;

    public CEPromote(Transform trans)
    {
        transform = trans;
        _text = transform.Find<Text>("Main/Text", true);
    }

    public void SetDestroyCallback(Action<CEPromote> callback)
    {
        _callback = callback;
    }

    public void OnShow(int powerUp)
    {
        _text.text = string.Format(Lang.Get("战斗力  +{0}"), powerUp);

        // If no callback was set, the timer still fires and nothing happens.
        _Scheduler.Instance.PerformWithDelay(2.3f, delegate
        {
            if (_callback != null)
            {
                _callback(this);
            }

        });
    }
}
