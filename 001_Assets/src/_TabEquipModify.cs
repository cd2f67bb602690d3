/*
 * Shows the upgrade preview for one equipment piece on a ship, comparing the current level with
 * the next and listing the materials needed. OnShow stores the ship and equipment ids and calls
 * Refresh. Refresh reads the current and next config records, fills the icons, names, stat change
 * and cost slots, and resizes the cost panel by equipment type. The upgrade button checks the bag
 * against the next level's needitem list and either sends the player to get missing materials or
 * calls UpGradeEquip. OnCreate reads the layout sizes bound in Awake, so Awake must run first. It
 * also subscribes to resource and item updates so the view redraws while the equipment dialog is
 * open.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class _TabEquipModify : TabViewBase
{
    Text _textEquipName;
    Image[] _iconBeforeIncrease;
    Text _enameBeforeIncrease;
    Text _attriValueBeforeIncrease;
    Image[] _iconAfterIncrease;
    Text _enameAfterIncrease;
    Text _attriAddAfterIncrease;
    _EquipMatItem[] _itemsForIncrease;
    Button _btnIncrease;
    RectTransform _costBack;
    Transform _costTitle;
    RectTransform _costList;
    ScrollRect _scrollRect;

    /// <summary>
    /// 船只UID.
    /// </summary>
    private int _shipId;

    /// <summary>
    /// Unique id of the equipment being upgraded; the event listeners and the success callback
    /// reuse it to reload the piece.
    /// </summary>
    private int _ue_id;
    private P_ShipEquip _curEquip;
    private cfg_equip _itemData; //当前等级装备数据
    private cfg_equip _nextItemData; //下一等级装备数据
    /// <summary>
    /// Single-value gain that Refresh computes and that is sent with the upgrade request.
    /// </summary>
    private int _addValue;
    /// <summary>
    /// Layout values captured in OnCreate; Refresh resizes the cost panel relative to them, so
    /// repeated calls do not accumulate offsets.
    /// </summary>
    private Vector2 originCostBackSize, originCostListSize;
    private Vector3 originCostTitlePos;

    public void Refresh(int ue_id)
    {
        // The piece is looked up under the stored ship id; if nothing is found, the view keeps its
        // previous contents.
        _curEquip = Uinfo.Instance.ShipYard.GetShipEquip(_shipId, ue_id);
        if (_curEquip != null)
        {
            _itemData = Cfg.Equip.GetEquipData(_curEquip.e_id, _curEquip.model);
            _nextItemData = Cfg.Equip.GetNextEquipData(_itemData);
            _iconBeforeIncrease[0].sprite = Cfg.Equip.GetEquipIcon(_itemData.id);
            _iconAfterIncrease[0].sprite = Cfg.Equip.GetEquipIcon(_nextItemData.id);

            _iconBeforeIncrease[1].sprite = SpriteConfig.GetQuaIcon(_itemData.qua);
            _iconAfterIncrease[1].sprite = SpriteConfig.GetQuaIcon(_nextItemData.qua);
            // When the next record has the same model and star, there is nothing to pay, so all
            // cost slots are hidden.
            if (_itemData.model == _nextItemData.model 
                && _itemData.star == _nextItemData.star)
                this.RefreshItem("");
            else
                this.RefreshItem(_nextItemData.needitem);

            //设置滚动条位置
            _scrollRect.normalizedPosition = Vector2.up;

            // A model change also changes the name, so the before and after names are shown with
            // their quality colors; otherwise one shared name is shown.
            if (_itemData.model != _nextItemData.model)
            {
                _enameBeforeIncrease.gameObject.SetActive(true);
                _enameAfterIncrease.gameObject.SetActive(true);
                _textEquipName.gameObject.SetActive(false);
                _enameBeforeIncrease.text = Cfg.Equip.GetEquipName(_itemData);
                _enameBeforeIncrease.color = _ColorConfig.GetQuaColor(_itemData.qua);
                _enameAfterIncrease.text = Cfg.Equip.GetEquipName(_nextItemData);
                _enameAfterIncrease.color = _ColorConfig.GetQuaColor(_nextItemData.qua);
            }
            else
            {
                _enameBeforeIncrease.gameObject.SetActive(false);
                _enameAfterIncrease.gameObject.SetActive(false);
                _textEquipName.gameObject.SetActive(true);
                _textEquipName.text = Cfg.Equip.GetEquipName(_itemData);
            }

            var before = Cfg.Equip.GetEquipPower(_itemData);
            var after = Cfg.Equip.GetEquipPower(_nextItemData);

            // Shields show two stat changes on separate lines, each with a sign; anti-aircraft
            // going from 10 to 15 and shield from 8 to 6 gives "+5" and "-2".
            if (_itemData.type == EquipType.Shield)
            {
                _attriValueBeforeIncrease.text = Cfg.Equip.GetEquipTypeName(before, "ffff66ff");

                var aa = after.anti_aircraft - before.anti_aircraft;
                var sd = after.shield - before.shield;
                _attriAddAfterIncrease.text
                    = (aa >= 0 ? "+" : "") + aa + (sd >= 0 ? "\n+" : "\n") + sd;

                // Shields restore the original cost panel layout, which leaves room for the
                // two-line stat change.
                _costBack.sizeDelta = originCostBackSize;
                _costList.sizeDelta = originCostListSize;
                _costTitle.localPosition = originCostTitlePos;
            }
            else
            {
                _attriValueBeforeIncrease.text = Cfg.Equip.GetEquipTypeName(before, "ffff66ff");

                // Other types show one delta, such as 40 to 55 giving "+15", and move the cost
                // panel up by 70 units.
                _addValue = after.singleValue - before.singleValue;
                _attriAddAfterIncrease.text = (_addValue >= 0 ? "+" : "") + _addValue;

                _costBack.sizeDelta = originCostBackSize + Vector2.up * 70;
                _costList.sizeDelta = originCostListSize + Vector2.up * 70;
                _costTitle.localPosition = originCostTitlePos + Vector3.up * 70;
            }
        }
    }

    private void RefreshItem(string itemdata)
    {
        P_Item[] items;
        //强化：nextData = nowData
        if (itemdata == "") 
            items = new P_Item[] { };
        else
            items = GlobalUtils.ParseItem(itemdata);

        // The UI has seven fixed slots: with three required items, slots 0 to 2 are filled and 3
        // to 6 are hidden, and items past the seventh are not shown.
        var itemcount = 7; //ui物品栏的数量
        for (int i = 0; i < itemcount; i++)
        {
            var item = _itemsForIncrease[i];
            if (i < items.Length)
            {
                item.transform.gameObject.SetActive(true);
                var itemdata1 = items[i];
                item.Refresh(itemdata1, -1);
            }
            else
            {
                item.transform.gameObject.SetActive(false);
            }
        }
        
    }

    public override void OnCreate()
    {
        originCostBackSize = _costBack.sizeDelta;
        originCostListSize = _costList.sizeDelta;
        originCostTitlePos = _costTitle.localPosition;

        // Both listeners reload only while the equipment dialog is shown, so bag or resource
        // changes elsewhere do not redraw this tab.
        EventCenter.Instance.UpdateResInfo.AddListener((resInfo) =>
        {
            if (DialogManager.IsDialogShown("_D_Top_Airship_Equip"))
            {
                Refresh(_ue_id);
            }
        });
        EventCenter.Instance.UpdatePlayerItem.AddListener(() =>
        {
            if (DialogManager.IsDialogShown("_D_Top_Airship_Equip")) {
                Refresh(_ue_id);
            }
        });

        _btnIncrease.onClick.AddListener(() =>
        {
            // The same record for the current and next level is treated as the maximum level.
            if (_itemData == _nextItemData)
            {
                Alert.Ok(Lang.Get("装备已满级"));
                return;
            }

            P_Item[] items;

            items = GlobalUtils.ParseItem(_nextItemData.needitem);

            // The first material in short supply ends the click: resources open the jump dialog,
            // and other items ask whether to open the quick-get window. No upgrade is sent.
            for (var i = 0; i < items.Length; i++) //检查材料是否足够
            {
                if (Uinfo.Instance.Bag.GetItemCount(items[i].id) < items[i].count)
                {
                    if (DataItem.IsRes(items[i].id))
                    {
                        DialogManager.Show<_D_JumpConfirm>()
                            .DoRes((ResType) items[i].id);
                    }
                    else
                    {
                        var d = Alert.YesNo(Lang.Get("{0}数量不足，无法改造。是否前往获取？"),
                            Cfg.Item.GetItemName(items[i].id));
                        d.SetYesCallback(() =>
                        {
                            d.Close();
                            DialogManager.Show<_D_QuickGetProp>().OnShowDrawing(items[i].id, items[i].count, () =>
                            {
                            });
                        });
                    }

                    return;
                }
            }

            // On success the view reloads from the same id, a message is shown, and the sound
            // coroutine is started on the scheduler.
            Uinfo.Instance.ShipYard.UpGradeEquip(_ue_id, _shipId, _itemData.type, _curEquip.model, _curEquip.star, _addValue, _curEquip.uship_slot,
                () =>
                {
                    Refresh(_ue_id);
                    MessageManager.Show(Lang.Get("装备改装成功！"));
                    _Scheduler.Instance.StartCoroutine(StartAudioEffect());
                });
        });
    }
    /// <summary>
    /// Plays two UI sounds 0.2 seconds apart.
    /// </summary>
    private IEnumerator StartAudioEffect() {
        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 14, 1.0f, 0.0f, 1.0f, true);
        yield return new WaitForSeconds(0.2f);
        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 16, 1.0f, 0.0f, 1.0f, true);
        
    }

    /// <summary>
    /// 强化界面显示
    /// </summary>
    /// <param name="equip">装备</param>
    /// <param name="shipId">船只UID.</param>
    public void OnShow(P_ShipEquip equip, int shipId)
    {
        // The ship id must be set before Refresh, which looks the piece up under it.
        _shipId = shipId;
        _ue_id = equip.ue_id;
        Refresh(_ue_id);

    }

    public override void Awake()
    {
        _textEquipName = transform.FindText("EquipName/EquipName", true);
        _iconBeforeIncrease = new[]
        {
            transform.Find<Image>("Left/Equip/Icon", true),
            transform.Find<Image>("Left/Equip/Back", true),
        };
        _enameBeforeIncrease = transform.FindText("EquipName/NameBefore", true);
        _attriValueBeforeIncrease = transform.FindText("Left/Attributes/ValueBefore", true);
        _iconAfterIncrease = new[]
        {
            transform.Find<Image>("Right/Equip/Icon", true),
            transform.Find<Image>("Right/Equip/Back", true),
        };
        _enameAfterIncrease = transform.FindText("EquipName/NameAfter", true);
        _attriAddAfterIncrease = transform.FindText("Right/AddAttri/ValueAdd", true);
        _scrollRect = transform.Find("Inf/Scroll View").GetComponent<ScrollRect>();
        // Seven material slots, matching the count that RefreshItem loops over.
        _itemsForIncrease = new[]
        {
            new _EquipMatItem(transform.Find("Inf/Scroll View/Viewport/Content/0")),
            new _EquipMatItem(transform.Find("Inf/Scroll View/Viewport/Content/1")),
            new _EquipMatItem(transform.Find("Inf/Scroll View/Viewport/Content/2")),
            new _EquipMatItem(transform.Find("Inf/Scroll View/Viewport/Content/3")),
            new _EquipMatItem(transform.Find("Inf/Scroll View/Viewport/Content/4")),
            new _EquipMatItem(transform.Find("Inf/Scroll View/Viewport/Content/5")),
            new _EquipMatItem(transform.Find("Inf/Scroll View/Viewport/Content/6")),
        };
        _btnIncrease = transform.FindButton("Button", true);
        _costBack = transform.Find<RectTransform>("Inf/Back", true);
        _costTitle = transform.Find("Inf/Title");
        _costList = transform.Find<RectTransform>("Inf/Scroll View", true);
    }
}
