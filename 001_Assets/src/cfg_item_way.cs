/// <summary>
/// Describes how to obtain one item, keyed by itemid in Cfg and given to ItemWay. There are up to
/// four ways, each with an icon, a label, a param and a limit. Labels for ways one to three are
/// translated on read, while way4 and every param and limit are returned raw.
/// </summary>
public class cfg_item_way
{
    public int itemid { get; set; }  //物品id

    public string way1_icon { get; set; }  //  // 页面按钮icon   不同方式对应不同按钮

    public string way2_icon { get; set; }  // 页面按钮icon

    public string way3_icon { get; set; }  // 页面按钮icon

    private string _way1;
    public string way1  // 获取方式1
    {
        get
        {
            // Only an empty string is checked here. A null field still goes to
            // Lang.TranslateFromDb, while an empty one returns "" without translating. Ways two
            // and three follow the same rule.
            if (_way1 != "")
            {
                return Lang.TranslateFromDb(_way1);
            }
            return "";
        }
        set { _way1 = value;}
    }

    private string _way2;
    public string way2  // 获取方式2
    {
        get
        {
            if (_way2 != "")
            {
                return Lang.TranslateFromDb(_way2);
            }
            return "";
        }
        set { _way2 = value; }
    }

    private string _way3;
    public string way3  // 获取方式3
    {
        get
        {
            if (_way3 != "")
            {
                return Lang.TranslateFromDb(_way3);
            }
            return "";
        }
        set { _way3 = value; }
    }

    /// <summary>
    /// Unlike ways one to three, this label is not translated.
    /// </summary>
    public string way4 { get; set; }  // 获取方式4

    // 以下有两种格式1.字符串直接打开界面。不拼接参数
    // 2.json{"_affect_dispatch":"2001","type":"7"} 这样的类型

    public string way1_param { get; set; }  // 获取参数

    public string way2_param { get; set; }  // 获取参数

    public string way3_param { get; set; }  // 获取参数

    public string way4_param { get; set; }  // 获取参数

    public string way1_limit { get; set; }  // 获取参数

    public string way2_limit { get; set; }  // 获取参数

    public string way3_limit { get; set; }  // 获取参数

    public string way4_limit { get; set; }  // 获取参数

    public string way4_icon { get; set; }  // 页面按钮icon
}
