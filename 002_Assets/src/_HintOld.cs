/*
 * A simpler hint. Show sets a flag, and the next LateUpdate runs the show callback and moves the
 * text up by Distance over Time. Completion passes the hint to the destroy callback. SetPosition
 * moves the text, not the root. Reset therefore restores both the text's local position and the
 * root position captured in Awake. Both callbacks are invoked without null checks, so they must be
 * set before Show.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _HintOld : MonoBehaviour
{
    private static readonly Color _defaultColor = new Color(1f, 1f, 1f); 


    private const int DefaultFontSize = 30;
    private const int DefaultTime = 2;
    private const int DefaultDistance = 200;

    private Action<_HintOld> _onDestroy;

    public Text Text;


    public Transform Root { get; set; }

    public float Time;
    public float Distance;

    private Vector3 _initRootPosition;
    private Vector3 _initPosition;
    
    private bool _toShow;

    private Action _onShow;

    void Awake()
    {
        Root = transform.GetChild(0);
        // Captured before Reset runs, so Reset can bring a reused hint back to these positions.
        _initPosition = Text.transform.localPosition;
        _initRootPosition = Root.position;
        
        Reset();
    }

    public void Show()
    {
        _toShow = true;
    }

    private void DoShow()
    {
        _onShow();
        Text.transform.DOLocalMoveY(Distance, Time).SetRelative().OnComplete(() => { _onDestroy(this); });
    }

    void LateUpdate()
    {
        if (_toShow)
        {
            DoShow();
            _toShow = false;
        }
    }

    public _HintOld SetPosition(Vector3 pos)
    {
        Text.rectTransform.position = pos;
        return this;
    }

    /// <summary>
    /// Private, so outside callers cannot change the color and Reset's white default stays.
    /// </summary>
    private _HintOld SetColor(Color color)
    {
        Text.color = color;
        return this;
    }

    public _HintOld SetFontSize(int fontSize)
    {
        Text.fontSize = fontSize;
        return this;
    }

    public _HintOld SetDistance(float dis)
    {
        Distance = dis;
        return this;
    }

    public _HintOld SetTime(float time)
    {
        Time = time;
        return this;
    }
    
    public void Reset()
    {
        Text.text = "Error: defaultMsg";
        Text.color = _defaultColor;
        Text.fontSize = DefaultFontSize;
        Text.transform.localPosition = _initPosition;
        Root.position = _initRootPosition;
        Time = DefaultTime;
        Distance = DefaultDistance;
    }

    public void SetDestroyCallback(Action<_HintOld> callback)
    {
        _onDestroy = callback;
    }

    public void SetOnShowCallback(Action callback)
    {
        _onShow = callback;
    }
}
