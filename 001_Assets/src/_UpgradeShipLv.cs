/// <summary>
/// Panel with three exp-item boxes used to level up a ship. InitUI stores the ship id, refreshes
/// the boxes and binds each button to its exp book id from Cfg.Ship.ShipExpBookId. A click either
/// uses an item from the bag or buys one with gold. Each successful upgrade refreshes the boxes.
/// </summary>
public class _UpgradeShipLv
{
    private ShipExpBox[] _itemList;

    private UnityEngine.Transform transform;

    private int _shipId;


    public _UpgradeShipLv(UnityEngine.Transform trs)
    {
        transform = trs;
        _itemList = new ShipExpBox[]{new ShipExpBox(transform.Find("Icon_01"),0),
            new ShipExpBox(transform.Find("Icon_02"),50),new ShipExpBox(transform.Find("Icon_03"),70)};
    }

    public void InitUI(P_ShipInfo shipInfo)
    {
        var info = shipInfo;
        this._shipId = info.ship_id;
        this.Refresh();

        // itemId is declared inside the loop, so each closure keeps its own id rather than the
        // last one.
        for (int i = 0; i < 3; i++)
        {
            int itemId = Cfg.Ship.ShipExpBookId[i];
            _itemList[i]._btn.onClick.SetListener(() =>
            {
                this.OnClickBtn(itemId);
            });
        }
    }

    private void Refresh()
    {
        for (int i = 0; i < 3; i++)
        {
            int itemId = Cfg.Ship.ShipExpBookId[i];
            _itemList[i].Init(itemId);
            ExposedUI.Expose(new S_UpgradeShipUseButton(_itemList[i]._btn,itemId,i+1));
        }
    }

    private void OnClickBtn(int itemId)
    {
        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 9);
        // With the item in the bag, UpgradeShip is called with 1; otherwise the gold path calls it
        // with 2.
        long count = Uinfo.Instance.Bag.GetItemCount(itemId);
        if (count > 0)
        {
            Uinfo.Instance.ShipYard.UpgradeShip(_shipId, itemId, 1, () =>
            {
                MessageManager.Show(Lang.Get("战舰升级成功！"));
                this.Refresh();
            });
        }
        else
        {
            int price = Cfg.ShopItem.GetItemGoldPrice(itemId);

            // When prompt flag 22 is unset and the price is below 200, the purchase goes ahead
            // without a dialog. For example, price 120 buys at once, while price 300 asks.
            if (!Uinfo.Instance.Prompt.GetValue(22) && price < 200)
            {
                if (new ItemGold(price).CheckWithFalseHandle())
                {
                    Uinfo.Instance.ShipYard.UpgradeShip(_shipId, itemId, 2, () =>
                    {
                        MessageManager.Show(Lang.Get("战舰升级成功！"));
                        this.Refresh();
                    });
                }
            }
            else
            {
                int opcode = 22;
                bool isPopup = Uinfo.Instance.Prompt.GetValue(opcode);
                var alert = _AlertWithPrompt.YesNo(string.Format(Lang.Get("确定花费{0}氪金进行{1}吗？"), price, Cfg.Item.GetItemName(itemId)), price, isPopup);

                alert.SetYesCallback(() =>
                {
                    // The prompt choice is saved before the gold check, and the alert closes
                    // whether or not gold suffices.
                    Uinfo.Instance.Prompt.SetPrompt(opcode, alert.setPrompt);
                    if (new ItemGold(price).CheckWithFalseHandle())
                    {
                        alert.Close();
                        Uinfo.Instance.ShipYard.UpgradeShip(_shipId, itemId, 2, () =>
                        {
                            MessageManager.Show(Lang.Get("战舰升级成功！"));
                            this.Refresh();
                        });
                    }
                    else
                    {
                        alert.Close();
                    }
                });
            }
        }
    }
}
