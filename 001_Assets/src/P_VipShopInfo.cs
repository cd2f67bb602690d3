/*
 * Server payload types for the VIP shop: per-item shop state, and the result of a purchase. After
 * deserialisation, P_BuyVipShopItem.OnToObject pushes each received ship and piece of equipment
 * into Uinfo.Instance.Temp. The push is skipped when an array or Uinfo.Instance is null.
 */
#region 服务器下传结构体

public class P_VipShopInfo
{
    public int id;        //vip_shop表中的id                

    public int type;     //类型1. 礼包 2. 氪金获得 3. 获得物品 4.神秘商店

    public int reduce_buy; /*商品打折或者道具商品特惠的折扣数量*/

    public int normal_buy; /*正常配置的价格小数点后2位 支持有些时候道具有优惠  (商品正常价格-打折率减少 或者 商品正常价格-道具商品特惠数量)* 购买数量 +（vip_shop_lv_buy-购买数量类型，从1开始）*增加购买价格*/

    public int enable_reduce; /*可打折次数，如果可打折物品，则应该接下来服务端循环填一个对应 vip_shop_lv，vip_shop_lv_buy循环次数，直到有对应的 vip_shop_lv >=玩家的shop_lv，有几项填几个*/

    public int sell_itemid;
    public int sell_count; /*除了礼包外，其他都是一次性大于1个的物品或者货币*/
   

    public int max_buy;
}

public class P_BuyVipShopItem : IProtocolPostprocess
{
    public P_ShipInfo[] get_ships;
    public P_ShipEquip[] get_equips;
    public string get_items;
    public string cost_items;

    /// <summary>
    /// Ships are pushed before equipment, each in array order.
    /// </summary>
    public void OnToObject()
    {
        if (get_ships != null && Uinfo.Instance != null)
        {
            for (int i = 0; i < get_ships.Length; i++)
            {
                P_ShipInfo info = get_ships[i];
                // Entries whose IsEmpty returns true are skipped and never reach the temp store.
                if (!info.IsEmpty())
                {
                    Uinfo.Instance.Temp.PushShipInfo(info);
                }
            }
        }

        if (get_equips != null && Uinfo.Instance != null)
        {
            for (int i = 0; i < get_equips.Length; i++)
            {
                P_ShipEquip equip = get_equips[i];
                if (!equip.IsEmpty())
                {
                    Uinfo.Instance.Temp.PushEquipInfo(equip);
                }
            }
        }
    }
}
#endregion
