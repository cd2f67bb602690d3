/*
 * Popup shown when a new piece of equipment is obtained. `OnShow` looks up the equipment config by
 * id and model, picks the icon by `e_id`, and starts a DOTween sequence that types out the name,
 * then the power text, then the description. Closing the popup kills that sequence and then runs
 * the caller's callback.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
public class _D_GetNewEquip : Dialog
{
    [SerializeField, Tooltip("装备名")]
    Text _name;
    [SerializeField,Tooltip("装备描述")]
    Text _desc;
    [SerializeField, Tooltip("装备属性")]
    Text _textAttri;
    [SerializeField,Tooltip("装备图标")]
    Image _imgIcon;
    [Tooltip("备选装备图标"), SerializeField]
    Sprite[] _iconEquips;

    cfg_equip Equip;

    /// <summary>
    /// These delays feed `SetDelay` on tweens appended in order, so the name starts at 0.5 s and
    /// takes 0.7 s. The power text starts 0.3 s after the name and also takes 0.7 s. The
    /// description starts 0.3 s after that, and the whole sequence ends at 0.5+0.7+0.3+0.7+0.3+1.5
    /// = 4.0 s.
    /// </summary>
    float _delayTime1 = 0.5f;
    float _delayTime2 = 0.3f;
    float _delayTime3 = 0.3f;
    float _textNameTime = 0.7f;
    float _textAttriTime = 0.7f;
    float _textDescTime = 1.5f;

    System.Action DoAfterClose;

    DG.Tweening.Tween _tween;

    public override bool IsFullScreen()
    {
        return false;
    }
    public void OnShow(P_ShipEquip equip,System.Action callback)
    {
        DoAfterClose = callback;
        Equip = Cfg.Equip.GetEquipData(equip.e_id, equip.model);
        // `e_id` is used directly as an index into the 9-slot array that `InitRef` builds, so it
        // must lie between 0 and 8.
        _imgIcon.sprite = _iconEquips[(int)equip.e_id];
        _tween = DoTextAppear();//播放效果 
    }


    protected override void OnClose()
    {
        
        // Killing the tween stops the typing if the popup closes early; the callback runs after
        // that.
        _tween.Kill();
        if (DoAfterClose != null)
            DoAfterClose();
    }

    protected override void OnCreate()
    {
        
    }

    Tween DoTextAppear()
    {
        Sequence sequence = DOTween.Sequence();
        // The configured name works as a format string, with the model's Roman numeral filling
        // `{0}`.
        var name = string.Format(Equip.name, Constans.RomaNum[Equip.model]);
        _name.text = "";
        sequence.Append(_name.DOText(name, _textNameTime).SetDelay(_delayTime1));
        // The second line comes from the power value that the equipment's type and model map to.
        var attri = Cfg.Equip.GetNewEquipTypeName(Cfg.Equip.GetEquipPower(Equip.type, Equip.model));

        _textAttri.text = "";
        sequence.Append(_textAttri.DOText(attri, _textAttriTime).SetDelay(_delayTime2));

        var desc = Equip.desc;
        _desc.text = "";
        sequence.Append(_desc.DOText(desc, _textDescTime).SetDelay(_delayTime3));
        return sequence;
    }

    protected override void InitRef()
    {
        _name = transform.FindText("Main/Equip/equipName");
        _desc = transform.FindText("Main/Text/Desc");
        _textAttri = transform.FindText("Main/Text/Attri");
        _imgIcon = transform.Find<Image>("Main/Equip/Equip");
        // Nine slots, filled only at indices 1, 2, 3, 4, 6 and 8.
        this._iconEquips = new Sprite[9];
        this._iconEquips[1] = JDResources.Load<Sprite>("Equip/61001");
        this._iconEquips[2] = JDResources.Load<Sprite>("Equip/61003");
        this._iconEquips[3] = JDResources.Load<Sprite>("Equip/61002");
        this._iconEquips[4] = JDResources.Load<Sprite>("Equip/61006");
        this._iconEquips[6] = JDResources.Load<Sprite>("Equip/61004");
        this._iconEquips[8] = JDResources.Load<Sprite>("Equip/61005");
    }
}
