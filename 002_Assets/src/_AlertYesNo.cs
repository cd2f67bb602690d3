/*
 * Base dialog with yes, no and close buttons. Awake clears the yes and no callbacks, caps text
 * height at screen height minus 200, sets the canvas order to ZOrder.Alert and wires the three
 * buttons. It also fires a static open callback shared by all instances, so callbacks must be set
 * after instantiation. The setters return this for chaining, and subclasses can override Resize
 * and Close, as _AlertError does to keep a fixed size.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

/// <summary>
/// Dialog with yes , no and close button
/// </summary>
public class _AlertYesNo : MonoBehaviour 
{
    /// <summary>
    /// alert内容文本
    /// </summary>
    [Tooltip("alert内容文本")]
    public Text AlertText;
    [SerializeField]
    public Canvas _canvas;
    [SerializeField]
    public Button _btnYes;
    [SerializeField]
    public Text _textBtnYes;
    [SerializeField]
    public Button _btnNo;
    [SerializeField]
    public Text _textBtnNo;
    [SerializeField]
    public Button _btnClose;         
    [SerializeField]
    public RectTransform _bgRect;
    [SerializeField]
    public RectTransform _textRect;
    [SerializeField]
    public RectTransform _textBgRect;
    [SerializeField]
    public ScrollRect _scrollRect;
    [SerializeField]
    public RectTransform _content;
    public Action _yesCallback = null;
    public float _maxTextHeight;
    public Action _noCallback = null;
    public Action _buttonClickCallback = null;
    public static Action _openCallback;
    public virtual void Close()
    {
        if (gameObject)
            GameObject.Destroy(gameObject);
    }
  

    public virtual void SetText(string msg)
    {
        if (AlertText.text != msg)
        {
            AlertText.text = msg;
            Resize();
        }
        // The scroll returns to the top even when the text is unchanged.
        _scrollRect.normalizedPosition = Vector2.up;
    }

    /// <summary>
    /// 自适应大小
    /// </summary>
    protected virtual void Resize()
    {
        // Text and content take the full preferred height and scroll inside, while the backgrounds
        // only grow. With preferred 2000, cap 800 and background 300, the delta is 800 - 300 + 40
        // = 540, so the text background becomes 840.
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

    public _AlertYesNo SetYesCallback(Action callback)
    {
        _yesCallback = callback;
        return this;
    }
    public _AlertYesNo SetButtonClickCallback(Action callback)
    {
        _buttonClickCallback = callback;
        return this;
    }

    public _AlertYesNo SetNoCallback(Action callback)
    {
        _noCallback = callback;
        return this;
    }

    void Awake()
    {
        _noCallback = null;
        _yesCallback = null;
        _maxTextHeight = Screen.height - 200;
        _canvas.sortingOrder = ZOrder.Alert;
        // No closes first, then runs the no callback and the shared click callback; Destroy is
        // deferred, so both still run on a live object.
        _btnNo.onClick.AddListener(() =>
        {
            Close();
            if (_noCallback != null)
            {
                _noCallback();
            }
            if (_buttonClickCallback != null)
            {
                _buttonClickCallback();
            }
        });
        // Yes does not close the dialog; the callbacks must call Close if it should go away.
        _btnYes.onClick.AddListener(() =>
        {
            if (_yesCallback != null)
            {
                _yesCallback();
            }
            if (_buttonClickCallback != null)
            {
                _buttonClickCallback();
            }
        });
        // Close runs only the shared click callback, not the no callback, and then closes the
        // dialog.
        _btnClose.onClick.AddListener(() =>
        {
            if (_buttonClickCallback != null)
            {
                _buttonClickCallback();
            }
            Close();
        });

        if (_openCallback != null)
        {
            _openCallback();
        }
    }

    public static void SetOpenCallback(Action callback)
    {
        _openCallback = callback;
    }

    public _AlertYesNo SetYesButonText(string text)
    {
        _textBtnYes.text = text;
        return this;
    }

    public _AlertYesNo SetNoButonText(string text)
    {
        _textBtnNo.text = text;
        return this;
    }


}
