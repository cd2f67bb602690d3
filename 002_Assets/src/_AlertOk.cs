/*
 * One-button alert. Awake caps text height at screen height minus 200, sets the canvas order to
 * ZOrder.Alert, hooks the button and fires a static open callback shared by every _AlertOk.
 * SetText re-lays out only when the text changes. A click runs the caller's callback, then
 * destroys the alert unless EnableClickCloseAuto is false.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;

/// <summary>
///  对话框显示类 文字提示， 一个确定按钮
/// </summary>
public class _AlertOk : MonoBehaviour
{
    /// <summary>
    /// alert内容文本
    /// </summary>
    [Tooltip("alert内容文本")]
    public Text AlertText;

    [SerializeField]
    private Canvas _canvas;
    [SerializeField]
    private Button _btn;
    [SerializeField]
    private Text _txtBtn;
    [SerializeField]
    private RectTransform _bgRect;
    [SerializeField]
    private RectTransform _textRect;
    [SerializeField]
    private RectTransform _textBgRect;
    [SerializeField]
    private RectTransform _content;
    private Action _callback = null;

    private float _maxTextHeight;

    private static Action _openCallback;
    /// <summary>
    /// Set to false to keep the alert open after a click, leaving closing to the callback or to
    /// Close.
    /// </summary>
    public bool EnableClickCloseAuto = true;
    private void OnClick()
    {
        if (_callback != null)
        {
            _callback();
        }
        if(EnableClickCloseAuto)
            GameObject.Destroy(gameObject);
    }

    public void OnDestroy()
    {
        _callback = null;
    }

    public void SetText(string msg)
    {
        if (AlertText.text != msg)
        {
            AlertText.text = msg;
            Resize();
        }
    }

    /// <summary>
    /// 自适应大小
    /// </summary>
    private void Resize()
    {
        // Text and content take the full preferred height, while the backgrounds grow only by the
        // capped height plus a 40 margin over their current height, and never shrink. For example,
        // preferred 300, cap 880 and background 200 give 300 - 200 + 40 = 140, so both backgrounds
        // grow by 140.
        Vector2 size = _textRect.sizeDelta;
        size.y = AlertText.preferredHeight;
        _textRect.sizeDelta = size;

        Vector2 contentSize = _content.sizeDelta;
        contentSize.y = size.y;
        _content.sizeDelta = contentSize;

        Vector2 bgSize = _textBgRect.sizeDelta;
        float heightDelta = Mathf.Min(size.y, _maxTextHeight) - bgSize.y + 40;
        if (heightDelta > 0)
        {
            Vector2 bRSize = _bgRect.sizeDelta;
            bRSize.y += heightDelta;
            _bgRect.sizeDelta = bRSize;
            
            bgSize.y += heightDelta;
            _textBgRect.sizeDelta = bgSize;
        }
    }

    /// <summary>
    /// 设置回调
    /// </summary>
    public _AlertOk SetCallback(Action callback)
    {
        _callback = callback;
        return this;
    }

    public _AlertOk SetButtonText(string str)
    {
        _txtBtn.text = str;
        return this;
    }

    private void Awake()
    {
        _maxTextHeight = Screen.height - 200;
        _canvas.sortingOrder = ZOrder.Alert;
        _btn.onClick.AddListener(OnClick);
        if (_openCallback != null)
        {
            _openCallback();
        }
    }
    public void Close()
    {
        GameObject.Destroy(gameObject);
    }
    public static void SetOpenCallback(Action callback)
    {
        _openCallback = callback;
    }
}
