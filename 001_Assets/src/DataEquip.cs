/*
 * Answers equipment questions from two tables set by Init: the equip rows, kept both as a list and
 * as a dictionary by id, and the slot rows. Lookups by type and model scan the list and return the
 * first match. The "next" row is model + 1 of the same type, falling back to the same row at the
 * top model, which IsLvUpEnough reads as "no upgrade". Stat extraction, display strings and icon
 * loading build on these lookups, and the slot methods compare levels against SlotData in list
 * order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DataEquip
{
    public List<cfg_equip> Data { get; set;}
    public List<cfg_equip_slot> SlotData { get; set; }
    private readonly Dictionary<int, cfg_equip> DataDict = new Dictionary<int, cfg_equip>();

    public void Init(List<cfg_equip> data, List<cfg_equip_slot> slotdata)
    {
        Data = data;
        foreach (var item in data)
        {
            // Dictionary.Add throws ArgumentException when two rows share an id.
            DataDict.Add(item.id, item);
        }
        SlotData = slotdata;
    }

    /// <summary>
    /// Linear scan that returns the first row whose type and model both match, or null when none
    /// does.
    /// </summary>
    public cfg_equip GetEquipData(EquipType type, int model)
    {
        for (int i = 0; i < Data.Count; i++)
        {
            var d = Data[i];
            if (d.type == type && d.model == model)
            {
                return d;
            }
        }
        return null;
    }

    public cfg_equip GetEquipData(int id)
    {
        cfg_equip equip;
        if (DataDict.TryGetValue(id, out equip))
        {
            return equip;
        }
        else
        {
            return null;
        }
    }

    public cfg_equip GetNextEquipData(cfg_equip equip)
    {
        return GetNextEquipData(equip.type, equip.model);
    }

    /// <summary>
    /// Returns the row one model higher. When that row does not exist, it returns the row at the
    /// same model, so a result whose model equals the input means the top model was reached.
    /// Returns null if the type has no row at either model.
    /// </summary>
    public cfg_equip GetNextEquipData(EquipType type, int model)
    {
        cfg_equip data = GetEquipData(type, model + 1);
        if (data == null)
        {
            data = GetEquipData(type, model);
        }
        return data;
    }

    /// <summary>
    /// Returns 0 when no row matches, instead of throwing.
    /// </summary>
    public int GetEquipQua(EquipType type, int model)
    {
        cfg_equip equip = GetEquipData(type, model);
        if (equip != null)
        {
            return equip.qua;
        }
        else
        {
            return 0;
        }
    }

    public int GetEquipQua(int id)
    {
        cfg_equip equip = GetEquipData(id);
        if (equip != null)
        {
            return equip.qua;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Placeholder {2} in each format takes valueColor, which wraps the number in a colour tag.
    /// Weapon types show power, Shield shows anti_aircraft then shield on two lines, and Hp shows
    /// hp. For example, power 120 with the default colour gives the label followed by
    /// "+&lt;Color=#ffffffff&gt;120&lt;/Color&gt;".
    /// </summary>
    public string GetEquipTypeName(EquipAddValues values, string valueColor = "ffffffff")
    {
        string type;
        EquipType eType = values.type;
        switch (eType)
        {
            case EquipType.Cannon:
            case EquipType.Missile:
            case EquipType.Laser:
            case EquipType.Plane:
                type = string.Format("{0}+<Color=#{2}>{1}</Color>", Lang.Get("火力强度"), values.power, valueColor);
                break;
            case EquipType.Shield:
                type = string.Format(Lang.Get("防空性能+<Color=#{2}>{0}</Color>\n护盾抗性+<Color=#{2}>{1}</Color>"), values.anti_aircraft, values.shield, valueColor);
                break;
            case EquipType.Hp:
                type = string.Format("{0}+<Color=#{2}>{1}</Color>", Lang.Get("士兵载量"), values.hp, valueColor);
                break;
            default:
                type = "undefined equip - " + eType;
                break;
        }
        return type;
    }

    /// <summary>
    /// Picks the same values as GetEquipTypeName but returns plain text: there are no colour tags,
    /// and the two Shield values are separated by a tab instead of a newline.
    /// </summary>
    public string GetNewEquipTypeName(EquipAddValues values)
    {
        string type;
        EquipType eType = values.type;
        switch (eType)
        {
            case EquipType.Cannon:
            case EquipType.Missile:
            case EquipType.Laser:
            case EquipType.Plane:
                type = string.Format("{0}+{1}", Lang.Get("火力强度"), values.power);
                break;
            case EquipType.Shield:
                type = string.Format(Lang.Get("防空性能+{0}\t护盾抗性+{1}"), values.anti_aircraft, values.shield);
                break;
            case EquipType.Hp:
                type = string.Format("{0}+{1}", Lang.Get("士兵载量"), values.hp);
                break;
            default:
                type = "undefined equip - " + eType;
                break;
        }
        return type;
    }
    public string GetEquipName(EquipType type, int model)
    {
        // Throws NullReferenceException when no row matches type and model.
        cfg_equip equip = GetEquipData(type, model);
        return equip.name;
    }

    public string GetEquipName(cfg_equip equip)
    {
        // Looks the row up again by type and model, so the name comes from the first row with that
        // pair even if equip is a different row.
        cfg_equip data = GetEquipData(equip.type, equip.model);
        return data.name;
    }

    public bool IsLvUpEnough(EquipType type, int model)
    {
        // GetNextEquipData returns the same model at the top level, and that case is treated as
        // not upgradable.
        cfg_equip nextEquip = GetNextEquipData(type, model);
        if (nextEquip.model == model)
        {
            return false;
        }

        //物质
        var needItemArr = GlobalUtils.ParseItem(nextEquip.needitem);
        foreach (var needItem in needItemArr)
        {
            if (needItem.count > Uinfo.Instance.Bag.GetItemCount(needItem.id))
            {
                return false;
            }
        }

        return true;
    }

    public Sprite GetEquipIcon(EquipType type, int model)
    {
        string path = "Equip/" + GetEquipData(type, model).icon;
        return JDResources.Load<Sprite>(path);
    }

    public Sprite GetEquipIcon(int id)
    {
        string path = "Equip/" + GetEquipData(id).icon;
        return JDResources.Load<Sprite>(path);
    }

    public Sprite GetEquipIconTransparent(EquipType type, int model)
    {
        string path = "Equip/" + GetEquipData(type, model).icon2;
        return JDResources.Load<Sprite>(path);
    }

    public Sprite GetEquipTypeIcon(EquipType type)
    {
        // Each type maps to a fixed row id whose icon stands for the type, for example Laser to
        // 301. Types not listed keep the starting value 101.
        var equipId = 101;
        EquipType eType = type;
        switch (eType)
        {
            case EquipType.Cannon:
                equipId = 101;
                break;
            case EquipType.Missile:
                equipId = 201;
                break;
            case EquipType.Laser:
                equipId = 301;
                break;
            case EquipType.Plane:
                equipId = 401;
                break;
            case EquipType.Shield:
                equipId = 501;
                break;
            case EquipType.Hp:
                equipId = 601;
                break;
        }
        return GetEquipIcon(equipId);
    }

    public Sprite GetEquipQuaIcon(int qua)
    {
        return SpriteConfig.GetEquipQuaIcon(qua);
    }

    public bool IsWeapon(EquipType type)
    {
        // Depends on the numeric values of EquipType: returns true for every member whose
        // underlying value is below 5.
        return (int) type < 5;
    }

    public EquipAddValues GetEquipPower(cfg_equip equip)
    {
        cfg_equip e = equip;
        // Weapon types copy their matching stat into both power and singleValue. Shield fills
        // shield, armor and anti_aircraft and leaves singleValue at 0. Hp fills hp and
        // singleValue. Any other type throws.
        EquipAddValues values = new EquipAddValues();
        values.type = e.type;
        EquipType eType = e.type;
        switch (eType)
        {
            case EquipType.Cannon:
                values.singleValue = values.power = e.cannon;
                break;
            case EquipType.Missile:
                values.singleValue = values.power = e.missile;
                break;
            case EquipType.Laser:
                values.singleValue = values.power = e.laser;
                break;
            case EquipType.Plane:
                values.singleValue = values.power = e.plane;
                break;
            case EquipType.Shield:
                values.singleValue = 0;
                values.shield = e.shield;
                values.armor = e.armor;
                values.anti_aircraft = e.anti_aircraft;
                break;
            case EquipType.Hp:
                values.singleValue = values.hp = e.hp;
                break;
            default:
                throw new Exception("Undefiend equip power, type=" + e.type);
        }

        return values;
    }

    public EquipAddValues GetEquipPower(EquipType type, int model)
    {
        cfg_equip equip = GetEquipData(type, model);
        return GetEquipPower(equip);
    }

    /// <summary>
    /// Keeps the star of the last row with this model and stops at the first row with a larger
    /// model, so the list is expected in ascending model order. For models [1, 1, 2, 3] and model
    /// 2, the third row's star is returned and the loop ends at model 3. No match gives 0.
    /// </summary>
    public int GetMaxStar(int model)
    {
        int star = 0;
        for (int i = 0; i < Data.Count; i++)
        {
            var d = Data[i];
            if (d.model == model)
            {
                star = d.star;
            }
            else if (d.model > model)
            {
                break;
            }
        }

        return star;
    }

    public static bool IsWeaponType(EquipType type)
    {
        switch (type)
        {
            case EquipType.Cannon:
            case EquipType.Missile:
            case EquipType.Laser:
            case EquipType.Plane:
                return true;
            default:
                return false;
        }
    }

    public bool CheckUnlockNewEquip(int oldLv, int newLv)
    {
        // True when any slot's unlock level lies in (oldLv, newLv]. For example, with oldLv 9 and
        // newLv 10, a slot at level 10 gives true, while a slot at level 9 does not count.
        for (int i = 0, count = SlotData.Count; i < count; i++)
        {
            var lv = SlotData[i].lv;
            if (lv <= newLv && lv > oldLv)
            {
                return true;
            }
        }
        return false;
    }

    public int UnlockEquipSlotNum(int lv)
    {
        // Returns the index of the first slot whose level exceeds lv, which equals the number of
        // unlocked slots when SlotData is sorted by level. Levels [1, 5, 10] with lv 6 give 2, and
        // an lv at or above every slot level gives SlotData.Count.
        for (int i = 0, count = SlotData.Count; i < count; i++)
        {
            var lv2 = SlotData[i].lv;
            if (lv2 > lv )
            {
                return i;
            }
        }
        return SlotData.Count;
    }

    

}

/// <summary>
/// Stat bundle built by GetEquipPower. singleValue carries the one stat of weapon and Hp types and
/// is 0 for Shield, whose three stats live in separate fields.
/// </summary>
public class EquipAddValues
{
    public EquipType type;

    public int power;
    public int shield;
    public int armor;
    public int anti_aircraft;
    public int hp;

    public int singleValue;
}
