/*
 * Binds and fills one item row: name, description, price, remaining count and a button styled as
 * either use or buy-and-use. The Transform constructor binds the widgets at once, while the empty
 * constructor leaves them unbound until InitUIItems is called, as a subclass does. Init resolves
 * the price and then calls RefreshUI, which picks the button style from the item id and the bag
 * count.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectSpeedUpItem
{

    private Text _nameText;
    private Text _descText;
    public Button _btn;
    private Text _btnText;
    private Text _priceText;
    private Image _bgUse;
    private Image _bgBuyUse;
    private Image _bgUseCoin;
    private Text _leftText;

    private int _id;
    private int _price;

    protected Transform transform;
    public GameObject gameObject;

    public SelectSpeedUpItem(Transform trs)
    {
        InitUIItems(trs);
    }

    public void InitUIItems(Transform trs)
    {
        transform = trs;
        gameObject = transform.gameObject;
        _nameText = transform.FindText("NameText", true);
        _descText = transform.FindText("DescText", true);
        _btn = transform.FindButton("Button", true);
        _btnText = transform.FindText("Button/Text", true);
        _priceText = transform.FindText("Nub/PriceText", true);
        _bgUse = transform.Find<Image>("Button/UseBg", true);
        _bgBuyUse = transform.Find<Image>("Button/BuyUseBg", true);
        _bgUseCoin = transform.Find<Image>("Button/CoinBg", true);
        _leftText = transform.FindText("Nub/LeftText", true);
    }

    public SelectSpeedUpItem()
    {
    }

    private void Awake()
    {
    }

    public virtual void Init(int id)
    {
        // Passing -1 makes Init look the price up in the shop config.
        Init(id, -1, null);
    }

    // 道具 id  道具价格  描述
    public virtual void Init(int id, int price, string desc)
    {
        _id = id;
        _nameText.text = Cfg.Item.GetItemName(id);
        if (desc != null)
        {
            _descText.text = desc;
        }
        else
        {
            _descText.text = Cfg.Item.GetItemDesc(id);
        }
        // Price rules: id 12004 is always 0. A negative price for an item that fails
        // CheckPrivilege is replaced by the shop gold price. Otherwise the given price is kept, so
        // a privilege item set up through Init(id) shows -1.
        if (id == 12004)
        {
            _price = 0;
        }
        else if (price < 0 && !Cfg.Item.CheckPrivilege(id))
        {
            _price = Cfg.ShopItem.GetItemGoldPrice(id);
        }
        else
        {
            _price = price;
        }
        _priceText.text = "" + _price;
        RefreshUI(id);
    }

    public int GetPrice()
    {
        // Reads the price back from the displayed text, so it returns the value Init wrote there.
        return int.Parse(_priceText.text);
    }

    public void RefreshUI(int id)
    {
        _bgUseCoin.gameObject.SetActive(false);
        var count = Uinfo.Instance.Bag.GetItemCount(id);
        // The branch is chosen by the stored _id, while the count comes from the id argument. The
        // coin background is hidden in all three branches.
        if (_id == 13)
        {
            // Id 13 ignores the bag count. A positive price shows buy-and-use with the price, and
            // otherwise a plain use button appears with both the price and the count hidden.
            if (_price > 0)
            {
                _bgUse.gameObject.SetActive(false);
                _bgBuyUse.gameObject.SetActive(true);
                _leftText.gameObject.SetActive(false);
                _priceText.gameObject.SetActive(true);
                _btnText.text = Lang.Get("购买并使用");
            }
            else
            {
                _bgUse.gameObject.SetActive(true);
                _bgBuyUse.gameObject.SetActive(false);
                _leftText.gameObject.SetActive(false);
                _priceText.gameObject.SetActive(false);
                _leftText.text = string.Format(Lang.Get("剩余数量： {0}"), count);
                _btnText.text = Lang.Get("使用");
            }
        }
        else if (_id == 18001)
        {
            // Id 18001 always uses the use style with the count shown. With a count of zero or
            // less, its use background is hidden as well, so the button has no background.
            _bgUse.gameObject.SetActive(true);
            _bgBuyUse.gameObject.SetActive(false);
            _leftText.gameObject.SetActive(true);
            _priceText.gameObject.SetActive(false);
            _leftText.text = string.Format(Lang.Get("剩余数量： {0}"), count);
            _btnText.text = Lang.Get("使用");
            if (count <= 0)
            {
                _bgUse.gameObject.SetActive(false);
            }
        }
        else
        {
            // Every other id shows use with the count when owned, and buy-and-use with the price
            // otherwise.
            if (count > 0)
            {
                _bgUse.gameObject.SetActive(true);
                _bgBuyUse.gameObject.SetActive(false);
                _leftText.gameObject.SetActive(true);
                _priceText.gameObject.SetActive(false);
                _leftText.text = string.Format(Lang.Get("剩余数量： {0}"), count);
                _btnText.text = Lang.Get("使用");
            }
            else
            {
                _bgUse.gameObject.SetActive(false);
                _bgBuyUse.gameObject.SetActive(true);
                _leftText.gameObject.SetActive(false);
                _priceText.gameObject.SetActive(true);
                _btnText.text = Lang.Get("购买并使用");
            }
        }
    }
}
