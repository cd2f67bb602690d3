/*
 * Wraps a resource tip icon object: the image sprite is picked from an ObjectGroup on the same
 * object by the name of a ResTipIconType, and clicks on the image call one replaceable callback.
 * _isActive records whether the icon should be showing, so Resume can restore it after a temporary
 * hide.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _resTipIcon
{
    public Transform transform { get; private set; }
    private ObjectGroup _group;
    private Image _image;
    private Button _btn;
    private Action _callback;
    private bool _isActive;

    public _resTipIcon(Transform trans)
    {
        transform = trans;
        _group = trans.GetComponent<ObjectGroup>();
        _image = trans.FindImage("Image");
        _btn = _image.transform.GetComponent<Button>();
        // The listener is added once and SetCallback swaps the action behind it; a null callback
        // makes clicks do nothing.
        _btn.onClick.AddListener(() =>
        {
            if(_callback != null)
                _callback();
        });
    }
    public void SetCallback(Action callback)
    {
        this._callback = callback;
    }
    public void SetIcon(ResTipIconType type)
    {
        _image.sprite = _group.Sprite(type.ToString());
    }
    public void Show(ResTipIconType iconid)
    {
        _isActive = true;
        SetIcon(iconid);
        transform.gameObject.SetActive(true);
    }
    /// <summary>
    /// Passing true hides the object now but lets Resume show it again; the default false makes
    /// Resume keep it hidden.
    /// </summary>
    public void Hide(bool active = false)
    {
        _isActive = active;
        transform.gameObject.SetActive(false);
    }
    public void Resume()
    {
        if(_isActive)
        {
            transform.gameObject.SetActive(true);
            
        }

    }
}
