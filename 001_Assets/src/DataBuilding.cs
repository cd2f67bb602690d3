/*
 * Indexes building level rows by building type and then level, and keeps unlock rows keyed by
 * building position. Init must run before any lookup. Positions above 100 encode a type in their
 * hundreds, which BuildingPosToBuildingType and GetBuildingTypeByPos extract under different
 * ranges. The other methods read names, descriptions, icons and unlock levels through these
 * tables.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DataBuilding
{
    /// <summary>
    /// Keyed by the type constants below. The three robot factory codes share "building_04", and
    /// ChiefLvUp and BarracksArmory share "building_12".
    /// </summary>
    private static Dictionary<int, string> _buildingIconsMap = new Dictionary<int, string>
    {
        {Irrigation, "building_01"},
        {Kitchen, "building_02"},
        {Stable, "building_03"},
        {RobotFactory21, "building_04"},
        {RobotFactory22, "building_04"},
        {RobotFactory23, "building_04"},
        {Forge, "building_05"},
        {Armory, "building_06"},
        {Jail, "building_07"},
        {Mine, "building_08"},
        {ResearchLabs, "building_09"},
        {CommandCenter, "building_10"},
        {MainBuilding, "building_11"},
        {ChiefLvUp, "building_12"},
        {BarracksArmory, "building_12"},
    };

    /// <summary>
    /// Outer key is building_type and inner key building_level; 32 is only a starting capacity.
    /// </summary>
    public Dictionary<int, Dictionary<int, cfg_lv_building>> Data = new Dictionary<int, Dictionary<int, cfg_lv_building>>(32);
    public Dictionary<int, cfg_building_unlock> UnlockData = new Dictionary<int, cfg_building_unlock>();

    /// <summary>
    /// Adds to the existing Data without clearing it. A repeated (type, level) pair, within one
    /// call or across two Init calls, makes Dictionary.Add throw ArgumentException. unlockData
    /// replaces UnlockData by reference.
    /// </summary>
    public void Init(List<cfg_lv_building> data, Dictionary<int, cfg_building_unlock> unlockData)
    {
        for (int i = 0; i < data.Count; i++)
        {
            cfg_lv_building temp = data[i];
            if (!Data.ContainsKey(temp.building_type))
            {
                Data.Add(temp.building_type, new Dictionary<int, cfg_lv_building>(32));
            }

            Data[temp.building_type].Add(temp.building_level, temp);
        }
        UnlockData = unlockData;
    }

    // 获取建筑能达到的等级
    public int GetMaxBuildingLv(int buildingType)
    {
        // Types 1, 2 and 3 report one less than their row count, so 31 rows gives 30; other types
        // report the count. This is based on the number of rows, not the highest level key. A type
        // with no rows throws KeyNotFoundException.
        if (buildingType == 1 || buildingType == 2 || buildingType == 3)
        {
            return Data[buildingType].Count - 1;
        }
        else
        {
            return Data[buildingType].Count;
        }
    }

    public cfg_lv_building GetData(int buildingType, int buildingLv)
    {
        cfg_lv_building data;
        // Returns null when either the type or the level is missing, rather than throwing.
        if (Data.TryGetValue(buildingType, out Dictionary<int, cfg_lv_building> temp) && temp.TryGetValue(buildingLv, out data))
        {
            return data;
        }
        else
        {
            return null;
        }
    }

    public string GetBuildingName(int buildingType)
    {
        return GameText.GetBuildingName(buildingType);
    }

    public string GetBuildingDesc1(int buildingType, int lv)
    {
        // GetData returns null for a missing type or level, so this throws NullReferenceException;
        // GetBuildingDesc2 behaves the same.
        return GetData(buildingType, lv).desc;
    }

    public string GetBuildingDesc2(int buildingType, int lv)
    {
        return GetData(buildingType, lv).desc2;
    }

    public Sprite GetBuildingIcon(int buildingType)
    {
        // The argument is first reduced by BuildingPosToBuildingType, so a position such as 305
        // becomes type 3, "building_10", and the path "Item/building_10". An unmapped type, or a
        // null from JDResources.Load, throws Exception.
        _buildingIconsMap.TryGetValue(BuildingPosToBuildingType(buildingType), out string path);
        if (path == null)
        {
            throw new Exception("Can't find the building icon file, buildingType = " + buildingType);
        }
        path = "Item/" + path;
        Sprite sprite = JDResources.Load<Sprite>(path);
        if (sprite == null)
        {
            throw new Exception("Can't find the building icon sprite, path = " + path);
        }

        return sprite;
    }

    public bool IsResField(int buildingPos)
    {
        // Both bounds are exclusive: 101 through 399 count as resource fields, while 100 and 400
        // do not.
        return buildingPos > 100 && buildingPos < 400;
    }

    public static int BuildingPosToBuildingType(int buildingPos)
    {
        // Integer division keeps the hundreds: 305 gives 3 and 1203 gives 12. Values up to 100
        // come back unchanged.
        if (buildingPos > 100)
        {
            return buildingPos / 100;
        }
        else
        {
            return buildingPos;
        }
    }

    /// <summary>
    /// 能否升级建筑，有些建筑与升级无关，比如护盾发生器与监狱
    /// </summary>
    /// <param name="buildingType"></param>
    /// <returns></returns>
    public bool CanLvUp(int buildingType)
    {
        // Returns false only for 9 and 7, the values of the Mine and BarracksArmory constants.
        return buildingType != 9 && buildingType != 7;
    }

    public int GetBuildingTypeByPos(int buildingPos)
    {
        // Unlike the static BuildingPosToBuildingType, this divides only inside 101–399. For
        // example, 450 gives 450 here but 4 there.
        if (buildingPos > 100 && buildingPos < 400)
        {
            return buildingPos / 100;
        }
        else
        {
            return buildingPos;
        }
    }

    public bool IsRobotFactory(int buildingPos)
    {
        // Compares the position directly with 21, 22 and 23, with no conversion to a type.
        return buildingPos == RobotFactory21 || buildingPos == RobotFactory22 || buildingPos == RobotFactory23;
    }

    /// <summary>
    /// 返回开启建筑对应的舰长等级
    /// </summary>
    /// <param name="buildingPos"></param>
    /// <returns></returns>
    public int GetUnlockMainLv(int buildingPos)
    {
        // UnlockData is keyed by position. The indexer throws KeyNotFoundException for a missing
        // position, and GetUnlockPlayerLv does the same.
        return UnlockData[buildingPos].main_lv;
    }

    public int GetUnlockPlayerLv(int buildingPos)
    {
        return UnlockData[buildingPos].user_lv;
    }

#region 建筑划分码
    /// <summary>
    /// Type codes are not sequential. ChiefLvUp, MainBuilding and CommandCenter equal the 1, 2 and
    /// 3 that GetMaxBuildingLv treats specially.
    /// </summary>
    public const int Irrigation = 10;
    public const int Kitchen = 6;
    public const int Stable = 28;
    public const int RobotFactory21 = 21;
    public const int RobotFactory22 = 22;
    public const int RobotFactory23 = 23;
    public const int Forge = 33;
    public const int Armory = 31;
    public const int Jail = 32;
    public const int Mine = 9;
    public const int ResearchLabs = 8;
    public const int CommandCenter = 3;
    public const int MainBuilding = 2;
    public const int ChiefLvUp = 1;
    public const int BarracksArmory = 7;
#endregion
}
