/*
 * Drives one item slot button. Init fixes the item id and price. RefreshUI chooses between showing
 * the owned quantity and showing the price. When a level requirement is set, it also chooses
 * between the unlocked content and a lock image, and clicking the lock image shows the level
 * needed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShipExpBox
{
    public Button _btn;
    Text _priceText;
    Text _leftText;
    int _limitLv;
    GameObject _content;
    GameObject _lockImage;
    int _id;
    int _price;
    Transform transform;

    public ShipExpBox(Transform trs, int limitLv)
    {
        transform = trs;
        _btn = transform.FindButton("", true);
        _priceText = transform.FindText("Content/TextPrice", true);
        _leftText = transform.FindText("Content/TextLeft", true);
        _limitLv = limitLv;
        _content = transform.Find("Content").gameObject;
        _lockImage = transform.Find("Images").gameObject;
    }

    public virtual void Init(int id)
    {
        Init(id, -1, null);
    }

    public virtual void Init(int id, int price, string desc)
    {
        _id = id;
        // A negative price means the price is looked up from the shop config, unless the item
        // passes CheckPrivilege; in that case the negative value is kept as given.
        if (price < 0 && !Cfg.Item.CheckPrivilege(id))
            _price = Cfg.ShopItem.GetItemGoldPrice(id);
        else
            _price = price;
        _priceText.text = _price.ToString();
        RefreshUI(_id);
        if (_lockImage != null)
        {
            _lockImage.GetComponent<Button>().onClick.SetListener(delegate
            {
                Alert.Ok(Lang.Get("{0}级解锁{1}"), _limitLv, Cfg.Item.GetItemName(_id));
            });
        }
    }

    public int GetPrice()
    {
        // Reads the price back from the label, so it relies on Init having written an integer
        // there.
        return int.Parse(_priceText.text);
    }

    public void RefreshUI(int id)
    {
        long itemCount = Uinfo.Instance.Bag.GetItemCount(id);
        if (itemCount > 0)
        {
            _leftText.gameObject.SetActive(true);
            _priceText.gameObject.SetActive(false);
            _leftText.text = "x" + itemCount;
            _btn.interactable = true;
            // With owned stock the button is always usable, whatever the player level; a _limitLv
            // of 0 or less skips all lock handling.
            if (_limitLv > 0)
            {
                _content.SetActive(true);
                _lockImage.SetActive(false);
            }
        }
        else
        {
            _leftText.gameObject.SetActive(false);
            _priceText.gameObject.SetActive(true);
            if (_limitLv > 0)
            {
                // Example: _limitLv 10 and player level 8 hides the content, shows the lock and
                // disables the button.
                if (Uinfo.Instance.Player.Info.ulevel < _limitLv)
                {
                    _content.SetActive(false);
                    _lockImage.SetActive(true);
                    _btn.interactable = false;
                    return;
                }
                _content.SetActive(true);
                _lockImage.SetActive(false);
                _btn.interactable = true;
            }
        }
    }
}
