/*
 * Shows one storage item's icon plus its stock, capacity and exchange count, each text placing the
 * name before the localized label.
 */
using UnityEngine;
using UnityEngine.UI;

public class _StateStorageListItem : ListItem
{
    ObjectGroup UI;

    Image Icon;
    Text Have;
    Text Max;
    Text Exchange;

    public override void OnCreate()
    {
        UI = transform.gameObject.GetComponent<ObjectGroup>();
        Icon = UI.Get<Image>("Icon");
        Have = UI.Get<Text>("Have");
        Max = UI.Get<Text>("Max");
        Exchange = UI.Get<Text>("Exchange");
    }

    public void SetInfo(int id, int have, int max, int exchange)
    {
        string name =Cfg.Item.GetItemName(id);
        Icon.sprite = Cfg.Item.GetItemIcon(id);
        // The name comes first: name "Ore" and have 50 give "Ore" + label + ":50".
        Have.text = string.Format("{1}{0}:{2}", Lang.Get("储量"), name, have);
        Max.text = string.Format("{1}{0}:{2}", Lang.Get("容量"), name, max);
        // An empty name leaves only the label and the exchange count.
        Exchange.text = string.Format("{1}{0}:{2}", Lang.Get("兑换数量"), "", exchange);
    }
}
