/*
 * Holds tech config rows keyed by tid, precomputes a numeric building requirement on each row, and
 * collects the level-one rows. Init must run before any getter. It writes blvneed2 into the same
 * row objects it was given, so anyone holding that dictionary sees the change. Most getters go
 * through GetTechData, which throws on an unknown tid, while IsTechExist performs the same lookup
 * without throwing. GetAllData and GetAllBaseTech return the internal collections themselves, not
 * copies.
 */
using System;
using System.Collections.Generic;

#region cfg
public class DataTech
{
    //科技表
    private Dictionary<int, cfg_tech> _data;

    private List<cfg_tech> _baseTechList;

    public void Init(Dictionary<int, cfg_tech> data)
    {

        _data = data;

        //blvneed2字段为预解析需以数字查询的条件
        foreach(cfg_tech ind in _data.Values)
        {
            // Takes the text after the first '|' as an int. For example, "10|5" gives 5, and any
            // third part is ignored. A value with no '|' throws IndexOutOfRangeException, and
            // non-numeric text throws FormatException.
            ind.blvneed2 = Convert.ToInt32(ind.blvneed.Split('|')[1]);
        }

        _baseTechList = new List<cfg_tech>(10);
        foreach (var item in data.Values)
        {
            // Rows with tlv 1 form the base list, in dictionary enumeration order.
            if (item.tlv == 1)
            {
                _baseTechList.Add(item);
            }
        }
    }

    public Dictionary<int, cfg_tech> GetAllData()
    {
        return _data;
    }
    public List<cfg_tech> GetAllBaseTech()
    {
        return _baseTechList;
    }

    public int GetTechValue(int tid)
    {
        return GetTechData(tid).tvalue;
    }
    //cfg_tech 的get方法
    public cfg_tech GetTechData(int tid)
    {
        cfg_tech data;
        // On a miss, data stays null and a plain Exception with the tid is thrown.
        _data.TryGetValue(tid, out data);

        if (data == null)
            throw new Exception("Can't find the tech cfg data, tid = " + tid);
        return data;
    }

    public bool IsTechExist(int tid)
    {
        cfg_tech data;
        _data.TryGetValue(tid, out data);

        if (data == null)
            return false;
        return true;
    }

    #region 从cfg中得到数据
    //通过tid从表格中得到名字
    public string GetTechName(int tid)
    {
        return GetTechData(tid).tname;

    }

    //通过tid从表格中得到描述(VALUE值)
    public string GetTechDesc(int tid, int tvalue)
    {
        return GetTechData(tid).tdesc;
    }

    //通过tid从表格中得到科技等级
    public int GetTechLv(int tid)
    {
        return GetTechData(tid).tlv;
    }

    //通过tid从表格中得到icon名
    public UnityEngine.Sprite GetTechIcon(int tid)
    {
        string icon = GetTechData(tid).icon;
        // The icon field is appended to "Tech/" and the loaded sprite is returned without a check.
        UnityEngine.Sprite sp = JDResources.Load<UnityEngine.Sprite>("Tech/" + icon);
        return sp;

    }

    //通过tid从表格中得到科技类型
    public int GetTechType(int tid)
    {
        return GetTechData(tid).ttype;
    }

    public int GetBaseTech(int ttype)
    {
        // Adds one to the type code. For example, CrystalProduceIncrease 1000 gives 1001.
        return ttype + 1;
    }
    #endregion

}

#endregion

#region 枚举
/// <summary>
/// Tech type codes, each a multiple of 1000, which is the form GetBaseTech offsets by one.
/// </summary>
public class TechType
{
    /// <summary>
    /// 水晶产量提升
    /// </summary>
    public const int CrystalProduceIncrease = 1000;
    /// <summary>
    /// 金属矿产量提升
    /// </summary>
    public const int MetalProduceIncrease = 2000;
    /// <summary>
    /// 能源产量提升
    /// </summary>
    public const int EnergyProduceIncrease = 3000;
    /// <summary>
    /// 储量提升
    /// </summary>
    public const int StorageEnhance = 4000;
    /// <summary>
    /// 建筑速度提升
    /// </summary>
    public const int ConstructingSpeedup = 5000;
    /// <summary>
    /// 采集
    /// </summary>
    public const int GatherEnhance = 6000;
    /// <summary>
    /// 材料
    /// </summary>
    public const int MatProduceSpeedup = 7000;
    /// <summary>
    /// S直线 舰队航速加快
    /// </summary>
    public const int ShipSpeedEnhance = 8000;
    /// <summary>
    /// 舰队携带额度
    /// </summary>
    public const int FleetSlotsIncrease = 9000;
    /// <summary>
    /// 侦查
    /// </summary>
    public const int Scout = 10000;
    /// <summary>
    /// 兵员速度
    /// </summary>
    public const int SoldierProduceIncrease = 11000;
    /// <summary>
    /// 强击
    /// </summary>
    public const int ShipAtkEnhance = 12000;
    /// <summary>
    /// 装甲
    /// </summary>
    public const int ShipDefEnhance = 13000;
    /// <summary>
    /// 耐久
    /// </summary>
    public const int ShipHpEnhance = 14000;
    /// <summary>
    /// Fill Crews科技
    /// </summary>
    public const int SoldierAutoFill = 15000;
    /// <summary>
    /// 重建 
    /// </summary>
    public const int Rebuild = 16000;
    /// <summary>
    /// 声望
    /// </summary>
    public const int PrestigeEnhance = 17000;
    /// <summary>
    /// 装备配置
    /// </summary>
    public const int EquipConfig = 18000;
    /// <summary>
    /// 仿制
    /// </summary>
    public const int CopyProcess = 19000;
    /// <summary>
    /// 离线作战
    /// </summary>
    public const int OfflineBattle = 20000;
    /// <summary>
    /// 舰队扩张
    /// </summary>
    public const int FleetExpansion = 21000;
}

#endregion
