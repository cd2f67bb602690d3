/*
 * A floating hint message built for reuse. Show only sets a flag. LateUpdate waits out the delay
 * in scaled time and then runs DoShow. DoShow restores the position, runs the show callback,
 * scales the root in and waits _waitTime. The root then rises by Distance over Time while the text
 * and background fade out. When the move completes, the hint passes itself to the destroy
 * callback. Reset restores the defaults so the same instance can show a new message.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _Hint : MonoBehaviour
{
    private static readonly Color _defaultColor = new Color(0f, 1f, 0.9882353f, 1f); 


    private const int DefaultFontSize = 28;
    private const int DefaultTime = 2;
    private const int DefaultDistance = 300;

    private Action<_Hint> _onDestroy;

    public Text Text;


    public Transform Root { get; set; }

    public float Time;
    public float Distance;

    private Vector3 _initPosition;
    
    private bool _toShow;

    [SerializeField]
    Image _back;

    private Action _onShow;

    private float _delay;

    /// <summary>
    /// A single delay shared by all hints, between the scale-in and the start of the rise.
    /// </summary>
    private static float _waitTime = 0.6f;
    void Awake()
    {
        Root = transform.GetChild(0);
        _initPosition = Root.position;
        
        Reset();
    }

    /// <summary>
    /// With a delay, the root is moved to its mirrored initial position until DoShow puts it back.
    /// </summary>
    public void Show(float delay = 0f)
    {
        _toShow = true;
        _delay = delay;
        if (_delay > 0)
        {
            SetOutsideOfScreen();
        }
    }

    private void DoShow()
    {
        SetInsideOfScreen();
        if (_onShow != null)
        {
            _onShow();
        }
        OnSetText();
        // The scale starts at (1.5, 0, 1). The relative tween adds (-0.5, 1, 0), ending at (1, 1,
        // 1) after 0.6 × 0.3 = 0.18 s.
        Root.localScale = new Vector3(1.5f,0,1);
        Root.DOScale( new Vector3(1.5f-2, 1, 0), _waitTime*0.3f).SetRelative();
        var tween = Root.DOLocalMoveY(Distance, Time).SetRelative();
        // The sequence inserts the 0.6 s wait before the rise. The fades start together with the
        // rise.
        var sequence = DOTween.Sequence().PrependInterval(_waitTime);
        tween.OnStart(() =>
        {
            _back.DOFade(0f, Time).SetEase(Ease.InCubic);
            Text.DOFade(0f, Time).SetEase(Ease.InCubic);
        });
        sequence.Append(tween);
        // The destroy callback must be set before the rise completes, because it is invoked
        // without a null check.
        tween.OnComplete(() => { _onDestroy(this); });
    }

      private void OnSetText()
    {
        StartCoroutine(PerformInNextFrame(() =>
        {
            // Runs a frame later so layout has sized the text first. The background's y scale is
            // (height + 12) / 42, so a 30-unit text gives 1.
            _back.transform.localScale = new Vector3(1, (Text.rectTransform.sizeDelta.y + 12) / 42, 1);
        }));
    }
    private IEnumerator PerformInNextFrame(Action callback)
    {
        yield return null;
        if(callback!=null)
            callback();
    }

    void LateUpdate()
    {
        if (_toShow)
        {
            if (_delay > 0)
            {
                _delay -= UnityEngine.Time.deltaTime;
                return;
            }
            DoShow();
            _toShow = false;
        }
    }

    public _Hint SetPosition(Vector3 pos)
    {
        Root.position = pos;
        return this;
    }

    public _Hint SetColor(Color color)
    {
        Text.color = color;
        return this;
    }

    public _Hint SetFontSize(int fontSize)
    {
        Text.fontSize = fontSize;
        return this;
    }

    public _Hint SetDistance(float dis)
    {
        Distance = dis;
        return this;
    }

    public _Hint SetTime(float time)
    {
        Time = time;
        return this;
    }
    
    /// <summary>
    /// Restores the color, size, position, time and distance defaults, and resets the text to a
    /// visible error string so a hint shown without text stands out.
    /// </summary>
    public void Reset()
    {
        Text.text = "Error: defaultMsg";
        Text.color = _defaultColor;
        Text.fontSize = DefaultFontSize;
        _back.color = Color.white;
        Root.position = _initPosition;
        Time = DefaultTime;
        Distance = DefaultDistance;
    }

    
    private void SetOutsideOfScreen()
    {
        Root.position = _initPosition * -1;
    }

    private void SetInsideOfScreen()
    {
        Root.position = _initPosition;
    }

    public void SetDestroyCallback(Action<_Hint> callback)
    {
        _onDestroy = callback;
    }

    public void SetOnShowCallback(Action callback)
    {
        _onShow = callback;
    }
}
