/*
 * Runs a quick-resource tab with three item slots and a button that opens a building. Each
 * _QuickItemRefresh slot shows a Use button with the bag count when the item is owned. Otherwise
 * it shows a buy-and-use button with the gold price, swapped for a level notice while the
 * commander level is too low. A click uses an owned item directly, or buys and uses one through
 * buyResItemAndUse and applies the returned cost and gain items locally. _QuickResTab attaches the
 * slots to children 02 to 04 in Awake, and Init must set their item ids before they show anything
 * meaningful.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 快速获取资源.cs
/// </summary>
public class _QuickItemRefresh : JDBehaviour
{
    /// <summary>
    /// Commander level thresholds that GetLimitLv returns for resource packs and building packs.
    /// </summary>
    const int limit1 = 45;
    const int limit2 = 70;

    Text _textPrice;

    Text _textLeftNum;

    Text _textNote;

    /// <summary>
    /// Stays 0 until _QuickResTab.Init sets it; Refresh, UseItem and GetLimitLv all read it.
    /// </summary>
    public int itemid { get; set; }

    Button _btnUseItem;

    GameObject _buyButton;
    GameObject _buyLimit;
    Text _buyLimitText;

    public override void Awake()
    {
        _textPrice = transform.Find<Text>("Btn_use/Nub/Text_price");
        _textLeftNum = transform.Find<Text>("Btn_use/Nub/Text_left");
        _textNote = transform.Find<Text>("Btn_use/Text_note");
        _btnUseItem = transform.Find<Button>("Btn_use");
        _buyButton = transform.Find("Btn_use").gameObject;
        _buyLimit = transform.Find("Obj_limit").gameObject;
        _buyLimitText = transform.Find<Text>("Obj_limit/Text");

        _btnUseItem.onClick.AddListener(UseItem);

        // Redraws whenever the player's items change, so counts and buttons follow a use or a
        // purchase.
        EventCenter.Instance.UpdatePlayerItem.AddListener(Refresh);
    }

    public void Refresh()
    {
        long count = Uinfo.Instance.Bag.GetItemCount(itemid);
        int level = Uinfo.Instance.Player.Info.ulevel;
        if (count > 0)
        {
            _textNote.text = Lang.Get("使用");

            _textPrice.gameObject.SetActive(false);
            _textLeftNum.gameObject.SetActive(true);

            _textLeftNum.text = string.Format(Lang.Get("剩余数量： {0}"), count);
            _buyButton.SetActive(true);
            _buyLimit.SetActive(false);
        }
        else
        {
            // Example: building_1 has a limit of 70, so at level 60 the button is hidden and the
            // notice shows 70; the price text is still written below. A limit of 0 never hides the
            // button at a non-negative level.
            if (level < GetLimitLv(itemid))
            {
                _buyLimit.SetActive(true);
                _buyButton.SetActive(false);
                _buyLimitText.text = string.Format(Lang.Get("指挥官\n{0}级"), GetLimitLv(itemid));
            }
            else
            {
                _buyLimit.SetActive(false);
                _buyButton.SetActive(true);
            }

            _textNote.text = Lang.Get("购买并使用");

            _textPrice.gameObject.SetActive(true);
            _textLeftNum.gameObject.SetActive(false);

            _textPrice.text = Cfg.ShopItem.GetItemGoldPrice(itemid).ToString();
        }
    }

    private void UseItem()
    {
        //呈现选择
        P_ItemInBag itemInBag = Uinfo.Instance.Bag.GetItem(itemid);
        // An owned item with a nonzero count is used straight from the bag, with no gold and no
        // confirmation.
        if (itemInBag != null && itemInBag.count != 0)
        {
            Uinfo.Instance.Bag.UseItemInBag(itemid, 1);
        }
        else
        {
            int price = Cfg.ShopItem.GetItemGoldPrice(itemid);
            string name = Cfg.Item.GetItemName(itemid);
            // The purchase skips confirmation only when prompt flag 8 is off and the price is
            // under 200. A price of 150 with the flag off buys at once; a price of 250 always
            // shows the box.
            if (!Uinfo.Instance.Prompt.GetValue(8) && price < 200)
            {
                if (new ItemGold(price).CheckWithFalseHandle())
                {
                    Rpc.SendWithTouchBlocking<P_UseItem>("buyResItemAndUse", Json.ToJsonString(itemid, 1), data =>
                    {
                        // 程序BUG，将服务器返回的P_UseItem数据自己进行解析
                        P_Item[] costItems = GlobalUtils.ParseItem(data.cost_items);
                        P_Item[] getItems = GlobalUtils.ParseItem(data.get_items);
                        for (int i = 0; i < costItems.Length; i++)
                        {
                            // Each cost item is subtracted and each gained item is added by id;
                            // the message shows a count of 1, matching the single unit sent in the
                            // request.
                            Uinfo.Instance.AddItem(costItems[i].id, -costItems[i].count, false);
                        }
                        for (int i = 0; i < getItems.Length; i++)
                        {
                            Uinfo.Instance.AddItem(getItems[i].id, getItems[i].count, false);
                        }
                        MessageManager.Show(Lang.Get("购买资源  {0}x{1} ,并成功使用"), name, 1);
                    });
                }
            }
            else
            {
                int opcode = 8;
                bool canPrompt = Uinfo.Instance.Prompt.GetValue(opcode);
                var box = _AlertWithPrompt.YesNo(
                    string.Format(Lang.Get("确定花费{0}氪晶购买{1}×1吗？"), price, name),
                    price, canPrompt);
                box.SetYesCallback(() =>
                {
                    // The remember-choice toggle is saved into flag 8 before the gold check, so it
                    // is kept even when the purchase fails.
                    Uinfo.Instance.Prompt.SetPrompt(opcode, box.setPrompt);
                    if (new ItemGold(price).CheckWithFalseHandle())
                    {
                        box.Close();
                        Rpc.SendWithTouchBlocking<P_UseItem>("buyResItemAndUse", Json.ToJsonString(itemid, 1), data =>
                        {
                            // 程序BUG，将服务器返回的P_UseItem数据自己进行解析
                            P_Item[] costItems = GlobalUtils.ParseItem(data.cost_items);
                            P_Item[] getItems = GlobalUtils.ParseItem(data.get_items);
                            for (int i = 0; i < costItems.Length; i++)
                            {
                                Uinfo.Instance.AddItem(costItems[i].id, -costItems[i].count, false);
                            }
                            for (int i = 0; i < getItems.Length; i++)
                            {
                                Uinfo.Instance.AddItem(getItems[i].id, getItems[i].count, false);
                            }
                            MessageManager.Show(Lang.Get("购买资源  {0}x{1} ,并成功使用"), name, 1);
                        });
                    }
                    else
                    {
                        box.Close();
                    }
                });
            }
        }
    }

    /// <summary>
    /// Resource packs return 45 and building packs return 70; the combined pack and any unlisted id
    /// return 0, which means no level requirement.
    /// </summary>
    public int GetLimitLv(int itemId)
    {
        switch (itemId)
        {
            case ProductID.resource_1:         //资源加速包（小）
            case ProductID.resource_2:         //资源加速包（中）
            case ProductID.resource_3:         //资源加速包（大）
                return limit1;
            case ProductID.building_1:         //建筑加速包（小）
            case ProductID.building_2:         //建筑加速包（中）
            case ProductID.building_3:         //建筑加速包（大）
                return limit2;
            case ProductID.all:                //综合加速包
            default:
                return 0;
        }
    }

}

public class _QuickResTab : TabViewBase
{
    Button _btnCollectRes;

    _QuickItemRefresh[] _quickItemRefresh;

    public override void Awake()
    {
        base.Awake();
        _btnCollectRes = transform.Find<Button>("01/Btn_collect");

        _quickItemRefresh = new _QuickItemRefresh[3];
        for (int i = 0; i < _quickItemRefresh.Length; i++)
        {
            // Index i maps to child "0" + (i + 2), so the three slots bind to 02, 03 and 04, and
            // 01 holds the collect button.
            var go = transform.Find<Transform>("0" + (i + 2));
            var com = go.gameObject.AddBehaviour<_QuickItemRefresh>();
            _quickItemRefresh[i] = com;
        }
    }

    /// <summary>
    /// Ids must be assigned before Refresh, because Refresh reads each slot's itemid for its bag
    /// count, level limit and price.
    /// </summary>
    public void Init(int id1, int id2, int id3)
    {
        _quickItemRefresh[0].itemid = id1;
        _quickItemRefresh[1].itemid = id2;
        _quickItemRefresh[2].itemid = id3;

        for (int i = 0; i < _quickItemRefresh.Length; i++)
        {
            _quickItemRefresh[i].Refresh();
        }
    }

    public override void OnCreate()
    {
        base.OnCreate();
        _btnCollectRes.onClick.AddListener(GoCollectRes);
    }

    public override void OnShow()
    {
    }

    public override void OnClose()
    {
    }

    void GoCollectRes()
    {
        _BuildingManager.Instance.OpenBuilding(10, 1);
    }
}
