/// <summary>
/// Price row keyed by itemid in Cfg and given to ShopItem.
/// </summary>
public class cfg_item_price
{
    public int itemid { get; set; }
    public int price { get; set; }
}
