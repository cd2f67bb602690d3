/*
 * Reveals subtitle lines one character at a time. SetLines stores the lines, may shorten the
 * per-character interval so all lines fit in maxTime, and starts the first line. Update reveals
 * characters by elapsed time and keeps the unrevealed rest in the text with zero alpha, so the
 * layout does not shift. It then waits _waitTime before moving to the next line.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _SubTitle : MonoBehaviour
{
    [SerializeField]
    private float _interval = 0.15f;
    [SerializeField]
    private Text _text;

    private string[] _lines;
    private float _waitTime = 0.5f;

    private float start_ts;
    private int count;
    private float cur_ts;
    private int _index;
    private float _haswaitting;
    private string _hexRGB;
    private char[] _charArr;

    private int[] _dubbing;

    private void OnStart()
    {
        if (_lines == null)
        {
            _lines = new string[] { _text.text };
        }

        var c = _text.color;
        // Builds the RRGGBB hex of the text colour. Update appends alpha 00 to hide the unrevealed
        // tail.
        _hexRGB = string.Concat(((int)(c.r * 255f)).ToString("X2"),
            ((int)(c.g * 255f)).ToString("X2"),
            ((int)(c.b * 255f)).ToString("X2"));

        _index = 0;
        SwitchLine(_index);

    }

    public void SetLines(string[] lines, int[] dubbing, float maxTime, float waitTime)
    {
        _dubbing = dubbing;
        _lines = lines;
        _text.gameObject.SetActive(true);
        _waitTime = waitTime;
        int charCount = 0;
        for (int i = 0; i < _lines.Length; ++i)
            charCount += _lines[i].ToCharArray().Length;

        // Example: 3 lines of 20 characters with interval 0.15 and wait 0.5 need 9 + 1.5 = 10.5 s.
        // With maxTime 6 the interval becomes (6 - 1.5) / 60 = 0.075 s.
        if (_interval * charCount + waitTime * _lines.Length > maxTime)
        {
            _interval = (maxTime - waitTime * lines.Length) / charCount;
        }
        OnStart();
    }

    void Update()
    {
        cur_ts = Time.time;
        // index is how many characters should be visible by now. Nothing is redrawn until it
        // passes the count already shown.
        int index = Mathf.CeilToInt((cur_ts - start_ts) / _interval);
        if (index <= count)
        {
            return;
        }
        // Once the whole line is visible, wait time builds up. The last line simply stays on
        // screen.
        if (index > _charArr.Length)
        {
            _haswaitting += Time.deltaTime;
            if (_haswaitting > _waitTime)
            {
                if (_index + 1 < _lines.Length)
                {
                    SwitchLine(_index + 1);
                }
            }
            return;
        }

        count = index;
        string valueStr = string.Empty;
        for (int i = 0; i < index; i++)
        {
            valueStr += _charArr[i];
        }
        string appentStr = string.Empty;
        for (int i = index; i < _charArr.Length; i++)
        {
            appentStr += _charArr[i];
        }

        _text.text = valueStr + string.Format("<color=#{0}>{1}</color>", _hexRGB + "00", appentStr);
    }

    void SwitchLine(int index)
    {
        if (!_LangManager.IsForeign()) {
            AudioManager.Instace.PlaySound(AudioType.AS_Role, _dubbing[0], 1f, 0f, 1f, true);
        }
        index = Math.Max(0, Math.Min(_lines.Length - 1, index));
        _index = index;
        _haswaitting = 0f;
        _charArr = _lines[_index].ToCharArray();
        if (_charArr == null)
        {
            _charArr = new char[0];
        }
        BeginFromFirstChar();
    }

    void BeginFromFirstChar()
    {
        start_ts = Time.time;
        count = 0;
        _text.text = string.Empty;
    }
}
