using UnityEngine;

[System.Serializable]

public class P_ItemInBag
{
    public int itemid;
    public int count;

    private ItemType _type;

    public ItemType type
    {
        get
        {
            // The type is looked up in config once and cached. If config answers Unknown, the lookup
            // repeats on each access.
            if (_type == ItemType.Unknown)
            {
                _type = Cfg.Item.GetItemType(itemid);
            }
            return _type;
        }
    }

    public int show_seq; //在背包中的展示顺序
}
