/*
 * Shows one ship equipment option in a list. Refresh stores the equipment and click handler,
 * redraws the icon, the name colored by quality, and the power text from Cfg.Equip, and exposes
 * the confirm button with the equipment and ship id through ExposedUI. OnCreate wires the button
 * once, and a click passes the equipment held at that moment.
 */
using System;
using UnityEngine.UI;

public class _EquipChangeListItem : ListItem
{
    /// <summary>
    /// Can be called again on the same row; the button handler reads _equip and _onClick at click
    /// time, so the latest values are used.
    /// </summary>
    public void Refresh(P_ShipEquip equip, int shipId, Action<P_ShipEquip>  onClick)
    {
        _equip = equip;
        _onClick = onClick;
        UpdateUI();
        ExposedUI.Expose(new S_EquipPutOnButton(_btnConfirm,_equip,shipId));
    }

    private void UpdateUI()
    {
        // The quality value only picks the name color.
        int q = Cfg.Equip.GetEquipQua(_equip.e_id, _equip.model);
        _imgIcon.sprite = Cfg.Equip.GetEquipIcon(_equip.e_id, _equip.model);
        _textEquipName.text = Cfg.Equip.GetEquipName(_equip.e_id, _equip.model);
        _textEquipName.color = _ColorConfig.GetQuaColor(q);
        _textProperty.text = Cfg.Equip.GetEquipTypeName(Cfg.Equip.GetEquipPower(_equip.e_id, _equip.model), "ffff66ff");
    }

    public override void OnCreate()
    {
        _textEquipName = transform.Find<Text>("Name", true);
        _textProperty = transform.Find<Text>("Property", true);
        _imgIcon = transform.Find<Image>("Icon", true);
        _btnConfirm = transform.Find<Button>("Button", true);
        _btnConfirm.onClick.AddListener(()=> 
        {
            if(_onClick != null)
            {
                _onClick(this._equip);
            }
        });
    }
    private Text _textEquipName;
    private Text _textProperty;
    private Image _imgIcon;
    private Button _btnConfirm;

    private P_ShipEquip _equip;
    Action<P_ShipEquip> _onClick;
}
