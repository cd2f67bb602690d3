/*
 * Runs a two-option single choice built from the Simplified and Traditional children. Each
 * _SelectItem reports clicks to the owner, which clears every highlight, highlights the clicked
 * item and calls the OnSelect callback with its index and code. InitSelections fills the options
 * from a code-to-label dictionary and highlights the current code.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class _SelectOneFromOthers
{
    _SelectItem[] _selectionItems;
    private Transform transform;

    public void OnItemSelect(_SelectItem _item)
    {
        foreach (var i in _selectionItems)
        {
            i.SetSelected(false);
        }
        _item.SetSelected(true);
        _onSelect(_item.GetIndex(),_item.GetCode());
    }
    /// <summary>
    /// Starts as an empty delegate, so the selection made in the constructor and any click before
    /// OnSelect is set call nothing.
    /// </summary>
    Action<int, string> _onSelect = delegate (int index,string desc) { };

    public _SelectOneFromOthers(Transform trs)
    {
        transform = trs;
        _selectionItems = new _SelectItem[2]
        {
            new _SelectItem(transform.Find("Simplified")),
            new _SelectItem(transform.Find("Traditional")),
        };

        foreach (var i in _selectionItems)
        {
            i.Init(this);
        }

        if (_selectionItems.Length > 0)
        {
            // Runs before InitSelections has set any code, so this first selection carries index 0
            // and a null code.
            OnItemSelect(_selectionItems[0]);
        }
    }

    public void OnSelect(Action<int,string> _action)
    {
        _onSelect = _action;
    }

    public void InitSelections(Dictionary<string,string> langs,string curCode)
    {
        // Copies keys in the dictionary's enumeration order. The first two become the options and
        // later keys are ignored, and with a single key the second option is hidden.
        var max = langs.Keys.Count;
        string[] keys = new string[max];
        int i2 = 0;
        foreach(var str in langs.Keys)
        {
            keys[i2] = str;
            i2++;
        }

        for (int i = 0; i < _selectionItems.Length; i++)
        {
            if (i < max)
            {
                _selectionItems[i].SetInfo(i, keys[i],langs[keys[i]]);
            }
            else
            {
                _selectionItems[i].SetVisible(false);
            }
        }

        // Only active items are marked, and _onSelect is not called. If curCode matches none,
        // every shown item ends up unhighlighted.
        foreach(var item in _selectionItems)
        {
            if (item._game.activeSelf) {
                item.SetSelected(item.GetCode() == curCode);
            }
        }
    }
}

public class _SelectItem
{
    Button _btnDefault, _btnSelected;
    Text _txtSelected, _txtDefault;
    Image _imgSelected;
    int _index;
    string _desc;
    string _code;
    _SelectOneFromOthers _mainMod;
    public GameObject _game;


    private Transform transform;

    public _SelectItem(Transform trs)
    {
        transform = trs;
        _game = transform.gameObject;
        _btnDefault = transform.FindButton("Button_Default",true);
        _btnSelected = transform.FindButton("Button_Selected",true);
        _txtSelected = transform.FindText("Text_Selected",true);
        _txtDefault = transform.FindText("Text_Default",true);
        _imgSelected = transform.Find<Image>("Image_Selected",true);
    }

    /// <summary>
    /// Selected hides the default button and text and shows the selected button, image and text.
    /// Unselected does the reverse.
    /// </summary>
    public void SetSelected(bool x)
    {
        _txtDefault.gameObject.SetActive(!x);
        _btnDefault.gameObject.SetActive(!x);
        _btnSelected.gameObject.SetActive(x);
        _imgSelected.gameObject.SetActive(x);
        _txtSelected.gameObject.SetActive(x);
    }

    /// <summary>
    /// Only the default button gets a listener, so clicking the already selected item does nothing.
    /// </summary>
    void SetItemFunction()
    {
        _btnDefault.onClick.AddListener(() =>
        {
            _mainMod.OnItemSelect(this);
        });
    }

    public void SetVisible(bool x)
    {
        transform.gameObject.SetActive(x);
    }

    public void SetInfo(int index,string code,string desc)
    {
        _index = index;
        _desc = desc;
        _code = code;
        _txtDefault.text = _desc;
        _txtSelected.text = _desc;
    }

    public string GetDesc()
    {
        return _desc;
    }
    public string GetCode()
    {
        return _code;
    }
    public int GetIndex()
    {
        return _index;
    }

    public void Init(_SelectOneFromOthers main)
    {
        _mainMod = main;
        SetItemFunction();
    }
}
