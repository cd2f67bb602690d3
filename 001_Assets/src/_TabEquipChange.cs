/*
 * Shows the equipment in one slot of a ship and lets the player take it off or swap in a spare
 * piece of the slot's type. OnShow stores the equipment, ship and slot, works out the slot's
 * equipment type, and then redraws the banner and the list of candidates. Each list item calls
 * back into OnSelectEquip, and the unequip button runs its own flow. Both flows first ask ShipYard
 * whether the change would break a tech-clone bonus. If so, the player must confirm, and after the
 * server call the bonus is subtracted locally and the ship's tech-clone values are refreshed.
 */
using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _TabEquipChange : TabViewBase
{
    [SerializeField] private ListView _listView;
    [SerializeField] private Text _textUnequip;
    [SerializeField] private Text _textEquipName;
    [SerializeField] private Text _textProperty;
    [SerializeField] private Image _imgIcon;
    [SerializeField] private Image _imgQua;
    [SerializeField] private Button _btnUnwield;

    /// <summary>
    /// Equipment now in the slot, or null when the slot is empty; null hides the banner details and
    /// makes the unequip button do nothing.
    /// </summary>
    private P_ShipEquip _equip;
    private int _shipId;
    /// <summary>
    /// Slot index passed to OnShow; it is turned into the value PutOnEquip needs only when
    /// equipping.
    /// </summary>
    private int _pos;
    /// <summary>
    /// Equipment type allowed in this slot, compared with each candidate's e_id to filter the list.
    /// </summary>
    private int _etype;

    public override void OnCreate()
    {
        _btnUnwield.onClick.AddListener(() =>
        {
            _AlertYesNo alert;

            if (_equip != null)
            {
                // Passes 0 as the quality after the change because the slot will be empty; a
                // non-null result is the tech-clone bonus that would stop applying.
                var effectTechclone = Uinfo.Instance.ShipYard.CheckTechCloneConditionWhenChangeEquip(this._shipId,
                    Cfg.Equip.GetEquipQua(_equip.id), 0); //卸下是传装备的品级，不是矩阵班次的
                if (effectTechclone != null)
                {
                    alert = Alert.YesNo(Lang.Get(string.Format(Lang.Get("当前操作会导致本舰<color=#FFCC00FF>{0}</color>加成失效，是否继续？"),
                        effectTechclone.name)));
                    alert.SetYesButonText(Lang.Get("继续"));
                    alert.SetNoButonText(Lang.Get("取消"));
                    // Rich text is switched on so the colored bonus name renders, and switched
                    // back off once the player confirms.
                    alert.AlertText.supportRichText = true;
                    alert.SetYesCallback(() =>
                    {
                        alert.Close();
                        alert.AlertText.supportRichText = false;
                        Uinfo.Instance.ShipYard.TakeOffEquip(this._equip, ()=> //卸下
                        {
                            // Order matters here: close the dialog, subtract the lost bonus from
                            // the local values, redraw the tech-clone display, then request fresh
                            // values for the ship.
                            DialogManager.CloseDialog<_D_Top_Airship_Equip>();
                            //卸下，影响装备矩阵，重新计算矩阵属性，刷新矩阵ui
                            Uinfo.Instance.ShipYard.MotifyTechCloneEquipTakeOff(effectTechclone); //本地修改矩阵属性：减去先前矩阵加的属性
                            Uinfo.Instance.ShipYard.RefreshShowTechClone(_shipId);
                            Uinfo.Instance.ShipYard.RefreshTechClonesAddValue(_shipId, false); //向后端请求刷新属性
                        });
                    });
                }
                else
                {
                    //没有装备矩阵，正常卸下
                    Uinfo.Instance.ShipYard.TakeOffEquip(this._equip, ()=> //卸下
                    {
                        DialogManager.CloseDialog<_D_Top_Airship_Equip>();
                    });
                }
            }
        });
    }
    /// <summary>
    /// 更换界面
    /// </summary>
	/// <param name="equip">当前装备</param>
    /// <param name="shipId">船只UID.</param>
	/// <param name="pos">装备槽(不是装备栏)</param>
    public void OnShow(P_ShipEquip equip, int shipId, int pos)
    {
        _equip = equip;
        _shipId = shipId;
        _pos = pos;
        // Set before RefreshEquipList, which filters candidates by this type.
        _etype = (int) Cfg.Ship.GetEquipType(_shipId, _pos);
        RefreshCurEquip();
        RefreshEquipList();
    }

    /// <summary>
    /// 刷新当前装备信息
    /// </summary>
    private void RefreshCurEquip()
    {
        // An empty slot shows only the unequipped text and hides the icon frame, name, property
        // and unequip button.
        var hasEquip = _equip != null;
        _textUnequip.gameObject.SetActive(!hasEquip);
        _imgIcon.transform.parent.gameObject.SetActive(hasEquip);
        _btnUnwield.gameObject.SetActive(hasEquip);
        _textEquipName.gameObject.SetActive(hasEquip);
        _textProperty.gameObject.SetActive(hasEquip);

        if (hasEquip)
        {
            var qua = Cfg.Equip.GetEquipQua(_equip.e_id, _equip.model);
            _imgIcon.sprite = Cfg.Equip.GetEquipIcon(_equip.e_id, _equip.model);
            _textEquipName.text = Cfg.Equip.GetEquipName(_equip.e_id, _equip.model);
            _textEquipName.color = _ColorConfig.GetQuaColor(qua);
            _textProperty.text = Cfg.Equip.GetEquipTypeName(Cfg.Equip.GetEquipPower(_equip.e_id, _equip.model), "ffff66ff");
            _imgQua.sprite = SpriteConfig.GetQuaIcon(qua);
        }
    }

    private void RefreshEquipList()
    {
        // Keeps pieces whose e_id matches the slot type and sorts them by model, highest first;
        // models 1, 3, 2 are listed as 3, 2, 1.
        var equips = Uinfo.Instance.ShipYard.GetShipEquip(0)
            .Where(equip => (int) equip.e_id == _etype).ToList();
        equips.Sort((a, b) => {
            if (a.model > b.model) return -1;
            else if (a.model == b.model) return 0;
            else return 1;
        });

        _listView.Clear();
        foreach (var equip in equips)
        {
            var item = _listView.AddItem<_EquipChangeListItem>();
            item.Refresh(equip, _shipId, OnSelectEquip);
        }
        // Scrolls the list back to the top each time it is rebuilt.
        _listView.ScrollRect.normalizedPosition = Vector2.up;
    }

    private void OnSelectEquip(P_ShipEquip selectEquip)
    {
        // Compares the quality of the old piece with the selected one; when the slot is empty the
        // check is skipped, so the confirm branch can safely read _equip.
        var effectTechclone = this._equip == null ? null : Uinfo.Instance.ShipYard.CheckTechCloneConditionWhenChangeEquip(this._shipId,
            Cfg.Equip.GetEquipQua(_equip.id), Cfg.Equip.GetEquipQua(selectEquip.id));
        if (effectTechclone != null)
        {
            var alert = Alert.YesNo(Lang.Get(string.Format(Lang.Get("卸下/更换{0}将会导致本舰{1}加成失效"), 
            Cfg.Equip.GetEquipName(this._equip.e_id, this._equip.model), effectTechclone.name)));
            alert.SetYesButonText(Lang.Get("继续"));
            alert.SetNoButonText(Lang.Get("取消"));
            alert.SetYesCallback(() =>
            {
                alert.Close();
                //取下旧装备，换上新装备
                var pos = Cfg.Ship.GetEquipSlot(_shipId, _pos);
                // Sends the new piece together with the old one, which may be null, so one call
                // handles removal and fitting.
                Uinfo.Instance.ShipYard.PutOnEquip(_shipId, pos, selectEquip, _equip, ()=>
                {
                    DialogManager.CloseDialog<_D_Top_Airship_Equip>();
                    //卸下，影响装备矩阵，重新计算矩阵属性，刷新矩阵ui
                    Uinfo.Instance.ShipYard.MotifyTechCloneEquipTakeOff(effectTechclone); //本地修改矩阵属性：减去先前矩阵加的属性
                    Uinfo.Instance.ShipYard.RefreshShowTechClone(this._shipId);
                    Uinfo.Instance.ShipYard.RefreshTechClonesAddValue(this._shipId, true);
                });
            });
        }
        else
        {
            //取下旧装备，换上新装备
            var pos = Cfg.Ship.GetEquipSlot(_shipId, _pos);
            Uinfo.Instance.ShipYard.PutOnEquip(_shipId, pos, selectEquip, _equip, 
                () =>
                {
                    DialogManager.CloseDialog<_D_Top_Airship_Equip>();
                });
        }
    }

    public override void OnClose()
    {
    }

    public override void Awake()
    {
        base.Awake();

        // Rebinds every widget from fixed child paths, so these paths must match the prefab
        // hierarchy.
        _listView = ListView.Create<_EquipChangeListItem>(transform.Find("Scroll View"));
        _textUnequip = transform.FindText("Banner/UnEquip", true);
        _textEquipName = transform.FindText("Banner/Name", true);
        _textProperty = transform.FindText("Banner/Property", true);
        _imgIcon = transform.Find<Image>("Banner/Equip/Icon", true);
        _imgQua = transform.Find<Image>("Banner/Equip/Qua", true);
        _btnUnwield = transform.FindButton("Banner/Button", true);
    }
}
