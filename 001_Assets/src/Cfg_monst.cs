// 对应数据表 = "npc_ship"
// cfg_monst继承自cfg_npc_ship，可以做一些向下兼容的操作
public class cfg_monst : cfg_npc_ship
{
}
