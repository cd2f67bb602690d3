/*
 * A yes/no alert variant that adds a prompt panel and a public setPrompt flag, which the prompt
 * and cancel buttons toggle. It reuses inherited fields from _AlertYesNo: the callbacks, the
 * texts, and the rects used for sizing. Chainable setters return this so callers can configure it
 * in one expression. Awake clears the callbacks and wires every button before any setter runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _AlertYesNoWithPrompt : _AlertYesNo
{
    [SerializeField] private GameObject _prompt;
    [SerializeField] private Button _btnPrompt;
    [SerializeField] private Button _btnCancelrompt;
    private int _code;
    
    /// <summary>
    /// Set to true by SetPrompt and by the cancel button, and to false by the prompt button.
    /// Nothing in this class reads it.
    /// </summary>
    public bool setPrompt;

    public override void Close()
    {
        // Unity's overloaded truth test is false for a destroyed object, so a second Close does
        // nothing.
        if (gameObject)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Resizes only when the text actually changes, but always scrolls back to the top.
    /// </summary>
    public override void SetText(string msg)
    {
        if (AlertText.text != msg)
        {
            AlertText.text = msg;
            Resize();
        }
        _scrollRect.normalizedPosition = Vector2.up;
    }


    /// <summary>
    /// Sets the text and content heights to the text's preferred height. The background then grows
    /// by the amount the capped height plus 40 exceeds the current text background. For example,
    /// preferred 300, cap 800 and background 200 give a delta of 140, so both background rects grow
    /// by 140. The background never shrinks.
    /// </summary>
    protected override void Resize()
    {
        var newTextSize = _textRect.sizeDelta;
        newTextSize.y = AlertText.preferredHeight;
        _textRect.sizeDelta = newTextSize;

        var newContentSize = _content.sizeDelta;
        newContentSize.y = newTextSize.y;
        _content.sizeDelta = newContentSize;

       var newBGTextSize = _textBgRect.sizeDelta;
       float delta = Mathf.Min(newTextSize.y, _maxTextHeight) - newBGTextSize.y+40;
        if (delta > 0)
        {
            var newBGSize = _bgRect.sizeDelta;
            newBGSize.y += delta;
            _bgRect.sizeDelta = newBGSize;

            newBGTextSize.y += delta;
            _textBgRect.sizeDelta = newBGTextSize;
        }
    }
    
      /// <summary>
      /// Shows the prompt only when price is strictly between 0 and 200 and getValue is true. For
      /// example, 199.5 shows it and 200 hides it. setPrompt becomes true either way.
      /// </summary>
      public _AlertYesNoWithPrompt SetPrompt(float price,bool getValue=true)
    {
        setPrompt = true;
        if (price>0&&price<200&&getValue)
        {
            _prompt.gameObject.SetActive(true);
        }
        else
        {
            _prompt.gameObject.SetActive(false);
        }
        return this;
    }
    
    public _AlertYesNoWithPrompt SetYesCallbackWithPrompt(Action callback)
    {
        _yesCallback = callback;
        return this;
    }

    public _AlertYesNoWithPrompt SetButtonClickCallbackWithPrompt(Action callback)
    {
        _buttonClickCallback = callback;
        return this;
    }

    public _AlertYesNoWithPrompt SetNoCallbackWithPrompt(Action callback)
    {
        _noCallback = callback;
        return this;
    }

    private void Awake()
    {
        _noCallback = null;
        _yesCallback = null;
        // Caps the visible text height at the screen height minus 200 pixels. The sorting order of
        // 500 draws this canvas above canvases with lower orders.
        _maxTextHeight = Screen.height - 200;
        _canvas.sortingOrder = 500;
        _prompt.gameObject.SetActive(false);
        // No closes the alert first and then runs its callbacks. Yes does not close it, so a yes
        // callback must call Close if the alert should go away. The close button runs only the
        // shared click callback and never the no callback.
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
        _btnClose.onClick.AddListener(() =>
        {
            if (_buttonClickCallback != null)
            {
                _buttonClickCallback();
            }
            Close();
        });
        // The prompt button clears the flag and shows the cancel button. Cancel hides itself and
        // sets the flag again.
        _btnPrompt.onClick.AddListener(() =>
        {
            _btnCancelrompt.gameObject.SetActive(true);
            setPrompt = false;
        });
          _btnCancelrompt.onClick.AddListener(() =>
        {
            _btnCancelrompt.gameObject.SetActive(false);
            setPrompt = true;
        });
    }


    public _AlertYesNoWithPrompt SetYesButonTextwWithPrompt(string text)
    {
        _textBtnYes.text = text;
        return this;
    }

    public _AlertYesNoWithPrompt SetNoButonTextWithPrompt(string text)
    {
        _textBtnNo.text = text;
        return this;
    }
      
}
