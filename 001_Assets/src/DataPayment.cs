/*
 * Looks up payment rows by ID, throwing KeyNotFoundException for an unknown ID, and builds the
 * purchasable offers from them. PayConfig picks the currency from the language setting. On first
 * access it turns a fixed set of payment IDs into cached P_Pay entries carrying the price,
 * description and currency symbol, and the month card entry is cached the same way.
 */
using System.Collections.Generic;

public class DataPayment
{
    private Dictionary<int, cfg_payment> _data;

    public void Init(Dictionary<int, cfg_payment> data)
    {
        _data = data;
    }

    public cfg_payment GetData(int id)
    {
        cfg_payment data;
        _data.TryGetValue(id, out data);
        if (data == null)
        {
            throw new KeyNotFoundException("can't find data for id = " + id);
        }
        return data;
    }
}

public static class PayConfig
{
    public static PayCurrency PayType
    {
        get
        {
            // Read afresh on each access, so it follows the current language setting.
            if (_LangManager.IsForeign())
            {
                return PayCurrency.DOLLOR;
            }
            else
            {
                return PayCurrency.RMB;
            }
        }
    }

    public static string GetSymbol()
    {
        switch (PayType)
        {
            case PayCurrency.RMB:
                return "￥";
            case PayCurrency.DOLLOR:
                return "$";
            default:
                return "";
        }
    }

    private static P_Pay[] _payList;
    public static P_Pay MonthCard
    {
        get
        {
            // Cached on first read, currency symbol included, the same way as PayList.
            if (_monthCard == null)
            {
                cfg_payment data = Cfg.Payment.GetData(20071);
                _monthCard = new P_Pay
                {
                    _id = data.id,
                    _name = data.name,
                    _price = data.GetPrice(),
                    _qua = data.qua,
                    _desc = data.desc,
                    _symbol = GetSymbol(),
                };
            }
            return _monthCard;
        }
    }
    private static P_Pay _monthCard;
    public static P_Pay[] PayList
    {
        get
        {
            // Built only once; nothing here resets it, so the cached array is returned even if
            // PayType would now pick another currency.
            if (_payList == null)
            {
                // Starts empty, so a currency matched by neither case gives a zero-length list.
                int[] ids = new int[] { };
                switch (PayType)
                {
                    case PayCurrency.RMB:
                        ids = new int[] { 20091, 20092 , 20093 , 20094 , 20095 , 20096 } ;
                        break;
                    case PayCurrency.DOLLOR:
                        ids = new int[] { 20077, 20078, 20079, 20080, 20081 } ;
                        break;
                }
                _payList = new P_Pay[ids.Length];
                for (int i = 0; i < ids.Length; i++)
                {
                    var data = Cfg.Payment.GetData(ids[i]);
                    _payList[i] = new P_Pay
                    {
                        _id = data.id,
                        _name = data.name,
                        _price = data.GetPrice(),
                        _qua = data.qua,
                        _desc = data.desc,
                        _symbol = GetSymbol(),
                        _intimacy = data.Get_Intimacy(),
                    };
                }
            }
            return _payList;
        }
    }
}
