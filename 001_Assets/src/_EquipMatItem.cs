/*
 * Shows one crafting material: its name, the count owned (red when short), the count needed, its
 * icon, and a buy button that appears only when the player lacks enough. The constructor finds the
 * child widgets under the given Transform. Refresh(P_Item) decides sufficiency from the bag and
 * forwards to the full Refresh. The buy button opens a resource jump for resource ids; for any
 * other id it opens a quick-get dialog whose callback closes several open dialogs.
 */
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;

public class _EquipMatItem
{
    public Transform transform;

    [SerializeField]
    private Image _matIcon;
    [SerializeField]
    private Text _matName;
    [SerializeField]
    private Text _matHaveNum;
    [SerializeField]
    private Text _matNeedNum;
    [SerializeField]
    private Button _btnBuy;

    /// <summary>
    /// Stored by Refresh for the buy button to use.
    /// </summary>
    private int _itemId;
    private int _count;

    private Color normalColor = new Color(0, 255, 51);

    public _EquipMatItem(Transform t)
    {
        transform = t;
        _matIcon = transform.Find<Image>("Icon", true);
        _matName = transform.FindText("Text", true);
        _matHaveNum = transform.FindText("Text_Have", true);
        _matNeedNum = transform.FindText("Text_Need", true);
        _btnBuy = transform.FindButton("Button", true);
        if (_btnBuy != null)
        {
            _btnBuy.onClick.SetListener(OnClikBuyBtn);
        }
    }

    public void Refresh(P_Item item,int itemType = -1)
    {
        // hasItem compares the bag count with the needed count; needing 5 while holding 3 gives
        // false.
        this.Refresh(itemType, item.id, item.count, Cfg.Item.GetItemName(item.id),
            Uinfo.Instance.Bag.GetItemCount(item.id) >= item.count);
    }

    public void Refresh(int itemType, int itemId,int num, string itemName, bool hasItem)
    {
        _count = num;
        // A positive itemType shows the drawing name for that type instead of itemName; the
        // default -1 uses itemName.
        if(itemType > 0)
        {
            _matName.text = Cfg.Mat.GetDrawNameByType(itemType);
        }
        else
        {
            _matName.text = itemName;
        }

        // ?? "" shows an empty label if NumFormat returns null.
        _matHaveNum.text = GLobal.NumFormat(Uinfo.Instance.Bag.GetItemCount(itemId))??"";
        _matNeedNum.text = GLobal.NumFormat(num)??"";
        _itemId = itemId;
        _matIcon.sprite = Cfg.Item.GetItemIcon(itemId);
        if (!hasItem)
        {
            _matHaveNum.color = Color.red;
            _btnBuy.gameObject.SetActive(true);
        }
        else
        {
            _matHaveNum.color = normalColor;
            _btnBuy.gameObject.SetActive(false);
        }
    }

    void OnClikBuyBtn() {
        // Resource ids are cast straight to ResType for the jump dialog.
        if (DataItem.IsRes(_itemId))
        {
            DialogManager.Show<_D_JumpConfirm>().DoRes((ResType)_itemId);
        }
        else
        {
            // Asks for the stored id and the needed count; the callback closes each of the four
            // listed dialogs that is currently open.
            DialogManager.Show<_D_QuickGetProp>().OnShowDrawing(_itemId, _count,
            () =>
            {
                if (DialogManager.GetInstanceOfDialog<_D_Workshop>())
                {
                    DialogManager.GetInstanceOfDialog<_D_Workshop>().Close();
                }
                if (DialogManager.GetInstanceOfDialog<_D_Top_Airship_Equip>())
                {
                    DialogManager.GetInstanceOfDialog<_D_Top_Airship_Equip>().Close();
                }
                if (DialogManager.GetInstanceOfDialog<_D_Airship>())
                {
                    DialogManager.GetInstanceOfDialog<_D_Airship>().Close();
                }
                if (DialogManager.GetInstanceOfDialog<_D_Fleet>())
                {
                    DialogManager.GetInstanceOfDialog<_D_Fleet>().Close();
                }
            });
        }
    }
}
