/*
 * Drives one equipment slot on a ship, which has three states. A fitted slot shows the item's
 * icon, quality frame and upgrade marker; an empty unlocked slot opens the equip dialog; a locked
 * slot shows the level needed to unlock it. Each Init overload first hides every sub-object and
 * fetches the slot's Button, then hands off to Refresh for a fitted item or to RefreshBlank for an
 * empty or locked slot. The two overloads that take a ship id also publish an S_EquipSlot through
 * ExposedUI. A corner badge lights when an idle item matches an empty slot's type, or when a
 * higher model of the fitted type is idle.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

// 舰船装备格子
public class _ShipEquipItem
{
    private GameObject _equipBusy;
    private GameObject _objUnlock;
    private GameObject _objLockText;
    private Text _textUnlockCondition;
    private EquipEffect _equipEffect;
    private Image _imgBack;
    private Image _imgIcon;
    private GameObject _imgLvUp;
    private GameObject _corner;
    private int _shipId;
    private Button Btn;
    private Canvas _canvas;
    /// <summary>
    /// Type and model of the fitted item, both 0 when the slot is empty; HasEquip and SetEffectTrue
    /// read them.
    /// </summary>
    private int _type;
    private int _model;
    private readonly Transform transform;

    // Sharing Var
    public int Pos { get; private set; }
    /// <summary>
    /// True for unlocked slots, set by Init and RefreshBlank.
    /// </summary>
    public bool UnlockTag { get; private set; }

    // Ctor
    public _ShipEquipItem(Transform t)
    {
        transform = t;

        _equipBusy = transform.Find("Image").gameObject;
        _objUnlock = transform.Find("Image_Free").gameObject;
        _objLockText = transform.Find("Lock").gameObject;
        _textUnlockCondition = transform.Find<Text>("Lock/Text", true);
        // The glow effect sits under the free-slot object, so it is enabled and disabled together
        // with that state.
        _equipEffect = new EquipEffect(_objUnlock.transform);
        _imgBack = transform.Find<Image>("Image", true);
        _imgIcon = transform.Find<Image>("Image/ShipIcon_01", true);
        _imgLvUp = transform.Find("PFB_Can_be_upgraded").gameObject;
        _corner = transform.Find("corner").gameObject;
    }

    /// <summary>
    /// Btn must already be set, so this runs only after one of the Init overloads has fetched it.
    /// </summary>
    public void RefreshBlank(int shipid, int pos, bool isUnlock, List<P_ShipEquip> idleEquips = null, int nextUnlock = -1)
    {
        _equipBusy.SetActive(false);

        if (isUnlock)
        {
            UnlockTag = true;

            _imgIcon.gameObject.SetActive(false);
            _objUnlock.SetActive(true);
            _equipEffect.OnEnable();
            Btn.onClick.SetListener(() =>
            {
                // The dialog gets the ship id and slot stored by Init, not the shipid and pos
                // arguments.
                DialogManager.Show<_D_Top_Airship_Equip>().OnShow(null, _shipId, Pos);
            });

            if (idleEquips != null)
            {
                // The badge lights for the first idle item whose type equals the slot's type, and
                // the method returns there.
                EquipType type = Cfg.Ship.GetEquipType(shipid, pos);
                for (int i = 0, len = idleEquips.Count; i < len; i++)
                {
                    var equip = idleEquips[i];
                    if (equip.e_id == type)
                    {
                        _corner.SetActive(true);
                        return;
                    }
                }
            }
        }
        else
        {
            UnlockTag = false;
            Btn.onClick.RemoveAllListeners();


            // nextUnlock indexes Cfg.Equip.SlotData; -1 leaves the lock label hidden, as Init left
            // it.
            if (nextUnlock != -1)
            {
                _objLockText.SetActive(true);
                // e.g. a slot that unlocks at level 30 shows "Lv.30" above the translated unlock
                // word.
                _textUnlockCondition.text = string.Format("Lv.{0}\n{1}", Cfg.Equip.SlotData[nextUnlock].lv, Lang.Get("解锁"));

            }
        }
    }

    public void Refresh(P_ShipEquip equip, List<P_ShipEquip> idleEquips, Action callback)
    {
        _type = (int)equip.e_id;
        _model = equip.model;

        _equipBusy.SetActive(true);
        _objUnlock.SetActive(false);
        _equipEffect.OnDisable();

        _imgIcon.gameObject.SetActive(true);
        _imgIcon.sprite = Cfg.Equip.GetEquipIconTransparent(equip.e_id, equip.model);
        _imgBack.sprite = Cfg.Equip.GetEquipQuaIcon(Cfg.Equip.GetEquipQua(equip.e_id, _model));

        bool isLvUpEnough = Cfg.Equip.IsLvUpEnough(equip.e_id, _model);

        if (isLvUpEnough)
        {
            _imgLvUp.SetActive(true);
        }
        else
        {
            _imgLvUp.SetActive(false);
        }

        if (idleEquips != null)
        {
            for (int i = 0, len = idleEquips.Count; i < len; i++)
            {
                var eq = idleEquips[i];
                if (eq.e_id == equip.e_id)
                {
                    // Only an idle item of the same type with a strictly higher model lights the
                    // badge; an equal model does not.
                    if (eq.model > _model)
                    {
                        _corner.SetActive(true);
                        break;
                    }
                }
            }
        }

        // A null callback keeps whatever handler the button already had.
        if (callback != null)
        {
            Btn.onClick.RemoveAllListeners();
            Btn.onClick.AddListener(() =>
            {
                callback();
            });
        }
    }

    public void Init(int pos, int id, P_ShipEquip equip, List<P_ShipEquip> idleEquips, Action callback)
    {
        _objUnlock.SetActive(false);
        _objLockText.SetActive(false);
        _equipEffect.OnDisable();
        _imgLvUp.SetActive(false);
        _imgIcon.gameObject.SetActive(false);
        _corner.SetActive(false);
        _equipBusy.SetActive(true);



        Btn = transform.GetComponent<Button>();
        Pos = pos;
        _shipId = id;
        // A fitted slot counts as unlocked; _type and _model are then filled in by Refresh.
        UnlockTag = true;

        Refresh(equip, idleEquips, callback);

        var ui = new S_EquipSlot(Btn, equip.e_id, equip.uship_slot, equip.model, equip.star);
        ExposedUI.Expose(ui);

    }

    public void Init(int nextUnlock = -1)
    {
        _objUnlock.SetActive(false);
        _objLockText.SetActive(false);
        _equipEffect.OnDisable();
        _imgLvUp.SetActive(false);
        _imgIcon.gameObject.SetActive(false);
        _corner.SetActive(false);
        _equipBusy.SetActive(false);



        Btn = transform.GetComponent<Button>();
        // Locked slot: RefreshBlank does not read shipid or pos on its locked path, and Pos and
        // _shipId keep their previous values.
        _type = 0;
        _model = 0;
        RefreshBlank(0, 0, false, null, nextUnlock);
    }

    // 初始化的时候调用  只有id 和 position  shipId 和 pos 是目标船的信息
    public void Init(int pos, int id, List<P_ShipEquip> idleEquips)
    {
        _objUnlock.SetActive(false);
        _objLockText.SetActive(false);
        _equipEffect.OnDisable();
        _imgLvUp.SetActive(false);
        _imgIcon.gameObject.SetActive(false);
        _corner.SetActive(false);
        _equipBusy.SetActive(false);



        Btn = transform.GetComponent<Button>();
        Pos = pos;
        _shipId = id;
        _type = 0;
        _model = 0;
        this.RefreshBlank(id, pos, true, idleEquips);
        var slot = Cfg.Ship.GetEquipSlot(_shipId, pos);
        // Nothing is fitted, so the exposed slot carries EquipType.Undefined with model and star
        // 0.
        var ui = new S_EquipSlot(Btn, EquipType.Undefined, slot, 0, 0);
        ExposedUI.Expose(ui);
    }

    /// <summary>
    /// True only for an unlocked slot with a non-zero type, which means one filled through Refresh.
    /// </summary>
    public bool HasEquip()
    {
        if (!UnlockTag)
        {
            return false;
        }

        if (_type == 0)
        {
            return false;
        }

        return true;
    }

    public void SetEffectFalse()
    {
        // SetEffectTrue restores the marker from the config check on the stored type and model.
        _imgLvUp.SetActive(false);
    }

    public void SetEffectTrue()
    {
        bool isLvUpEnough = Cfg.Equip.IsLvUpEnough((EquipType)_type, _model);
        if (isLvUpEnough)
        {
            _imgLvUp.SetActive(true);
        }
        else
        {
            _imgLvUp.SetActive(false);
        }
    }
}
