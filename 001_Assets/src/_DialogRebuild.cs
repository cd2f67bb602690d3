/*
 * Holds two list rows. _BagItem shows one bag item and picks its button mode in SetButtonState:
 * _state 1 opens the use dialog, 2 confirms and sends a blueprint unlock, and 3 maps to QuickGet.
 * Blueprint items find their ship through ItemRefShip and compare the owned count to the parts
 * needed. _BaseRebuildItem shows a reward amount and icon and attaches a detail popup to itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _BagItem : ListItem
{
    Image _itemIcon;
    Image _backIcon;
    Text _itemNum;
    Text _itemName;
    Text _itemDesc;
    
	Button _btnUse;
	Text _textUse;
	Image _imaUse;
    Text _textPartsNum;

    Sprite _spriteObtain;
    Sprite _spriteUnlock;

	int _itemId;
	int _itemCount;

    int _state;
    int _shipid;
    int _needNum;

    public override void OnCreate()
    {
        _itemIcon = transform.Find<Image>("Icon/Img_Icon", true);
        _backIcon = transform.Find<Image>("Icon/Img_qua", true);
		_itemNum = transform.Find<Text>("Icon/Text_num", true);
		_itemName = transform.Find<Text>("Text_name", true);
		_itemDesc = transform.Find<Text>("Text_desc", true);
		_textUse = transform.Find<Text>("Btn_use/Text_use", true);
        _imaUse = transform.Find<Image>("Btn_use", true);
		_btnUse = transform.Find<Button>("Btn_use", true);
        _textPartsNum = transform.Find<Text>("Btn_use/Text_partNum", true);

        // The button's starting sprite is kept as the obtain look and the Img_use sprite as the
        // unlock look, so SetButtonState can swap between them.
        _spriteObtain = _imaUse.sprite;
        _spriteUnlock = transform.Find<Image>("Img_use", true).sprite;
        _btnUse.onClick.AddListener(delegate
        {
            switch (_state)
            {
                case 1:
					DialogManager.Show<_D_BagUseItem>().Show(_itemId, _itemCount);
                    break;
                case 2:
                    UnlockShip();
                    break;
                case 3:
                    QuickGet();
                    break;
            }
        });
    }

    public void RefreshNum(int num)
    {
		// A count of 1 shows no label, 0 hides the whole row, and a negative count throws.
		if (num > 1)
		{
            _itemNum.text = "x" + num;
		}
		else if (num == 1)
		{
            _itemNum.text = "";
		}
        else if (num == 0)
        {
            transform.gameObject.SetActive(false);
        }
        else
            throw new Exception(string.Format("The item num must >0, itemId={0}, num={1}", _itemId, _itemCount));
    }
        

    public void Refresh(int itemId, int num)
    {
		_itemId = itemId;
        _itemCount = num;
		RefreshNum(_itemCount);
		_itemIcon.sprite = Cfg.Item.GetItemIcon(_itemId);
        _backIcon.sprite = Cfg.Item.GetItemQuaIconById(_itemId);

        int quality = Cfg.Item.GetItemQua(_itemId);
        string name = Cfg.Item.GetItemName(itemId);
        // The name is wrapped in a rich-text color tag chosen by item quality.
        _itemName.text = string.Format("<Color={0}>{1}</Color>", _ColorConfig.GetQuaColorText(quality), name);
        _itemDesc.text = Cfg.Item.GetItemDesc(itemId);

        SetButtonState();
    }

    private void SetButtonState()
    {
        // Resets to the no-button layout with the wider 360 description first, so items that take
        // neither branch below keep that layout.
        _btnUse.gameObject.SetActive(false);
        _textPartsNum.gameObject.SetActive(false);

        _imaUse.sprite = _spriteObtain;
        _itemDesc.rectTransform.sizeDelta = new Vector2(360, 84);

        // Items with usage 3 get a Use button that opens the use dialog with the item id and
        // count.
        if (Cfg.Item.GetItemData(_itemId).usage == 3)
        {
            _itemDesc.rectTransform.sizeDelta = new Vector2(310, 84);
            _btnUse.gameObject.SetActive(true);
            _btnUse.interactable = true;
            _textUse.text = Lang.Get("使用");
            
            _imaUse.sprite = _spriteUnlock;
            _textUse.color = Color.white;
            _state = 1;
        }
        else
        {

            if (Cfg.Item.GetQuickGuideType(_itemId) == QuickGuideType.Blueprint)
            {
                // TryGetValue leaves _shipid at 0 when the item maps to no ship, which ends here
                // with no button.
                Cfg.Ship.ItemRefShip.TryGetValue(_itemId, out _shipid);
                if (_shipid == 0)
                    return;
                // The ship data's itemno is the number of parts needed.
                _needNum = Cfg.Ship.GetPlayerShipData(_shipid).itemno;

                // Parts progress shows only while the ship is not owned, for example 12/30.
                if (!Uinfo.Instance.ShipYard.HasShip(_shipid))
                {
                    _textPartsNum.gameObject.SetActive(true);
                    _textPartsNum.text = string.Format("<Color=#00ff00ff>{0}</Color>/{1}", _itemCount, _needNum);
                }
                if (Uinfo.Instance.ShipYard.HasShip(_shipid))
                {
                    _btnUse.gameObject.SetActive(false);
                }
                else
                {
                    // Enough parts, for example 30 of 30, enables Unlock; fewer shows a disabled
                    // grey Unlock.
                    if (_itemCount >= _needNum)
                    {
                        _itemDesc.rectTransform.sizeDelta = new Vector2(310, 84);
                        _btnUse.gameObject.SetActive(true);
						_btnUse.interactable = true;
                        _textUse.text = Lang.Get("解锁");
                        _textUse.color = Color.white;
                        _imaUse.sprite = _spriteUnlock;
                        _state = 2;
                    }
                    else
                    {
                        _itemDesc.rectTransform.sizeDelta = new Vector2(310, 84);
                        _btnUse.gameObject.SetActive(true);
                        _btnUse.interactable = false;
                        _textUse.text = Lang.Get("解锁");
                        _textUse.color = Color.gray;
                        _state = 3;
                    }
                }
            }
        }
    }

    private void QuickGet()
    {
		// For an owned ship the quick-get target is the part count for its next star level;
		// otherwise it is the unlock requirement.
		if (Uinfo.Instance.ShipYard.HasShip(_shipid))
        {
            P_ShipInfo info = Uinfo.Instance.ShipYard.FindShip(_shipid);
            int itemid = _itemId;
            DialogManager.Show<_D_QuickGetProp>().OnShowDrawing(itemid, Cfg.Ship.GetNextLvPickNum(info.ship_id, info.star_lv));
        }
        else
        {
            DialogManager.Show<_D_QuickGetProp>().OnShowDrawing(_itemId, _needNum);
        }
    }

    private void UnlockShip()
    {
        _AlertYesNo dialog = Alert.YesNo(string.Format(Lang.Get("确定使用{0}个零件解锁战舰{1}吗?"), _needNum, Cfg.Ship.GetShipName(_shipid)));
        dialog.SetYesCallback(() =>
        {
            // Local counts change only after the ship yard refresh completes: the ship item is
            // added, the spent parts are removed, and then listeners are notified.
            dialog.Close();
            Rpc.SendWithTouchBlocking<P_None>("unlockShipByItem", Json.ToJsonString(new object[] { _itemId }), delegate (P_None data)
            {
                Uinfo.Instance.ShipYard.Refresh(()=> 
                {
                    Uinfo.Instance.AddItem(_shipid, 1);
                    Uinfo.Instance.AddItem(_itemId, -_needNum);
                    EventCenter.Instance.UnlockShipByItem.Broadcast();
                });
            });
        });
    }
}

public class _BaseRebuildItem : ListItem
{
    Text _nameText;
    Image _iconImg;

    public override void OnCreate()
    {
        _nameText = transform.Find<Text>("Text", true);
        _iconImg = transform.Find<Image>("Image", true);
    }

    public void Refresh(RewardItem data)
    {
        // The count is shown formatted in the name label, and PrzDetail is created on this row
        // with the same id and count.
        _nameText.text = GLobal.NumFormat(data.count);
        _iconImg.sprite = Cfg.Item.GetItemIcon(data.id);
        PrzDetail.Create(transform).Refresh(data.id, data.count);
    }
}
