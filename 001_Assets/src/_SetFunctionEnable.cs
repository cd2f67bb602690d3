/*
 * Runs a two-state toggle. Clicking either button swaps which one is shown, swaps the paired
 * default and selected images and texts, and runs a callback set through the chainable
 * OnEnableClick and OnDisableClick. SetDefaultState sets the visuals without running any callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _SetFunctionEnable
{
    Button _btn_Enable,_btn_Disable;
    GameObject _imgDefault, _imgSelected, _txtDefault, _txtSelected;
    /// <summary>
    /// Both callbacks start empty, so clicks before registration run nothing.
    /// </summary>
    Action _setEnable = delegate ()
    {
    };
    Action _setDisable = delegate ()
    {
    };

    private Transform transform;

    public _SetFunctionEnable(Transform trs)
    {
        transform = trs;
        _btn_Enable = transform.FindButton("Button_Open",true);
        _btn_Disable = transform.FindButton("Button_Close",true);
        _imgDefault = transform.Find("Image_Default").gameObject;
        _imgSelected = transform.Find("Image_Selected").gameObject;
        _txtDefault = transform.Find("Text_Default").gameObject;
        _txtSelected = transform.Find("Text_Selected").gameObject;

        // Clicking Button_Open switches to Button_Close with the default visuals, then runs the
        // OnDisableClick action.
        _btn_Enable.onClick.AddListener(() =>
        {
            _btn_Enable.gameObject.SetActive(false);
            _btn_Disable.gameObject.SetActive(true);
            _imgSelected.SetActive(false);
            _imgDefault.SetActive(true);
            _txtSelected.SetActive(false);
            _txtDefault.SetActive(true);
            _setDisable();
        });

        // Clicking Button_Close switches back to Button_Open with the selected visuals, then runs
        // the OnEnableClick action.
        _btn_Disable.onClick.AddListener(() =>
        {
            _btn_Enable.gameObject.SetActive(true);
            _btn_Disable.gameObject.SetActive(false);
            _imgSelected.SetActive(true);
            _imgDefault.SetActive(false);
            _txtSelected.SetActive(true);
            _txtDefault.SetActive(false);
            _setEnable();
        });
    }

    public _SetFunctionEnable OnEnableClick(Action _action)
    {
        _setEnable = _action;
        return this;
    }
    public _SetFunctionEnable OnDisableClick(Action _action)
    {
        _setDisable = _action;
        return this;
    }

    /// <summary>
    /// true shows Button_Open with the selected image and text, and false shows Button_Close with
    /// the defaults.
    /// </summary>
    public _SetFunctionEnable SetDefaultState(bool _isEnable)
    {
        _btn_Enable.gameObject.SetActive(_isEnable);
        _btn_Disable.gameObject.SetActive(!_isEnable);
        _imgSelected.SetActive(_isEnable);
        _imgDefault.SetActive(!_isEnable);
        _txtSelected.SetActive(_isEnable);
        _txtDefault.SetActive(!_isEnable);
        return this;
    }
}
