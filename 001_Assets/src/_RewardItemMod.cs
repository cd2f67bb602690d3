/*
 * Builds a grid of reward slots by copying one hidden template, then fills the slots from item
 * ids. Each slot shows an icon, quality frame and name, and opens an item tip when clicked. Awake
 * must run before Init, and Init before SetItemInfo.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _RewardItemMod : JDBehaviour
{

    private Transform _itemRoot;
    private Transform _item0;

    private Vector2 deltaXY;
    private Vector2 size;

    private Vector3 position0;

    private List<Item> _itemList;

    public override void Awake()
    {
        base.Awake();
        _itemRoot = transform.Find<Transform>("ItemRoot", true);
        _item0 = _itemRoot.Find<Transform>("Item0", true);
        position0 = _item0.transform.localPosition;

        _item0.gameObject.SetActive(false);
    }

    public void Init(Vector2 Size, Vector2 DeltaXY)
    {
        size = Size;
        deltaXY = DeltaXY;

        // Slots are added column by column, so slot index = i * size.y + j. Example: Size (2,3)
        // and DeltaXY (100,-80) put slot 4 (i=1, j=1) at position0 + (100,-80).
        int count = 0;
        _itemList = new List<Item>();
        for (int i = 0; i < size.x; i++)
        {
            for (int j = 0; j < size.y; j++)
            {
                var item = GameObject.Instantiate(_item0.gameObject);
                item.transform.SetParent(_itemRoot, false);
                item.transform.localPosition = position0 + new Vector3(i * deltaXY.x, j * deltaXY.y, 0);
                item.gameObject.SetActive(true);

                _itemList.Add(new Item());
                _itemList[count].Init(item.transform);
                _itemList[count].SetNull();

                count++;
            }
        }
    }

    /// <summary>
    /// Splits on commas and keeps the integer before the first '|' of each entry, so "101|5,202|1"
    /// gives [101, 202]. A null or empty string leaves the slots unchanged.
    /// </summary>
    public void SetItemInfo(string itemString)
    {
        if(!string.IsNullOrEmpty(itemString))
        {
            List<int> lst = new List<int>();
            foreach (var g in itemString.Split(','))
            {
                lst.Add(int.Parse(g.Split('|')[0]));
            }

            SetItemInfo(lst);
        }
    }

    /// <summary>
    /// Ids beyond the slot count are dropped, and slots beyond the id count are blanked.
    /// </summary>
    public void SetItemInfo(List<int> idList)
    {
        for (int i = 0; i < _itemList.Count; i++)
        {
            if (i < idList.Count)
                _itemList[i].SetItemInfo(idList[i]);
            else
                _itemList[i].SetNull();
        }
    }
}

class Item
{
    Image Icon;
    Image Qua;
    Text Name;

    int Id;

    public void Init(Transform root)
    {
        Icon = root.Find<Image>("Icon", true);
        Qua = Icon.transform.Find<Image>("Qua", true);
        Name = Icon.transform.Find<Text>("Name", true);

        // Reads Id when clicked, so the tip shows the item from the latest SetItemInfo.
        root.Find<Button>("Icon", true).onClick.AddListener(() => {
            DialogManager.Show<_D_ItemTip>().OnShow(Id, 0, root.position);
        });
    }

    public void SetItemInfo(int id)
    {
        Id = id;
        Icon.gameObject.SetActive(true);
        Icon.sprite = Cfg.Item.GetItemIcon(id);
        Name.text = Cfg.Item.GetItemName(id);
        Qua.sprite = Cfg.Item.GetItemQuaIcon(Cfg.Item.GetItemQua(id));
    }

    public void SetNull()
    {
        Icon.gameObject.SetActive(false);
    }
}
