/*
 * Animates a Text from one number to another over a set time, formatting each value with a format
 * string. At the end it shows the exact target and fires an optional callback. Set(string) shows
 * fixed text and stops the animation, while Pause and Act stop and resume it.
 */
using UnityEngine;
using UnityEngine.UI;

public class _TextCountNum : MonoBehaviour
{
    private Text _text;

    private bool _enableUpdate;

    private long _targetNum;

    private long _originNum;

    private long _dNum;

    private float _durTime;

    private float _valueTime;

    private string _numDesc;

    private System.Action _endCallback;

    void Awake()
    {
        _text = GetComponent<Text>();
    }

    public void Set(string str)
    {
        _text.text = str;
        Pause();
    }

    public void Set(long originNum, long targetNum, float durTime = 1, string numDesc = "{0}",
        System.Action endCallBack = null)
    {
        _originNum = originNum;
        _targetNum = targetNum;
        _valueTime = 0f;
        _durTime = durTime;
        _numDesc = numDesc;

        _endCallback = endCallBack;

        Act();
    }

    public void Act()
    {
        _enableUpdate = true;
    }

    public void Pause()
    {
        _enableUpdate = false;
    }

    void Update()
    {
        if (_enableUpdate)
        {
            // Linear interpolation clamped at 1. Going from 0 to 100 over 2 seconds, it shows 25
            // at 0.5 seconds.
            _dNum = _originNum + (long)(Mathf.Min(1f, _valueTime / _durTime) * (_targetNum - _originNum));
            if (_valueTime >= _durTime)
            {
                _text.text = string.Format(_numDesc, _targetNum);
                Pause();
                if(_endCallback!= null)
                { 
                    _endCallback();
                }
            }
            else
            {
                _text.text = string.Format(_numDesc, _dNum);
            }
            // Time advances after drawing, so the first frame shows originNum.
            _valueTime += Time.deltaTime;
        }
    }
}
