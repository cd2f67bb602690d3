/*
 * Item row for getting resources that adds an icon and a purchase gate to the base speed-up row.
 * InitUI binds the widgets, including the base ones through InitUIItems, and must run before Init,
 * which sets the icon and calls Refresh. Refresh shows the buy button when the item is in the bag.
 * Otherwise, for two groups of ids, it hides the button behind a commander-level requirement.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetResourcesItem : SelectSpeedUpItem
{
    [SerializeField]
    private Image _iconImg;
    [SerializeField]
    private GameObject _buyButton;
    [SerializeField]
    private GameObject _buyLimit;
    [SerializeField]
    private Text _buyLimitText;

    private int _itemId;

    private int limit1 = 45;
    private int limit2 = 70;

    private ObjectGroup UI;
    public void InitUI(ObjectGroup obj)
    {
        UI = obj;
        _iconImg = UI.Get<Image>("_iconImg");
        _buyButton = UI.Get<Transform>("Button").gameObject;
        _buyLimit = UI.Get<Transform>("DisableBg").gameObject;
        _buyLimitText = UI.Get<Text>("LimitText");
        InitUIItems(UI.transform);
    }

    public override void Init(int id, int price, string desc = null)
    {
        base.Init(id,price,desc);
        _itemId = id;
        _iconImg.sprite = Cfg.Item.GetItemIcon(id);
        Refresh();
    }

    private void Refresh() 
    {
        
        // If any of the three widgets is unbound, no visibility change is made.
        if (_buyButton != null && _buyLimit != null && _buyLimitText != null)
        {
            var itemCount = Uinfo.Instance.Bag.GetItem(_itemId);
            var ulevel = Uinfo.Instance.Player.Info.ulevel;
            // The button starts out shown. Ids outside both groups, and players at or above the
            // required level, keep this state.
            _buyLimit.gameObject.SetActive(false);
            _buyButton.SetActive(true);
            // Owning any of the item skips the level check, even below the required level.
            if (itemCount != null && itemCount.count != 0)
            {
                _buyButton.SetActive(true);
                _buyLimit.SetActive(false);
                return;
            }
            //小型物资
            if (_itemId == 10005 || _itemId == 10006 || _itemId == 10007)
            {
                // Example: at level 44 the button is hidden and the row reads level 45. At 45 or
                // above the button is shown.
                if (ulevel < limit1)
                {
                    _buyButton.SetActive(false);
                    _buyLimit.SetActive(true);
                    _buyLimitText.text = string.Format(Lang.Get("指挥官\n{0}级"), limit1);
                }
            }

            //绿色物资
            if (_itemId == 10009 || _itemId == 10010 || _itemId == 10011)
            {
                // Example: at level 69 the button is hidden and the row reads level 70.
                if (ulevel < limit2)
                {
                    _buyButton.SetActive(false);
                    _buyLimit.SetActive(true);
                    _buyLimitText.text = string.Format(Lang.Get("指挥官\n{0}级"), limit2);
                }
            }

        }        
    }
}
