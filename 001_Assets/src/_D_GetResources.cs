/*
 * Shortfall dialog for crystal, energy or metal. `OnShow` takes the resource type and the amount
 * needed, picks three item ids for that type, binds the three item buttons, and shows have/need
 * with the owned part in red when short. Clicking an item uses it from the bag if one is owned;
 * otherwise it buys and uses one with gold, either directly or after a confirm prompt. Each
 * success updates the local `Uinfo` data and calls `RefreshUI`, which animates the count up from
 * the last shown value. The collect button opens building 10, and `UpdateResInfo` events redraw
 * the count.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _D_GetResources : Dialog
{
    private Image _icon;
    private Text _titleText;
    private Text _nameText;
    private Text _countText;
 
    private Button _btnCollectRes;

    //按钮
    private GetResourcesItem[] _itemList;

    private ResType _type;
    private int _itemId;
    private int[] _itemDataList;
    private long _needCount;

    /// <summary>
    /// `_hasRes` is the latest owned amount, while `_tempCount` is the amount last shown, which
    /// `RefreshUI` animates from.
    /// </summary>
    private long _hasRes;
    private long _tempCount;

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void InitRef()
    {
        _icon = transform.Find<Image>("Main/Banner/Icon");
        _titleText = transform.Find<Text>("Main/TittleText");
        _nameText = transform.Find<Text>("Main/Banner/NameText");
        _countText = transform.Find<Text>("Main/Banner/CountText");
        _btnCollectRes = transform.Find<Button>("Main/List/_itemList/Button");
        BtnClose = transform.Find<Button>("Main/Button");
        ScaleRoot = transform.Find<Transform>("Main");

        // There are three slots, matching the three ids in each list at the bottom; slot i is
        // found under the name "_itemList" + i.
        _itemList = new GetResourcesItem[3];
        for (int i = 0; i < 3; i++)
        {
            _itemList[i] = new GetResourcesItem();
            _itemList[i].InitUI(UI.Get<ObjectGroup>("_itemList" + i));
        }

    }

    protected override void OnCreate()
    {
        //领取
        _btnCollectRes.onClick.AddListener(() =>
        {
            // When the command-center dialog is open, this dialog closes before building 10 opens;
            // otherwise only the building opens.
            if (DialogManager.IsDialogShown(nameof(_D_CommandCenter)))
            {
                Close(); _BuildingManager.Instance.OpenBuilding(10, 1);
            }
            else  _BuildingManager.Instance.OpenBuilding(10, 1);
        });

        EventCenter.Instance.UpdateResInfo.AddListener(RefreshRes);
    }

    private void RefreshRes(P_ResInfo res)
    {
        // The event payload is not read; the amount is always fetched again from `Uinfo`.
        _hasRes = Uinfo.Instance.Res.GetResNum(_type);

        if (_hasRes >= _needCount)
        {
            _countText.text = GLobal.NumFormat(_hasRes) + "/" + GLobal.NumFormat(_needCount);
        }
        else
        {
            // Example: owning 800 of 1000 gives "<color=red>800</color>/1000", with both numbers
            // passed through `NumFormat`.
            _countText.text = string.Format("<color=red>{0}</color>", GLobal.NumFormat(_hasRes)) + "/" + GLobal.NumFormat(_needCount);
        }
    }

    public void OnShow(ResType type, long needCount)
    {

        _type = type;

        _needCount = needCount;

        // Any other `ResType` leaves `_itemDataList` and `_itemId` as they were from the previous
        // show.
        switch (type)
        {
            case ResType.Crystal:
                _itemDataList = _crystalList;
                _itemId = ItemId.Crystal;
                break;
            case ResType.Energy:
                _itemDataList = _energyList;
                _itemId = ItemId.Energy;
                break;
            case ResType.Metal:
                _itemDataList = _metalList;
                _itemId = ItemId.Metal;
                break;
        }
        // These lambdas read `_itemDataList` when clicked, so they always use the list of the type
        // shown last.
        UguiExtension.SetListener(_itemList[0]._btn.onClick, () =>
        {
            SetButton(_itemDataList[0]);

        });
        UguiExtension.SetListener(_itemList[1]._btn.onClick, () =>
        {
            SetButton(_itemDataList[1]);

        });
        UguiExtension.SetListener(_itemList[2]._btn.onClick, () =>
        {
            SetButton(_itemDataList[2]);
        });
        

        _titleText.text = _nameText.text = Cfg.Item.GetItemName(_itemId);
        _icon.sprite = Cfg.Item.GetItemIcon(_itemId);

        // `_tempCount` is set to the current amount so that the `RefreshUI` call below finds no
        // change and does not animate.
        _tempCount = Uinfo.Instance.Res.GetResNum(_type);

        _hasRes = Uinfo.Instance.Res.GetResNum(_type);
        if (_hasRes >= _needCount)
        {
            _countText.text = GLobal.NumFormat(_hasRes) + "/" + GLobal.NumFormat(_needCount);
        }
        else
        {
            _countText.text = string.Format("<color=red>{0}</color>", GLobal.NumFormat(_hasRes)) + "/" + GLobal.NumFormat(_needCount);
        }
        RefreshUI();
    }

    private void RefreshUI()
    {
        for (int i = 0; i < _itemList.Length; i++)
        {
            // Needs `_itemDataList` to have been set, which only the three cases in `OnShow` do.
            _itemList[i].Init(_itemDataList[i]);
        }

        _hasRes = Uinfo.Instance.Res.GetResNum(_type);

        // The count animates only when the amount changed since the last refresh, for example
        // after an item added to it.
        if (_tempCount != _hasRes)
        {
            DoEffectAddNum(_countText, _tempCount, _hasRes);
        }
        _tempCount = _hasRes;
    }

    /// <summary>
    /// Checks in order: an owned item is used first; otherwise an item priced under 200 is bought
    /// straight away, unless the `BuyResBox` prompt flag is set. In every other case a confirm
    /// dialog asks first. For example, price 150 with the flag off buys at once, while price 250
    /// always asks.
    /// </summary>
    private void SetButton(int id)
    {
        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 9);
        //优先使用道具
        long count = Uinfo.Instance.Bag.GetItemCount(id);
        if (count > 0)
        {
            
            Rpc.SendWithTouchBlocking<P_UseItem>("useItem", Json.ToJsonString(id, 1), (P_UseItem data) =>
            {
                P_Item[] item1s = GlobalUtils.ParseItem(data.cost_items);
                P_Item[] item2s = GlobalUtils.ParseItem(data.get_items);
                // Only the first parsed entry of each list is applied: the cost comes off the bag,
                // and the gain goes to the current resource type.
                Uinfo.Instance.AddItem(item1s[0].id, -item1s[0].count);
                Uinfo.Instance.Res.AddRes(_type, item2s[0].count);
                MessageManager.Show(Lang.Get("使用资源  {0}x{1} "), Cfg.Item.GetItemName(id), 1);
                RefreshUI();
            });
            return;
        }

        int price = Cfg.ShopItem.GetItemGoldPrice(id);
        if (!Uinfo.Instance.Prompt.GetValue(PromptOpcode.BuyResBox) && price < 200)
        {
            if (new ItemGold(price).CheckWithFalseHandle())
            {
                Rpc.SendWithTouchBlocking<P_UseItem>("buyResItemAndUse", Json.ToJsonString(id, 1), (P_UseItem data) =>
                {
                    P_Item[] item1s = GlobalUtils.ParseItem(data.cost_items);
                    P_Item[] item2s = GlobalUtils.ParseItem(data.get_items);
                    Uinfo.Instance.Player.AddGold(-item1s[0].count);
                    Uinfo.Instance.Res.AddRes(_type, item2s[0].count);
                    MessageManager.Show(Lang.Get("购买资源  {0}x{1} ,并成功使用"), Cfg.Item.GetItemName(id), 1);
                    RefreshUI();
                });
            }
        }
        else
        {
            int opcode = PromptOpcode.BuyResBox;
            var prompt = Uinfo.Instance.Prompt.GetValue(opcode);
            _AlertYesNoWithPrompt alert = _AlertWithPrompt.YesNo(string.Format(Lang.Get("确定花费{0}氪晶购买{1}×1吗？"), price, Cfg.Item.GetItemName(id)), price, prompt);
            alert.SetYesCallback(() =>
            {
                // The prompt choice is saved before the gold check, so it is kept even if there is
                // too little gold.
                Uinfo.Instance.Prompt.SetPrompt(opcode, alert.setPrompt);
                // The price is read again from config and checked once more at the moment of
                // confirming.
                if (new ItemGold(Cfg.ShopItem.GetItemGoldPrice(id)).CheckWithFalseHandle())
                {
                    alert.Close();
                    Rpc.SendWithTouchBlocking<P_UseItem>("buyResItemAndUse", Json.ToJsonString(id, 1), (P_UseItem data) =>
                    {
                        P_Item[] item1s = GlobalUtils.ParseItem(data.cost_items);
                        P_Item[] item2s = GlobalUtils.ParseItem(data.get_items);
                        Uinfo.Instance.Player.AddGold(-item1s[0].count);
                        Uinfo.Instance.Res.AddRes(_type, item2s[0].count);
                        MessageManager.Show(Lang.Get("购买资源  {0}x{1} ,并成功使用"), Cfg.Item.GetItemName(id), 1);
                        RefreshUI();
                    });
                }
                else alert.Close();
            });
        }
    }

    private void DoEffectAddNum(Text text, long originNum, long nowNum)
    {
        // `DOPause` pauses earlier tweens on this transform. The text then grows to 1.5 over 0.2 s
        // and shrinks back to 1 over 0.3 s.
        text.transform.DOPause();
        text.transform.DOScale(new UnityEngine.Vector3(1.5f, 1.5f, 0f), 0.2f).OnComplete(() => {
            text.transform.DOScale(new UnityEngine.Vector3(1f, 1f, 0f), 0.3f);
        });

        // The number counts from the old value to the new one over 0.5 s. Its colour depends on
        // the final `_hasRes`, not on the value in between: going from 800 to 1200 with 1000
        // needed stays uncoloured the whole time, even while below 1000.
        DOTween.To(() => { return originNum; }, (x) =>
        {
            originNum = x;
            if (_hasRes >= _needCount)
            {
                _countText.text = GLobal.NumFormat(originNum) + "/" + GLobal.NumFormat(_needCount);
            }
            else
            {
                _countText.text = string.Format("<color=red>{0}</color>", GLobal.NumFormat(originNum)) + "/" + GLobal.NumFormat(_needCount);
            }

        }, nowNum, 0.5f);
    }

    /// <summary>
    /// Three item ids per resource type, used in slot order 0 to 2.
    /// </summary>
    readonly int[] _crystalList = new int[] { 10002, 10006, 10010 };
    readonly int[] _metalList = new int[] { 10001, 10005, 10009 };
    readonly int[] _energyList = new int[] { 10003, 10007, 10011 };
}

/// <summary>
/// Server reply to using or buying an item; both fields are item strings decoded by
/// `GlobalUtils.ParseItem`.
/// </summary>
public class P_UseItem
{
    public string cost_items;
    public string get_items;
}
