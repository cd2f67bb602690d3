using UnityEngine;
using System.Collections.Generic;

public class Constans
{
    /// <summary>
    /// 系统缺省Ui用字符串
    /// </summary>
    public const string DefaultUiTextDesc = "---";

    /// <summary>
    /// 罗马数字
    /// </summary>
    public static readonly string[] RomaNum = { "0", "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X" };

    /// <summary>
    /// 材料颜色名
    /// </summary>
    public static readonly string[] MatColorName = { "0", Lang.Get("白色"), Lang.Get("蓝色"), Lang.Get("绿色"), Lang.Get("金色"), Lang.Get("红色"), Lang.Get("紫色") };

    /// <summary>
    /// 强化
    /// </summary>
    public static readonly string[] ReformNum = { "", "+1", "+2", "+3", "+4", "+5", "+6", "+7", "+8", "+9", "+10" };

    /// <summary>
    /// 品质
    /// </summary>
    public static readonly string[] QuaName = { "", "C", "B", "A", "S", "SS", "SSS" };

    /// <summary>
    /// 军衔
    /// </summary>
    public static readonly string[] MilityLevelName = { Lang.Get("预备役"), Lang.Get("士兵"), Lang.Get("列兵"), Lang.Get("上等兵"), Lang.Get("下士"), Lang.Get("中士"), Lang.Get("上士"), Lang.Get("军士长"), Lang.Get("准尉"), Lang.Get("少尉"), Lang.Get("中尉"), Lang.Get("上尉"), Lang.Get("大尉"), Lang.Get("准校"), Lang.Get("少校"), Lang.Get("中校"), Lang.Get("上校"), Lang.Get("大校"), Lang.Get("准将"), Lang.Get("少将"), Lang.Get("中将"), Lang.Get("上将"), Lang.Get("大将"), Lang.Get("元帅"), Lang.Get("大元帅") };

	/// <summary>
	/// 联盟职位
	/// </summary>
	public static readonly Dictionary<int ,string> ChiefName = new Dictionary<int, string>
	{
		{0,Lang.Get("成员")},
		{1,Lang.Get("总司令")},
		{2,Lang.Get("副司令")},
		{3,Lang.Get("军长")},
		{4,Lang.Get("团长")}
	};

	/// <summary>
	/// 商店商品类型 (P_VipShopInfo.type); DISCOUNT_SHOW is the enable_reduce value of a discounted item
	/// </summary>
	public enum VIPGoodsType { GIFT_PACK = 1, FREE_PACK = 2, ITEM_PACK = 3, FREE_PACK2 = 4, PAY_PACK = 5, DISCOUNT_SHOW = 1 }

	/// <summary>
	/// 舰船战斗类型; AD ships get a " -D" name suffix
	/// </summary>
	public enum SHIP_BATTLE_TYPE { AD = 17 }
}
