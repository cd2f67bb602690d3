/*
 * Wraps the office level table passed to Init: name and row lookups throw KeyNotFoundException for
 * an unknown level, and a level maps to an item sprite.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataOffice
{
    private Dictionary<int, cfg_lv_office> _data;

    public void Init(Dictionary<int, cfg_lv_office> data)
    {
        _data = data;
    }

    public string GetOfficeName(int officeLv)
    {
        return GetOfficeData(officeLv).office_name;
    }

    public cfg_lv_office GetOfficeData(int officeLv)
    {
        cfg_lv_office data;
        _data.TryGetValue(officeLv, out data);
        if (data == null)
        {
            throw new KeyNotFoundException("Can't find the office data, office_lv = " + officeLv);
        }
        return data;
    }

    public Sprite GetOfficeSprite(int officeLv)
    {
        // Level 3 gives 40003 and "Item/40003"; levels at or below 1 use 40001, and levels at or
        // above 24 use 40024.
        int index = Mathf.Clamp(officeLv + 40000, 40001, 40024);
        string spriteName = string.Format("Item/{0}", index);
        return JDResources.Load<Sprite>(spriteName);
    }
    public int GetMaxLv() { return _data.Count - 1; }// 因为cfg表中缺少对应 0 级的数据
}
