/*
 * Wraps cfg_ship_display rows by id. Init parses each row's show_ship list into ShipDict and then
 * computes MaxId, so both depend on Init having run.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataShipShop 
{
    Dictionary<int, cfg_ship_display> _data;

    Dictionary<int, List<int>> _shipDict = new Dictionary<int, List<int>>();
    /// <summary>
    /// Returns the live dictionary, so changes by callers affect later reads.
    /// </summary>
    public Dictionary<int, List<int>> ShipDict
    {
        get
        {
            return _shipDict;
        }
    }

    public int MaxId { get; private set; }

    public void Init(Dictionary<int, cfg_ship_display> data)
    {
        _data = data;
        InitShips();
        MaxId = GetMaxId();
    }

    void InitShips()
    {
        // Clearing first lets a later Init rebuild the dictionary without duplicate-key errors.
        _shipDict.Clear();

        foreach (var id in _data.Keys)
        {
            var ships = GetShipShop(id).show_ship;
            var list = new List<int>();
            if (!string.IsNullOrEmpty(ships))
            {
                // An empty show_ship gives an empty list; a non-numeric entry throws
                // FormatException.
                var nums = ships.Split(',');
                foreach (var num in nums)
                {
                    list.Add(int.Parse(num));
                }
            }
            _shipDict.Add(id, list);
        }
    }
    public cfg_ship_display GetShipShop(int id)
    {
        cfg_ship_display info;
        _data.TryGetValue(id, out info);
        if (info == null)
        {
            throw new System.Collections.Generic.KeyNotFoundException("Can't find the shipshop data, id = " + id);
        }
        return info;
    }

    public int GetFixBase(int id)
    {
        return GetShipShop(id).fix_base;
    }
    public int GetFixInc(int id)
    {
        return GetShipShop(id).fix_inc;
    }
    public int GetItemId(int id)
    {
        return GetShipShop(id).item_id;
    }
    public int GetGold1(int id)
    {
        return GetShipShop(id).gold;
    }
    public int GetGold10(int id)
    {
        return GetShipShop(id).gold_ten;
    }
    public int GetShowLv(int id)
    {
        return GetShipShop(id).show_lv;
    }
    public string GetDesc1(int id)
    {
        return GetShipShop(id).desc1;
    }
    public string GetDesc2(int id)
    {
        return GetShipShop(id).desc2;
    }
    public string GetDesc3(int id)
    {
        return GetShipShop(id).desc3;
    }

    /// <summary>
    /// Reads six hex digits as RRGGBB with no '#' prefix: "FF8000" gives roughly (1, 0.502, 0); the
    /// float division keeps the fractions.
    /// </summary>
    public Color GetDesc2Color(int id)
    {
        string color = GetShipShop(id).desc2_color;    // FFFFFF

        float r = int.Parse(color.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        float g = int.Parse(color.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        float b = int.Parse(color.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);

        return new Color(r / 255, g / 255, b / 255);
    }

    /// <summary>
    /// Starts at 1, so an empty table, or one whose ids are all below 1, gives 1.
    /// </summary>
    public int GetMaxId()
    {
        int max = 1;
        foreach(var p in _data)
        {
            if (p.Value.id > max)
            {
                max = p.Value.id;
            }
        }
        return max;
    }
}
