/*
 * Shows a live countdown to a server timestamp as hours, minutes and seconds inside a format
 * string. At zero it switches to an optional end text, and an optional callback fires once.
 */
using UnityEngine;
using UnityEngine.UI;

public class _TextCountTime : MonoBehaviour
{
    public Text _text;

    private bool _enableUpdate;

    private long _targetTs;

    private int _dTs;

    private string _timeDesc;

    private string _endDesc;

    private System.Action _endCallback;

    void Awake()
    {
        _text = GetComponent<Text>();
    }

    public void Set(long targetTs, string timeDesc = "{0}", string endDesc = null,
        System.Action endCallBack = null)
    {
        _targetTs = targetTs;
        _timeDesc = timeDesc;
        _endDesc = endDesc;

        _endCallback = endCallBack;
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
            _dTs = (int)Mathf.Max(0, _targetTs - TimeManager.ServerTimestamp);
            // Without an end callback the component keeps redrawing at zero, since Pause is only
            // reached through the callback branch.
            if(_dTs ==0 && _endDesc!= null)
            {
                _text.text = _endDesc;
            }else
                _text.text = string.Format(_timeDesc, CountTime_HMS(_dTs));
            if(_dTs ==0 && _endCallback!= null)
            {
                _endCallback();
                Pause();
            }
        }
    }

    /** 时分秒显示*/
    string CountTime_HMS(int dts)
    {
        int s = Mathf.Max(0, dts);
        int sec = s % 60;
        int min = (s / 60) % 60;
        // Hours are not wrapped: 90061 seconds shows 25:01:01.
        int hour = (s / 3600);
        return string.Format("{0:D2}:{1:D2}:{2:D2}", hour, min, sec);
    }
}
