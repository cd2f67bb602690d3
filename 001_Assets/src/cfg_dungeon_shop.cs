using System.Collections.Generic;

/// <summary>
/// One discount step of the dungeon shop.
/// </summary>
public class cfg_dungeon_shop
{
    public int step { get; set; }  //打折第几级

    /// <summary>
    /// 1 ship, 2 ship shard, 3 item; kept for the older protocol.
    /// </summary>
    public int buy_type { get; set; }  //1战舰2战舰碎片3道具 兼容老协议

    private string _desc;

    public string desc {
        get
        {
            return Lang.TranslateFromDb(_desc);
        }
        set
        {
            _desc = value;
        }
    }

    public int star_lv { get; set; }   //星级     
    /// <summary>
    /// Only meaningful when buy_type is 1; it then names the ship pool.
    /// </summary>
    public int model { get; set; }       //type=1时候，表示  战舰池  1970主宰池   1973虚空池  1971巅权池

    public string all_ship_ids { get; set; }  // type=1 填写所有战舰id

    public int max_count { get; set; } //可兑换数量
}

/// <summary>
/// Plain field holder rather than a table row, since it has no properties.
/// </summary>
public class cfg_spacesale_warship {
    public int id;                  // 需求参数这个代表空缺位置
    public int modelId;             // 战舰池子Id
    public List<int> shipList;      // 战舰列表

}
