/*
 * Shows a purchase dialog for one VIP shop entry and sends the buy request for it. OnShow stores
 * the entry, resets the quantity and flags, and then SetMain picks a panel from the entry type.
 * Types 1 and 5 (and the default -1) fill the gift-pack panel Main_01 through InitMain1. Every
 * other type fills Main_02 through InitMain2, which calls InitButton to wire the quantity buttons
 * and SetButton to price the chosen quantity and wire the buy buttons. The widgets found by
 * InitRef, plus _info, _data, _useCount and the two purchase flags, are shared by all these steps.
 * OnClose re-requests shop data once a purchase has been sent.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class _D_BuyMallItem : Dialog
{
    /// <summary>
    /// Scrolling list of _GiftItem rows under Main_01; InitMain1 clears it and refills it from the
    /// entry's gift_contents each time it runs.
    /// </summary>
    ListView _list;

    [TooltipAttribute("礼包类")]
    GameObject _main1;
    [TooltipAttribute("道具资源类")]
    GameObject _main2;

    Text _main1TextTitle;
    Text _main1TextPriceWithDis;
    Button _main1BtnRMBBuy;
    Button _main1BtnKrBuy;
    Text _main1Kr;
    Text _main1KrDis;
    GameObject _main1Dis;
    Text _main1DisCount;

    Text _main2Title;
    Text _main2Count;
    Image _main2Icon;
    Text _main2Desc;
    /// <summary>
    /// Parent of the four quantity buttons and the counter text. It is hidden for type 2 and for
    /// buff items, and shown for types 3 and 4.
    /// </summary>
    GameObject _btnNum;
    Button _main2Reduce10;
    Button _main2Add10;
    Button _main2Reduce1;
    Button _main2Add1;
    Text _main2TUseCount;
    /// <summary>
    /// Main_02 has three buy buttons, and SetButton shows one of them. _buttonCry is used for
    /// crystal cost (type 2) or item cost (type 4), _buttonKr for the gold-checked price (type 3),
    /// and _buttonFree when no crystal is needed.
    /// </summary>
    Button _buttonCry;
    Button _buttonKr;
    Button _buttonFree;
    Text _txtLevel;
    Text _main2Cry;
    Text _main2Price;
    Text _main2NewText;
    Text _main2PriceWithDis;

    Image _mask;
    Image _imageKr;
    /// <summary>
    /// Item ids that HandleBuffItem treats as timed buffs. The buy listeners compare against these
    /// same three ids literally instead of reading this array.
    /// </summary>
    int[] buffItem = new int[] { 13004, 13005, 13006 };


    /// <summary>
    /// Colour for crystal amounts on _buttonCry.
    /// </summary>
    Color blue = new Color(135 / 255f, 231 / 255f, 255 / 255f);
    /// <summary>
    /// Colour for gold prices on Main_02.
    /// </summary>
    Color yellow = new Color(255 / 255f, 204 / 255f, 0f);


    /// <summary>
    /// Entry passed to OnShow. Its type picks the panel, and its counters (max_buy, reduce_buy,
    /// normal_buy, sell_count, enable_reduce) drive the pricing.
    /// </summary>
    P_VipShopInfo _info;
    /// <summary>
    /// Chosen purchase quantity. OnShow resets it to 1, InitMain2 sets it to sell_count for type 2,
    /// the reduce buttons keep it at 1 or more, and for type 4 the add buttons cap it at the bag
    /// count of the consumed item.
    /// </summary>
    int _useCount;
    /// <summary>
    /// Config row for _info.id. InitMain1 or InitMain2 loads it, and SetButton and every click
    /// listener read it later.
    /// </summary>
    cfg_vip_shop _data;

    /// <summary>
    /// Set once a buy request is issued. OnClose reads it to decide whether to refresh the shop
    /// tab. For types 2, 3 and 4 it is set right after sending, without waiting for the reply.
    /// </summary>
    bool _buyItem = false;
    /// <summary>
    /// Set when one of the buff items is bought. The type 3 reply handler reads it to broadcast
    /// GetNewBuff.
    /// </summary>
    bool _buyBuff = false;
    
    public override bool IsFullScreen()
    {
        return false;
    }
    protected override void OnCreate()
    {
        _list.Clear();
    }

    /// <summary>
    /// Looks up every widget by its path under this transform, so each path string must match the
    /// prefab hierarchy exactly. All the other methods use these fields, so this lookup has to run
    /// before OnShow.
    /// </summary>
    protected override void InitRef()
    {
        _main1 = UguiExtension.Find<Transform>(transform, "Main_01", true).gameObject;
        _main2 = UguiExtension.Find<Transform>(transform, "Main_02", true).gameObject;

        _main1TextTitle = UguiExtension.FindText(transform, "Main_01/Text_Title", true);
        _main1TextPriceWithDis = UguiExtension.FindText(transform, "Main_01/Button_Buy/TextPriceWithDis", true);
        _main1BtnRMBBuy = UguiExtension.FindButton(transform, "Main_01/Button_Buy", true);
        _main1BtnKrBuy = UguiExtension.FindButton(transform, "Main_01/Button", true);
        _main1Kr = UguiExtension.FindText(transform, "Main_01/Button/TextKr", true);
        _main1KrDis = UguiExtension.FindText(transform, "Main_01/Button/TextKrDis", true);
        // Discount badge. Only type 5 shows it, and _main1DisCount inside it holds the percentage.
        _main1Dis = UguiExtension.Find<Image>(transform, "Main_01/ImageIcon", true).gameObject;
        _main1DisCount = UguiExtension.Find<Text>(transform, "Main_01/ImageIcon/Text", true);

        _main2Title = UguiExtension.FindText(transform, "Main_02/Text_Title", true);
        _main2Count = UguiExtension.Find<Text>(transform, "Main_02/IconInf/Text_Count", true);
        _main2Icon = UguiExtension.Find<Image>(transform, "Main_02/IconInf/Icon/Image", true);
        _main2Desc = UguiExtension.FindText(transform, "Main_02/IconInf/TextDesc", true);
        _main2Reduce10 = UguiExtension.FindButton(transform, "Main_02/ButtonNub/ButtonR10", true);
        _main2Add10 = UguiExtension.FindButton(transform, "Main_02/ButtonNub/ButtonA10", true);
        _main2Reduce1 = UguiExtension.FindButton(transform, "Main_02/ButtonNub/ButtonR1", true);
        _main2Add1 = UguiExtension.FindButton(transform, "Main_02/ButtonNub/ButtonA1", true);
        _main2TUseCount = UguiExtension.FindText(transform, "Main_02/ButtonNub/TextUseCount", true);
        _buttonCry = UguiExtension.FindButton(transform, "Main_02/Button_01", true);
        _buttonKr = UguiExtension.FindButton(transform, "Main_02/Button_02", true);
        _buttonFree = UguiExtension.FindButton(transform, "Main_02/Button_03", true);
        _main2Cry = UguiExtension.FindText(transform, "Main_02/Button_01/TextCry", true);
        _main2Price = UguiExtension.FindText(transform, "Main_02/Button_02/TextPrice", true);
        _main2NewText = UguiExtension.FindText(transform, "Main_02/Button_02/TextNew", true);
        _main2PriceWithDis = UguiExtension.FindText(transform, "Main_02/Button_02/TextPriceWithDis", true);
        _btnNum = UguiExtension.Find<Transform>(transform, "Main_02/ButtonNub", true).gameObject;

        _mask = UguiExtension.Find<Image>(transform, "Main_02/Button_02/Mask", true);
        _imageKr = UguiExtension.Find<Image>(transform, "Main_02/Button_02/ImageKr", true);

        // Lock message shown when the gift pack cannot be bought yet because the intimacy level is
        // too low.
        _txtLevel = UguiExtension.Find<Text>(transform, "Main_01/TextBuyLevel", true);

        Transform list = UguiExtension.Find<Transform>(transform, "Main_01/Scroll View", true);
        // Builds the list controller over the scroll view. InitMain1 adds one _GiftItem row per
        // gift entry.
        _list = ListView.Create<_GiftItem>(list);
    }

    /// <summary>
    /// Entry point for showing the dialog. _info has to be assigned before SetMain, because both
    /// Init methods read it straight away. The flags are reset so that a purchase from an earlier
    /// showing does not trigger another refresh on close.
    /// </summary>
    public void OnShow(P_VipShopInfo info)
    {
        _info = info;
        _useCount = 1;
        _buyItem = false;
        _buyBuff = false;
        SetMain(info.type);
    }
    /// <summary>
    /// Fills the gift-pack panel in one of three modes. Type 1 is bought with gold at
    /// reduce_buy_gold, and type 5 is bought with real money through the platform SDK. Any other
    /// type that reaches here shows the intimacy level needed. The gift list is rebuilt in every
    /// mode.
    /// </summary>
    public void InitMain1()
    {
        cfg_payment paymentData;
        P_Pay p_pay;
        int discount;

        int intimacy;

        _list.Clear();

        _data = Cfg.VipShop.GetData(_info.id);
        _main1TextTitle.text = _data.name;
        if (_info.type == 1)
        {
            _main1Dis.SetActive(false);
            _main1BtnRMBBuy.gameObject.SetActive(false);
            _main1BtnKrBuy.gameObject.SetActive(true);
            _txtLevel.gameObject.SetActive(false);
            // Shows the full gold price next to the discounted one. The listener below checks and
            // charges the discounted reduce_buy_gold.
            _main1Kr.text = _data.max_gold.ToString();
            _main1KrDis.text = _data.reduce_buy_gold.ToString();
            _main1BtnKrBuy.onClick.SetListener(() =>
            {
                // Checks the gold balance against the discounted price before sending a request
                // for quantity 1. In this branch the reply handler applies gains and costs, shows
                // the rewards, refreshes the VIP shop, sets _buyItem and then closes, all after
                // the server answers.
                if (new ItemGold(_data.reduce_buy_gold).CheckWithFalseHandle())
                {
                    Rpc.Send<P_BuyVipShopItem>("buyVipShopItem", Json.ToJsonString(_info.id, 1),
                        (data) =>
                        {
                            Uinfo.Instance.AddItem(data.get_items, true);
                            Uinfo.Instance.AddItem(data.cost_items, false);
                            MessageManager.ShowRewards(data.get_items);
                            Uinfo.Instance.VipShop.Refresh();
                            _buyItem = true;
                            Close();
                        });
                }
            });
        }
        else if (_info.type == 5)
        {
            _main1Dis.SetActive(true);
            _main1BtnRMBBuy.gameObject.SetActive(true);
            _main1BtnKrBuy.gameObject.SetActive(false);
            _txtLevel.gameObject.SetActive(false);
            // The payment config id is the shop id plus 20000, and the request below sends _id
            // minus 20000 back. For shop id 35 that is payment 20035, and then 35 is sent again,
            // so both offsets have to stay equal.
            paymentData = Cfg.Payment.GetData(_data.id + 20000);
            p_pay = new P_Pay()
            {
                _id = paymentData.id,
                _name = paymentData.name,
                _price = paymentData.GetPrice(),
                _desc = paymentData.desc,
                _symbol = PayConfig.GetSymbol()
            };
            // string.Format gets no placeholders here, so this is plain concatenation: symbol, a
            // space, then the price.
            _main1TextPriceWithDis.text = string.Format(p_pay._symbol + " " + p_pay._price);
            // Percentage saved, using integer division. With max_gold 100 and reduce_buy_gold 30
            // this is 70*100/100 = 70, shown as "-70%". A max_gold of 0 would divide by zero.
            discount = (_data.max_gold - _data.reduce_buy_gold) * 100 / _data.max_gold;
            _main1DisCount.text = Lang.Get("特惠") + "-" + discount + "%";
            _main1BtnRMBBuy.onClick.SetListener(() =>
            {
                // The "local" platform cannot pay, so it only shows an alert and sends nothing.
                if (PlatformSdk.GetInstance().getPlatformName() == "local")
                {
                    Alert.YesNo("local平台无法购买");
                    return;
                }

                string platformName = PlatformSdk.GetInstance().getPlatformName();
                // Price is sent as a float times 100; a price of 6 becomes 600.
                float price = p_pay._price * 100f;
                // Touch input is blocked while this waits for an order id. That id is turned into
                // SDK pay data and handed to DoPay, and then the dialog closes at once, before any
                // payment result arrives.
                Rpc.SendWithTouchBlocking<string>("buyVipShopRMBGift", Json.ToJsonString(platformName, price, (int)p_pay._id - 20000), (orderId) =>
                {
                    P_PaymentSendData payData = SdkHelper.CreatePayData(orderId, p_pay._id.ToString(), p_pay.GetName(), p_pay.GetPrice(), 1);
                    PlatformSdk.GetInstance().DoPay(payData);
                    _buyItem = true;
                    Close();
                });
            });

        }
        else
        {
            int leftExp;

            _main1Dis.SetActive(false);
            _txtLevel.gameObject.SetActive(true);
            _main1BtnKrBuy.gameObject.SetActive(false);
            _main1BtnRMBBuy.gameObject.SetActive(false);

            intimacy = Cfg.VipShop.GetIntimacy(_info.id);
            // Remaining exp is the exp the intimacy level needs minus the current shop_exp. If
            // GetExp returns 500 and shop_exp is 320, the text asks for 180.
            leftExp = Cfg.Shop.GetExp(intimacy) - Uinfo.Instance.VipShop.GetShopInfo().shop_exp;
            _txtLevel.text = string.Format(Lang.Get("亲密度{0}级可购买该礼包"), intimacy) + "\n"
                + string.Format(Lang.Get("充值{0}氪金可立刻提升亲密度到{1}级"), leftExp, intimacy);
        }

        {
            // Runs for all three branches. Each comma-separated piece goes to one _GiftItem row as
            // it stands, and an empty gift_contents still yields one row with an empty string.
            string[] gifts = _data.gift_contents.Split(',');
            foreach (var i in gifts)
            {
                _GiftItem item = _list.AddItem<_GiftItem>();
                item.Refresh(i);
            }
        }

    }
    /// <summary>
    /// Fills the item panel (types 2, 3, 4 and any type not listed in SetMain): title, icon, count
    /// text and description with discount hints. It then wires the buttons through InitButton.
    /// </summary>
    public void InitMain2()
    {
        _data = Cfg.VipShop.GetData(_info.id);
        IItemForShow item = ItemHelper.CreateItemForShow(_data.itemid, _data.count);
        _main2Title.text = _data.name;
        if (_info.type == 2)
        {
            // Type 2 sells a fixed bundle of sell_count, so the quantity is not chosen by the
            // player.
            _useCount = _info.sell_count;
        }
        else
        {
            _useCount = 1;
        }
        _main2Count.text = item.GetName() + "x" + _useCount;
        // For resource items the count text is replaced with the rounded resource total from
        // DataItem instead of _useCount.
        if (DataItem.IsRes(_data.itemid))
        {
            float total = DataItem.GetResTotal(DataItem.GetResType(_data.itemid));
            _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + Mathf.RoundToInt(total);
        }
        _main2Icon.sprite = item.GetIcon();
        _main2Desc.text = _data.desc;
        // Adds a remaining-discount line while discounted purchases are left. With max_buy 5 and
        // reduce_buy 2 it reads "3 times" at reduce_buy_gold.
        if (_info.enable_reduce == 1 && (_info.max_buy - _info.reduce_buy) > 0)
        {

            _main2Desc.text += string.Format("\n" + Lang.Get("<Color=#00ff00ff>还可{0}氪金购买{1}次</Color>"), _data.reduce_buy_gold, _info.max_buy - _info.reduce_buy);
        }
        else if (_info.enable_reduce == 0)
        {
            // This needs _MallShopTab._instance to be set, because its shop_level decides whether
            // the "raise intimacy for more discounts" hint is shown.
            if(Cfg.VipShop.IsDiscount(_info.id, _MallShopTab._instance._vipShopInfo.shop_level))
            {
                _main2Desc.text += string.Format("\n"+ Lang.Get("<Color=#00ff00ff>提升亲密度享受更多打折次数</Color>"));
            }
        }
        // The counter always starts at "1". For type 2 _useCount is sell_count, but the counter is
        // hidden there.
        _main2TUseCount.text = 1 + "";
        InitButton();
        // InitButton only installs listeners for type 3, so the first price for quantity 1 has to
        // be computed here. Types 2 and 4 get their first SetButton call inside InitButton.
        if (_info.type == 3)
        {
            SetButton(_info.type, 1);
        }
    }
    /// <summary>
    /// Types 1, 5 and -1 go to the gift-pack panel, and every other value goes to the item panel.
    /// Only one of the two roots is active at a time.
    /// </summary>
    private void SetMain(int type = -1)
    {
        switch (type)
        {
            case 1:
            case 5:
            case -1:
                _main1.SetActive(true);
                _main2.SetActive(false);
                InitMain1();
                break;
            default:
                _main1.SetActive(false);
                _main2.SetActive(true);
                InitMain2();
                break;
        }
    }
    /// <summary>
    /// Prepares the buy controls by type. Type 2 prices its fixed bundle at once. Types 3 and 4
    /// install quantity listeners, and each click recomputes the price through SetButton, which
    /// replaces the buy listener with one that captures the new count.
    /// </summary>
    private void InitButton()
    {
        {
            // This local copy shadows the field and reloads the same config row.
            cfg_vip_shop _data = Cfg.VipShop.GetData(_info.id);
            var _maxBuy = _info.max_buy;
            if (_info.type == 2)
            {
                _btnNum.SetActive(false);
                //补给                
                SetButton(2, _maxBuy);

            }
            else if (_info.type == 3)
            {
                //资源               
                _main2Add1.onClick.SetListener(() =>
                {
                    // Type 3 has no upper bound on the quantity. Each click re-prices through
                    // SetButton with the new _useCount.
                    _useCount += 1;
                    _main2TUseCount.text = _useCount + "";
                    _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + _useCount;
                    SetButton(3, _useCount);
                });
                _main2Add10.onClick.SetListener(() =>
                {
                    _useCount += 10;
                    _main2TUseCount.text = _useCount + "";
                    _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + _useCount;
                    SetButton(3, _useCount);
                });
                _main2Reduce1.onClick.SetListener(() =>
                {
                    // The reduce buttons never go below 1; from 5, minus 10 gives -5, which is
                    // reset to 1.
                    _useCount -= 1;
                    if (_useCount <= 0)
                        _useCount = 1;
                    _main2TUseCount.text = _useCount + "";
                    _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + _useCount;
                    SetButton(3, _useCount);
                });
                _main2Reduce10.onClick.SetListener(() =>
                {
                    _useCount -= 10;
                    if (_useCount <= 0)
                        _useCount = 1;
                    _main2TUseCount.text = _useCount + "";
                    _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + _useCount;
                    SetButton(3, _useCount);
                });
            }

        }

        if (_info.type == 4)
        {
            // Type 4 spends an item instead of currency. The quantity cap is how many of that item
            // are in the bag.
            int fenqi = Cfg.VipShop.GetBuyItemId(_info.id);
            int maxFenqi = (int)Uinfo.Instance.Bag.GetItemCount(fenqi);

            _btnNum.SetActive(true);
            // With none of the item in the bag, no initial SetButton runs, so the buy button is
            // not set up for this entry until a quantity button is clicked.
            if (maxFenqi > 0)
            {
                SetButton(4, 1);
            }
            _main2Add1.onClick.SetListener(() =>
            {
                _useCount += 1;
                // The add buttons clamp at the bag count. With 3 in the bag and the count at 1,
                // pressing +10 gives 11 and then 3. With 0 in the bag, add gives 0 and the buy
                // click then shows the invalid-quantity alert. The reduce buttons clamp only at
                // the lower bound of 1.
                if (_useCount >= maxFenqi)
                {
                    _useCount = maxFenqi;
                }
                _main2TUseCount.text = _useCount + "";
                SetButton(4, _useCount);
            });
            _main2Add10.onClick.SetListener(() =>
            {
                _useCount += 10;
                if (_useCount >= maxFenqi)
                {
                    _useCount = maxFenqi;
                }
                _main2TUseCount.text = _useCount + "";
                SetButton(4, _useCount);
            });
            _main2Reduce1.onClick.SetListener(() =>
            {
                _useCount -= 1;
                if (_useCount <= 0)
                    _useCount = 1;
                _main2TUseCount.text = _useCount + "";
                SetButton(4, _useCount);
            });
            _main2Reduce10.onClick.SetListener(() =>
            {
                _useCount -= 10;
                if (_useCount <= 0)
                    _useCount = 1;
                _main2TUseCount.text = _useCount + "";
                SetButton(4, _useCount);
            });
        }
    }
    /// <summary>
    /// Sets visibility, price text and the click listener for one type and quantity. Each call
    /// replaces the listener, and the new one captures this call's count and price, so the latest
    /// call decides what a click buys.
    /// </summary>
    private void SetButton(int type, int count)
    {

        if (type == 2)
        {
            //补给 初始化按钮
            int needCrystal = Cfg.VipShop.NeedCrystal(_info.id);
            float total = 0;
            if (needCrystal == 0 || needCrystal == -1)
            {
                _buttonCry.gameObject.SetActive(false);
                _buttonKr.gameObject.SetActive(false);
                _buttonFree.gameObject.SetActive(true);

                if (DataItem.IsRes(_data.itemid))
                {
                    total = DataItem.GetResTotal(DataItem.GetResType(_data.itemid));
                    _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + GLobal.NumFormat(Mathf.RoundToInt(total) * _info.sell_count);
                }
                _buttonFree.onClick.SetListener(() =>
                {
                    // A count of 0 or less only shows the invalid-quantity alert. Otherwise the
                    // request is sent, and _buyItem and Close run immediately, while rewards are
                    // applied later in the reply handler.
                    if (count > 0)
                    {
                        Rpc.Send<P_BuyVipShopItem>("buyVipShopItem", Json.ToJsonString(_info.id, count),
                            (data) =>
                            {
                                Uinfo.Instance.AddItem(data.get_items, true);
                                Uinfo.Instance.AddItem(data.cost_items, false);
                                MessageManager.ShowRewards(data.get_items);
                            });
                        _buyItem = true;
                        Close();
                    }
                    else
                    {
                        Alert.Ok(Lang.Get("数量不正确！"));
                    }
                });
            }
            else
            {
                // The crystal cost is reduce_buy_gold times sell_count; 20 and 5 give 100
                // crystals. Only this client-side balance check gates the request.
                int num = _data.reduce_buy_gold * _info.sell_count;


                _buttonCry.gameObject.SetActive(true);
                // Sets the currency icon on the button's second child by a fixed resource path, so
                // the child order of Button_01 matters.
                _buttonCry.transform.GetChild(1).GetComponent<Image>().sprite = JDResources.Load<Sprite>("Item/icon_20001");
                _main2Cry.text = GLobal.NumFormat(num);
                _main2Cry.color = blue;
                _buttonCry.onClick.SetListener(() =>
                {
                    if (count > 0)
                    {
                        if (Uinfo.Instance.Res.Info.num_crystal >= num)
                        {
                            Rpc.Send<P_BuyVipShopItem>("buyVipShopItem", Json.ToJsonString(_info.id, count),
                                (data) =>
                                {
                                    Uinfo.Instance.AddItem(data.get_items, true);
                                    Uinfo.Instance.AddItem(data.cost_items, false);
                                    MessageManager.ShowRewards(data.get_items);
                                });
                            _buyItem = true;
                            Close();
                        }
                        else
                        {
                            // Not enough crystals: the dialog opens the crystal jump confirmation
                            // and closes without sending a request.
                            DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Crystal);
                            Close();
                        }
                    }
                    else
                    {
                        Alert.Ok(Lang.Get("数量不正确！"));
                    }
                });
                _buttonKr.gameObject.SetActive(false);
                _buttonFree.gameObject.SetActive(false);
            }
        }

        // Prices a chosen quantity for gold. With enable_reduce 1 the price follows a discounted,
        // then rising, then capped schedule; otherwise it is the flat max_gold per unit. The count
        // text and the struck-through full price are refreshed too.
        if (type == 3)
        {
            //资源 初始化按钮
            int price = 0;
            _buttonCry.gameObject.SetActive(false);
            _buttonFree.gameObject.SetActive(false);
            _buttonKr.gameObject.SetActive(true);

            _btnNum.SetActive(true);
            _main2NewText.gameObject.SetActive(false);
            _main2Count.text = "";
            if (_info.enable_reduce == 1)
            {
                _mask.gameObject.SetActive(true);
                _imageKr.gameObject.SetActive(true);
                _main2Price.gameObject.SetActive(true);
                int reduceBuy = _info.reduce_buy;//优惠购买次数
                // Discounted purchases still left for this entry.
                int lastReduceBuy = _info.max_buy - reduceBuy;//还能优惠次数
                if (lastReduceBuy > 0)
                {
                    if (DataItem.IsRes(_data.itemid))
                    {
                        float total = DataItem.GetResTotal(DataItem.GetResType(_data.itemid));
                        // The count text depends on the kind of item. Resources show the rounded
                        // total times count, ships show config count times count, and sell item
                        // 301 shows the one-hour soldier count times count. When several apply,
                        // the later check wins.
                        _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + Mathf.RoundToInt(total) * count;
                    }

                    if (GLobal.IsShip(_info.sell_itemid))
                    {
                        _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + _data.count * count;
                    }

                    if (_info.sell_itemid == 301)
                    {
                        _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + Uinfo.Instance.Soldier.Get1hourCount() * count;
                    }

                    // The price starts with every unit at the discounted base. _main2Price shows
                    // the undiscounted max_gold times count for comparison.
                    price = _data.reduce_buy_gold * count;
                    _main2Price.text = (_data.max_gold * count) + "";
                    _main2Price.color = yellow;
                    _main2PriceWithDis.color = yellow;
                    if (count <= lastReduceBuy)
                    {
                        _main2PriceWithDis.text = _data.reduce_buy_gold * count + "";
                    }
                    else
                    {
                        // Units beyond the discounts each add gold_inc steps until the price
                        // reaches max_gold, and after that they cost max_gold. With max 100,
                        // reduce 40, inc 20, 2 discounts left and count 6: the base is 240, skip
                        // 4, normalCount 3, left 1. The loop adds 20+40+60 and the cap adds 60,
                        // for 420 (40,40,60,80,100,100). gold_inc must be nonzero.
                        int skipCount = count - lastReduceBuy;
                        int normalCount = (_data.max_gold - _data.reduce_buy_gold) / _data.gold_inc;
                        int left = skipCount - normalCount;
                        if (left > 0)
                        {
                            //正常购买
                            for (int i = 0; i < normalCount; i++)
                            {
                                price += _data.gold_inc * (i + 1);
                            }
                            //上限购买
                            price += left * (_data.max_gold - _data.reduce_buy_gold);
                        }
                        else
                        {
                            //正常购买
                            for (int i = 0; i < skipCount; i++)
                            {
                                price += _data.gold_inc * (i + 1);
                            }
                        }
                        _main2PriceWithDis.text = price + "";
                    }
                }
                else
                {
                    //正常购买
                    price = 0;
                    // With no discounts left, the steps already bought (normal_buy) are
                    // subtracted, down to a minimum of 0. Each unit costs reduce_buy_gold plus inc
                    // times normal_buy plus its own step, and the remaining units cost max_gold.
                    // With max 100, reduce 40, inc 20, normal_buy 1 and count 3: normalCount 2,
                    // giving 80+100, plus 100, for 280.
                    int normalCount = Math.Max(0, (_data.max_gold - _data.reduce_buy_gold) / _data.gold_inc - _info.normal_buy);
                    int left = count - normalCount;
                    if (left > 0)
                    {
                        for (int i = 0; i < normalCount; i++)
                        {
                            price += _data.reduce_buy_gold + _data.gold_inc * _info.normal_buy + _data.gold_inc * (i + 1);
                        }
                        //上限购买
                        price += left * _data.max_gold;
                    }
                    else
                    {
                        for (int i = 0; i < count; i++)
                        {
                            price += _data.reduce_buy_gold + _data.gold_inc * _info.normal_buy + _data.gold_inc * (i + 1);
                        }
                    }
                    if (count == 0)
                        price = 0;
                    _main2Price.text = (_data.max_gold * count) + "";
                    _main2Price.color = yellow;
                    _main2PriceWithDis.text = price + "";
                }

            }
            else
            {
                // Without discounts every unit costs max_gold. The struck-through price, the mask
                // and the currency image are hidden.
                price = _data.max_gold * count;
                _mask.gameObject.SetActive(false);
                _imageKr.gameObject.SetActive(false);
                _main2Price.gameObject.SetActive(false);

                _main2PriceWithDis.text = price + "";
                _main2PriceWithDis.color = yellow;
                _main2Count.text = "";
                if (DataItem.IsRes(_data.itemid))
                {
                    float total = DataItem.GetResTotal(DataItem.GetResType(_data.itemid));
                    _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + Mathf.RoundToInt(total) * count;
                }
                if (GLobal.IsShip(_info.sell_itemid))
                {
                    _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + _data.count * count;
                }
                if (_info.sell_itemid == 301)
                {
                    _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + Uinfo.Instance.Soldier.Get1hourCount() * count;
                }
                
                // Buff items switch to a single renew or activate purchase: HandleBuffItem hides
                // the quantity buttons and shows that label.
                for (int i = 0; i < buffItem.Length; i++)
                {
                    if (buffItem[i] == _data.itemid)
                    {
                        HandleBuffItem(_data.itemid);
                    }
                }
            }

            // Requires count above 0 and a passing ItemGold check for the price captured from this
            // call. The buff flag is set before sending, so the reply handler can broadcast
            // GetNewBuff. Close runs whether or not the gold check passed.
            _buttonKr.onClick.SetListener(() =>
            {
                if (count > 0)
                {
                    if (new ItemGold(price).CheckWithFalseHandle())
                    {
                        if (_data.itemid == 13004 || _data.itemid == 13005 || _data.itemid == 13006)
                        {
                            _buyBuff = true;
                        }
                        Rpc.Send<P_BuyVipShopItem>("buyVipShopItem", Json.ToJsonString(_info.id, count),
                            (data) =>
                            {
                                Uinfo.Instance.AddItem(data.get_items, true);
                                Uinfo.Instance.AddItem(data.cost_items, false);
                                MessageManager.ShowRewards(data.get_items);
                                if (_buyBuff)
                                {
                                    EventCenter.Instance.GetNewBuff.Broadcast();
                                }
                            });
                        _buyItem = true;
                    }
                    Close();
                }
                else
                {
                    Alert.Ok(Lang.Get("数量不正确！"));
                }
            });
        }

        // Type 4 pays with the item from GetBuyItemId. The button shows that item's icon and the
        // count being spent.
        if (type == 4)
        {
            //礼包
            int _fenqi = Cfg.VipShop.GetBuyItemId(_info.id);
            //第一个按钮代表不需要水晶提交购买 金额必定大于0       
            _buttonCry.gameObject.SetActive(true);
            _buttonKr.gameObject.SetActive(false);
            _buttonFree.gameObject.SetActive(false);

            _main2NewText.gameObject.SetActive(false);

            _buttonCry.transform.GetChild(1).GetComponent<Image>().sprite = Cfg.Item.GetItemIcon(_fenqi);
            _main2Cry.text = count.ToString();
            for (int i = 0; i < buffItem.Length; i++)
            {
                if (buffItem[i] == _data.itemid)
                {
                    HandleBuffItem(_data.itemid);
                }
            }

            if (DataItem.IsRes(_data.itemid))
            {
                IItemForShow item = ItemHelper.CreateItemForShow(_data.itemid, _data.count);
                float total = Mathf.FloorToInt(DataItem.GetResTotal(DataItem.GetResType(_data.itemid)));
                _main2Count.text = item.GetName() + "x" + total;
            }

            // For resources the count text is the rounded resource total times count. The ship and
            // id-301 checks below can replace it.
            if (DataItem.IsRes(_data.itemid))
            {
                float total = DataItem.GetResTotal(DataItem.GetResType(_data.itemid));
                _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + Mathf.RoundToInt(total) * count;
            }
            if (GLobal.IsShip(_info.sell_itemid))
            {
                _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + _data.count * count;
            }

            if (_info.sell_itemid == 301)
            {
                _main2Count.text = Cfg.Item.GetItemName(_data.itemid) + "x" + Uinfo.Instance.Soldier.Get1hourCount() * count;
            }

            _buttonCry.onClick.SetListener(() =>
            {
                // Sends count units of the consumed item and closes right away. The reply handler
                // adds gained items and removes spent ones.
                if (count > 0)
                {
                    if (_data.itemid == 13004 || _data.itemid == 13005 || _data.itemid == 13006)
                    {
                        _buyBuff = true;
                    }
                    Rpc.Send<P_BuyVipShopItem>("buyVipShopItem", Json.ToJsonString(_info.id, count),
                        (data) =>
                        {
                            Uinfo.Instance.AddItem(data.get_items, true);
                            Uinfo.Instance.AddItem(data.cost_items, false);
                            MessageManager.ShowRewards(data.get_items);
                        });
                    _buyItem = true;
                    Close();
                }
                else
                {
                    Alert.Ok(Lang.Get("数量不正确！"));
                }
            });
        }

    }

    //处理Buff道具，按钮文字的控制
    public void HandleBuffItem(int itemid)
    {
        _btnNum.SetActive(false);
        _main2NewText.gameObject.SetActive(true);
        int time = 0;
        if (itemid == 13005 || itemid == 13006)
        {
            time = Uinfo.Instance.ServBuff.GetBuffInfo(UserBuffType.BUFF_ADD_PRODUCE_SOLDIER).end_ts;
        }
        else if (itemid == 13004)
        {
            time = Uinfo.Instance.ServBuff.GetBuffInfo(UserBuffType.BUFF_REDUCE_MARCH_TIME).end_ts;
        }
        if (time > 0)
        {
            _main2NewText.text = string.Format(Lang.Get("续费一天"));
        }
        else
        {
            _main2NewText.text = Lang.Get("激活一天");
        }
    }
    /// <summary>
    /// After any purchase was sent, asks the shop tab to fetch VIP shop info again so its list
    /// reflects the new counts. This needs _MallShopTab._instance to be set.
    /// </summary>
    protected override void OnClose()
    {
        if (_buyItem)
        {
            _MallShopTab._instance.GetVipShopInfo();
        }
    }
}
