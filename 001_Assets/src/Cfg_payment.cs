/*
 * A payment row with translated name and desc. price holds comma-separated amounts, which GetPrice
 * and Get_Intimacy split and parse again on every call.
 */
using System;

public class cfg_payment {
    public int id {get;set;} 

    public string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }

    public string price {get;set;} 

    private int value { get; set; }

    private string _desc;
    public string desc
    {
        get { return Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }

    public int qua {get;set;} 

    public float GetPrice()
    {
        var price_array = price.Split(',');
        // Picks the entry at PayConfig.PayType's integer value. For example, "30,4.99" with index
        // 1 gives 4.99. Too few entries throws IndexOutOfRangeException.
        float result = float.Parse(price_array[(int)PayConfig.PayType]);

        return result;
    }
    public int Get_Intimacy()
    {
        var price_array = price.Split(',');
        // The first entry must be a whole number or int.Parse throws; "30,4.99" yields 300.
        int result = int.Parse(price_array[0]);//亲密度，从第一个货币获取信息
        return result * 10;
    }



}
