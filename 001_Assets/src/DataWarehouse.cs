/*
 * Splits storage level rows into three lists by store_type and reads capacity and a fight modifier
 * for a given building type and level. Init appends to lists that are created with the object.
 * GetStorage and GetFightMod pick a list with the same switch and then take the first row whose
 * store_lv matches. GetFightNum calls both and multiplies the results. Any type other than 31, 32
 * or 33 throws, both in Init and in the lookups.
 */
using System;
using System.Collections.Generic;

#region cfg
public class DataWarehouse
{
    /// <summary>
    /// 金属矿表
    /// </summary>
    private readonly List<cfg_lv_store> _metalData = new List<cfg_lv_store>(32);
    /// <summary>
    /// 水晶矿表
    /// </summary>
    private readonly List<cfg_lv_store> _crystalData = new List<cfg_lv_store>(32);
    /// <summary>
    /// 能源表
    /// </summary>
    private readonly List<cfg_lv_store> _energyData = new List<cfg_lv_store>(32);

    public void Init(List<cfg_lv_store> data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            cfg_lv_store d = data[i];
            switch (d.store_type)
            {
                case 31:
                    _metalData.Add(d);
                    break;
                case 32:
                    _crystalData.Add(d);
                    break;
                case 33:
                    _energyData.Add(d);
                    break;
                default:
                    // An unknown store_type stops Init, but rows added before it stay in their
                    // lists.
                    throw new Exception("Undefined storage type: " + d.store_type);
            }
        }

    }

    /// <summary>
    /// 根据建筑类型，建筑等级，获取对应的仓库储量
    /// </summary>
    public int GetStorage(int buildingType, int buildingLv)
    {
        List<cfg_lv_store> cfgData;
        switch (buildingType)
        {
            case 31:
                cfgData = _metalData;
                break;
            case 32:
                cfgData = _crystalData;
                break;
            case 33:
                cfgData = _energyData;
                break;
            default:
                throw new Exception("Undefined storage buildingType: " + buildingType);
        }

        int ret = 0;
        for(int i = 0, c = cfgData.Count; i < c; i++)
        {
            if (cfgData[i].store_lv == buildingLv)
            {
                ret = cfgData[i].store_max;
                break;
            }
        }

        // A store_max of zero is treated the same as a missing level and throws.
        if (ret == 0)
        {
            throw new Exception("Can't find storage data, buildingLv =  " + buildingLv + ", buildingType = " + buildingType);
        }

        return ret;
    }

    public int GetFightMod(int buildingType, int buildingLv)
    {
        List<cfg_lv_store> cfgData;
        switch (buildingType)
        {
            case 31:
                cfgData = _metalData;
                break;
            case 32:
                cfgData = _crystalData;
                break;
            case 33:
                cfgData = _energyData;
                break;
            default:
                throw new Exception("Undefined storage buildingType: " + buildingType);
        }

        int ret = -1;
        for (int i = 0, c = cfgData.Count; i < c; i++)
        {
            if (cfgData[i].store_lv == buildingLv)
            {
                ret = cfgData[i].fight_mod;
                break;
            }
        }

        // -1 marks not found, and a fight_mod of zero or less throws the same way.
        if (ret <= 0)
        {
            throw new Exception("Can't find storage data, buildingLv =  " + buildingLv + ", buildingType = " + buildingType);
        }

        return ret;
    }

    public int GetFightNum(int buildingType, int buildingLv)
    {         
        int ret = 0;
        // Capacity is divided by 10000 and then multiplied by fight_mod, with the result truncated
        // toward zero. For example, store_max 50000 and fight_mod 30 give 5 times 30, which is
        // 150. Either lookup can throw.
        float storage = GetStorage(buildingType, buildingLv)/10000f;
        ret = (int)(storage * GetFightMod(buildingType, buildingLv));
        return ret;
    }
}
#endregion
