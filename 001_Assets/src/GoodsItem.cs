/*
 * Renders one VIP shop entry as a reusable list cell. OnCreate caches the prefab's child objects
 * once. RefreshItem loads the shop config row for the server entry, fills the title and icons, and
 * passes the entry type to SetType. SetType shows one of the gift, item or free background panels
 * and calls the matching Init method, which lays out the count text and the two price rows, R01
 * and R02. The Init methods read the _info and data fields that RefreshItem sets, so RefreshItem
 * must run first. Buff items in the item and second free layouts go through HandleBuffItem, which
 * swaps the count for a remaining-time label.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoodsItem : ListItem {
    //类型1
    private GameObject   _imgGift;
    //类型3
    private GameObject _imgItem;
    //类型2
    private GameObject _imgFree;

    private  Text _itemTitle;
    private  Image _itemIcon;
    private  Image _itemIconQua;   
    private  GameObject _isDiscount;
    private  Text _textDiscount;
    private  GameObject _isTehui;
    private  Text _textCount;
    private  GameObject _mask;
    /// <summary>
    /// The R01 row shows the full gold price (max_gold) in the gift and discount layouts. The R02
    /// row shows the price actually charged, as gold, money, free or crystal.
    /// </summary>
    private  GameObject _r1GameObjectTextKr;
    private  GameObject _r1GameObjectTextMoney;
    private  Text _r1TextKr;
    private  Text _r1TextMoney;
    private  GameObject _r2GameObjectTextKr;
    private  GameObject _r2GameObjectTextMoney;
    private  GameObject _r2GameObjectTextFree;
    private  Text _r2TextKr;
    private  Text _r2TextMoney;  
    private  Button _openDetails;
    /// <summary>
    /// Currency icons inside the R02 gold label. Each layout activates exactly one of them. _imgKr
    /// is the same Image_01 object that several layouts re-sprite.
    /// </summary>
    private  GameObject _imgCry;
    private  GameObject _imgKr;
    private  P_VipShopInfo _info;
    private  cfg_vip_shop data;
    /// <summary>
    /// Blue colours crystal prices in InitFree. Yellow colours gold prices in the other layouts.
    /// </summary>
    private  Color blue = new Color32(135,231,255,255);
    private  Color yellow = new Color32(255,204,0,255);
    /// <summary>
    /// Item ids that HandleBuffItem knows how to time. Keep this list in step with the ids tested
    /// there.
    /// </summary>
    private  int[] buffItem = {13004,13005,13006};
  
    public override void OnCreate() {
        _imgGift = transform.Find("Content/ImageGift").gameObject;
        _imgItem = transform.Find("Content/ImageItem").gameObject;
        _imgFree = transform.Find("Content/ImageFree").gameObject;
        _itemTitle = transform.FindText("Content/Text_Title");
        _itemIcon = transform.Find<Image>("Content/Icon/Image");
        _itemIconQua = transform.Find<Image>("Content/Icon/ImageQua");
        _isDiscount = transform.Find("Content/ImageDis").gameObject;
        _textDiscount = transform.FindText("Content/ImageDis/Text");
        _isTehui = transform.Find<Transform>("Content/ImageTehui").gameObject;
        _textCount = transform.FindText("Content/TextCount");        
        _mask = transform.Find<Transform>("Content/R01/Mask").gameObject;
        _r1GameObjectTextKr = transform.Find<Transform>("Content/R01/TextKr").gameObject;
        _r1GameObjectTextMoney = transform.Find<Transform>("Content/R01/TextMoney").gameObject;
        _r1TextKr = transform.FindText("Content/R01/TextKr/Text_01");
        _r1TextMoney = transform.FindText("Content/R01/TextMoney");
        _r2GameObjectTextKr = transform.Find<Transform>("Content/R02/TextKr").gameObject;
        _r2GameObjectTextMoney = transform.Find<Transform>("Content/R02/TextMoney").gameObject;
        _r2GameObjectTextFree = transform.Find<Transform>("Content/R02/TextFree").gameObject;
        _r2TextKr = transform.FindText("Content/R02/TextKr/Text_01");
        _r2TextMoney = transform.FindText("Content/R02/TextMoney");      
        _openDetails = transform.FindButton("Content");
        _imgKr = transform.Find("Content/R02/TextKr/Image_01").gameObject;
        _imgCry = transform.Find("Content/R02/TextKr/Image_02").gameObject;
        // Cached once so layouts can restore Image_01's gold icon. InitFree2 overwrites that
        // sprite with an item icon, and a reused cell would otherwise keep it.
        _kr = JDResources.Load<Sprite>("Icon/icon_149");
    }
    private Sprite _kr;
    /// <summary>
    /// Stores the entry and its config row in fields before SetType, because every Init method
    /// reads _info and data.
    /// </summary>
    public void RefreshItem(P_VipShopInfo info) {
        _info = info;
        data = Cfg.VipShop.GetData(info.id);
        _itemTitle.text = Lang.Get(data.name);
        _itemIcon.sprite = Cfg.Item.GetItemIcon(data.itemid);
        _itemIconQua.sprite = Cfg.Item.GetItemQuaIcon(Cfg.Item.GetItemQua(data.itemid));
        // Re-shown on each refresh because HandleBuffItem hides it, and this cell may have shown a
        // buff item before.
        _textCount.gameObject.SetActive(true);
        SetType(_info.type);
        // The handler reads _info when clicked, so after a later refresh it opens the purchase
        // dialog for the newest entry.
        _openDetails.onClick.SetListener(() => {
            DialogManager.Show<_D_BuyMallItem>().OnShow(_info);
        });
    }
    public void SetType(int type) {
        switch (type) {
            // An entry typed -1 is drawn as a gift. InitGift then replaces the non-positive type
            // with the type from the config row.
            case -1:
                _imgGift.SetActive(true);
                _imgItem.SetActive(false);
                _imgFree.SetActive(false);
                InitGift();
                break;
            case (int)Constans.VIPGoodsType.GIFT_PACK:
                _imgGift.SetActive(true);
                _imgItem.SetActive(false);
                _imgFree.SetActive(false);
                InitGift();
                break;
            case (int)Constans.VIPGoodsType.FREE_PACK:
                _imgGift.SetActive(false);
                _imgItem.SetActive(false);
                _imgFree.SetActive(true);
                InitFree();
                break;
            case (int)Constans.VIPGoodsType.ITEM_PACK:
                _imgGift.SetActive(false);
                _imgItem.SetActive(true);
                _imgFree.SetActive(false);
                InitItem();
                break;
            case (int)Constans.VIPGoodsType.FREE_PACK2:
                _imgGift.SetActive(false);
                _imgItem.SetActive(false);
                _imgFree.SetActive(true);
                InitFree2();
                break;
            case (int)Constans.VIPGoodsType.PAY_PACK:
                _imgGift.SetActive(true);
                _imgItem.SetActive(false);
                _imgFree.SetActive(false);
                InitGift();
                break;
            // Unknown types change nothing, so the panels keep whatever state the previous refresh
            // left.
            default:
                break;            
        }
    }
   
    private void InitGift() {
        _isDiscount.SetActive(false);
        _isTehui.SetActive(true);
        cfg_vip_shop data = Cfg.VipShop.GetData(_info.id);
        int type = _info.type;
        // For -1 or 0 the config type decides the layout. If that type is neither GIFT_PACK nor
        // PAY_PACK, only the count is cleared and the special-offer badge stays on.
        if (type <= 0) {
            type = data.type;
        }
        _textCount.text = "";
        if (type == (int)Constans.VIPGoodsType.GIFT_PACK) { 
            _mask.SetActive(true);
            _r1GameObjectTextKr.SetActive(true);
            _r1GameObjectTextMoney.SetActive(false);
            _r2GameObjectTextKr.SetActive(true);
            // Restores the gold icon in case InitFree2 replaced it on this reused cell.
            _r2GameObjectTextKr.transform.FindChild("Image_01").GetComponent<Image>().sprite = _kr;
            _r2GameObjectTextMoney.SetActive(false);
            _r2GameObjectTextFree.SetActive(false);   
            _imgCry.SetActive(false);
            _imgKr.SetActive(true);
            _r2TextKr.color = yellow;
            _r1TextKr.text = data.max_gold.ToString();
            _r2TextKr.text = data.reduce_buy_gold.ToString();
        } else if (type == (int)Constans.VIPGoodsType.PAY_PACK) {
            _r1GameObjectTextKr.SetActive(false);
            _r1GameObjectTextMoney.SetActive(false);
            _r2GameObjectTextKr.SetActive(false);
            _r2GameObjectTextMoney.SetActive(true);
            _r2GameObjectTextFree.SetActive(false);
            _mask.gameObject.SetActive(false);
            // The payment config id is the shop item id minus 20000. The P_Pay object only carries
            // the symbol and price into the label.
            cfg_payment payment = Cfg.Payment.GetData(data.itemid - 20000);
            P_Pay pay = new P_Pay {
                _id = payment.id,
                _name = payment.name,
                _price = payment.GetPrice(),
                _desc = payment.desc,
                _symbol = PayConfig.GetSymbol()
            };
            // For example, symbol "$" and price 4.99 give "$ 4.99".
            _r2TextMoney.text = string.Format("{0} {1}", pay._symbol, pay._price);
        }
    }

    private void InitItem() {
        _isTehui.SetActive(false);
        _textCount.text = "";
        // Later checks overwrite earlier ones, so the soldier count beats the resource total,
        // which beats the ship count. If none match, the count stays empty.
        if (GLobal.IsShip(_info.sell_itemid)) {            
            _textCount.text = "x" + GLobal.NumFormat(data.count);
        }
        if (DataItem.IsRes(data.itemid)) {
            // The resource total is rounded to an int before being widened to long for NumFormat.
            _textCount.text = "x" + GLobal.NumFormat((long)Mathf.RoundToInt( DataItem.GetResTotal(DataItem.GetResType(data.itemid))));
        }
        
        // 士兵
        if (_info.sell_itemid == ItemId.Soldier) {
            _textCount.text = "x" + GLobal.NumFormat(Uinfo.Instance.Soldier.Get1hourCount());
        }
        // Discount layout: the full price goes in R01, and R02 holds the current discounted price
        // with a discount badge.
        if (_info.enable_reduce == (int)Constans.VIPGoodsType.DISCOUNT_SHOW) {
            _r1GameObjectTextKr.SetActive(true);
            _r1GameObjectTextMoney.SetActive(false);
            _r2GameObjectTextKr.SetActive(true);
            _r2GameObjectTextMoney.SetActive(false);
            _r2GameObjectTextFree.SetActive(false);
            _r2GameObjectTextKr.transform.FindChild("Image_01").GetComponent<Image>().sprite = _kr;            
            _imgCry.SetActive(false);
            _imgKr.SetActive(true);
            _r2TextKr.color = yellow;
            _mask.SetActive(true);
            _isDiscount.SetActive(true);
            cfg_vip_shop   data = Cfg.VipShop.GetData(_info.id);
            _r1TextKr.text = data.max_gold.ToString();
            // While reduced-price purchases remain (max_buy minus reduce_buy is greater than 0),
            // the fixed reduced price and the base discount text apply.
            if ((_info.max_buy - _info.reduce_buy) > 0) {
                _textDiscount.text = Cfg.VipShop.GetDiscountString(_info.id);
                _r2TextKr.text = data.reduce_buy_gold.ToString();
            } else {
                // Once reduced purchases are used up, each normal purchase raises the price by
                // gold_inc. An empty discount string hides the badge.
                var discount = Cfg.VipShop.GetDiscountStringWithInc(_info.id, _info.normal_buy);
                if (string.IsNullOrEmpty(discount)) {
                    _isDiscount.gameObject.SetActive(false);
                } else {
                    _textDiscount.text = discount;
                }
                // Example: reduce_buy_gold 100, gold_inc 20 and normal_buy 2 give 100 + 20 * 3 =
                // 160. With max_gold 150 the R02 price and the mask are hidden. With max_gold 200,
                // "160" is shown.
                if (data.reduce_buy_gold + data.gold_inc * (_info.normal_buy + 1) > data.max_gold) {
                    _r2GameObjectTextKr.SetActive(false);
                    _mask.SetActive(false);
                }
                else {
                    _r2TextKr.text = "" + (data.reduce_buy_gold + data.gold_inc * (_info.normal_buy + 1));
                }
            }
        } else {
            _isDiscount.SetActive(false);            
            _r1GameObjectTextKr.SetActive(false);
            _r1GameObjectTextMoney.SetActive(false);
            
            _r2GameObjectTextKr.SetActive(true);
            _r2GameObjectTextKr.transform.FindChild("Image_01").GetComponent<Image>().sprite = _kr;
            _r2GameObjectTextMoney.SetActive(false);            
            _r2GameObjectTextFree.SetActive(false);
            _imgCry.SetActive(false);
            _imgKr.SetActive(true);
            _r2TextKr.color = yellow;
            _mask.SetActive(false);
            // A match calls HandleBuffItem, which hides the count and uses the R01 money label for
            // the buff's remaining time.
            for (int i = 0; i < buffItem.Length; i++) {
                if (buffItem[i] == data.itemid) {
                    HandleBuffItem(data.itemid);
                }
            }
            // Without a discount, the charged price is max_gold.
            _r2TextKr.text = Cfg.VipShop.GetData(_info.id).max_gold.ToString();
        }
    }

    private void InitFree() {
        _isDiscount.SetActive(false);
        _isTehui.SetActive(false);
        _textCount.text =  "x" + _info.sell_count;        
        if (DataItem.IsRes(data.itemid)) {
            // The resource total is scaled by sell_count before rounding. For example, 1234.6 * 2
            // = 2469.2 becomes 2469.
            _textCount.text = "x" + GLobal.NumFormat((long)Mathf.RoundToInt( DataItem.GetResTotal(DataItem.GetResType(data.itemid)) * _info.sell_count));
        }
        _r1GameObjectTextKr.SetActive(false);
        _r1GameObjectTextMoney.SetActive(false);
        _r2GameObjectTextKr.SetActive(false);
        _r2GameObjectTextMoney.SetActive(false);
        _r2GameObjectTextFree.SetActive(true);
        _mask.SetActive(false);
        // A positive crystal cost turns the "free" label into a blue crystal price. A zero cost
        // keeps the free label.
        int tempCry = Cfg.VipShop.NeedCrystal(_info.id);
        if (tempCry > 0) {
            _r2GameObjectTextKr.SetActive(true);
            _r2GameObjectTextFree.SetActive(false);
            _imgCry.SetActive(true);
            _imgKr.SetActive(false);
            _r2TextKr.color = blue;
            // The price is the unit crystal cost times sell_count, so 50 * 3 shows 150.
            _r2TextKr.text = GLobal.NumFormat(tempCry *  _info.sell_count);
        }
    }
    private void InitFree2()
    {
        _isDiscount.SetActive(false);
        _isTehui.SetActive(false);
        _textCount.text = "x" + _info.sell_count;
        _r1GameObjectTextKr.SetActive(false);
        _r1GameObjectTextMoney.SetActive(false);
        _r2GameObjectTextMoney.SetActive(false);
        _r2GameObjectTextKr.SetActive(true);
        _r2GameObjectTextFree.SetActive(false);
        _mask.SetActive(false);
        // The item this entry is bought with. Its icon replaces the gold icon, and the amount is
        // fixed at 1.
        int itemId = Cfg.VipShop.GetBuyItemId(_info.id);
		// 军舰
		if (GLobal.IsShip(_info.sell_itemid)) {            
			_textCount.text = "x" + GLobal.NumFormat(data.count);
		}
		// 资源
		if (DataItem.IsRes(data.itemid)) {
			_textCount.text = "x" + GLobal.NumFormat((long)Mathf.RoundToInt( DataItem.GetResTotal(DataItem.GetResType(data.itemid))));
		}

		// 士兵
		if (_info.sell_itemid == ItemId.Soldier) {
			_textCount.text = "x" + GLobal.NumFormat(Uinfo.Instance.Soldier.Get1hourCount());
		}
        _imgKr.gameObject.SetActive(true);
        _imgCry.gameObject.SetActive(false);
        _imgKr.GetComponent<Image>().sprite = Cfg.Item.GetItemIcon(itemId);
        _r2TextKr.text = "  1";
        for (int i = 0; i < buffItem.Length; i++) {
            if (buffItem[i] == data.itemid) {
                HandleBuffItem(data.itemid);
            }
        }
    }

    /// <summary>
    /// Turns the count area into a buff timer. 13005 and 13006 read the soldier-production buff,
    /// and 13004 reads the march-time buff.
    /// </summary>
    public void HandleBuffItem(int itemid)
    {
        _textCount.gameObject.SetActive(false);
        _r1GameObjectTextMoney.SetActive(true);
        _r1TextMoney.gameObject.SetActive(true);
        int end_ts = 0;
        if (itemid == 13005 || itemid == 13006) {
            end_ts = Uinfo.Instance.ServBuff.GetBuffInfo(UserBuffType.BUFF_ADD_PRODUCE_SOLDIER).end_ts;
        } else if (itemid == 13004) {
            end_ts = Uinfo.Instance.ServBuff.GetBuffInfo(UserBuffType.BUFF_REDUCE_MARCH_TIME).end_ts;
        }
        if (end_ts > 0) {
            // d is the seconds left on the buff. Hours and minutes are both rounded up.
            var d = end_ts - TimeManager.ServerTimestamp;
            var h = Mathf.CeilToInt(d / 3600f);
            var m = Mathf.CeilToInt(d / 60f);
            // Example: d = 5400 gives h = 2, so hours are shown. d = 3000 gives h = 1, so m = 50
            // minutes is shown.
            if (h > 1) {
                _r1TextMoney.text = string.Format(Lang.Get("剩余{0}小时"), h) ;
            } else {
                _r1TextMoney.text = string.Format(Lang.Get("剩余{0}分钟"), m);
            }
        } else {
            // With no active buff, the one-day activation label is shown instead.
            _r1TextMoney.text = Lang.Get("激活一天");
        }
    }
}
