// 对应数据表 = "ship_base"
// cfg_special_monst继承自cfg_ship_base，可以做一些向下兼容的操作
public class cfg_special_monst : cfg_ship_base
{
}
