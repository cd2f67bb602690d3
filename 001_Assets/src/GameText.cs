/*
 * GameText turns numeric codes for states, chief ranks, election levels, resources and buildings
 * into localized display text. A static constructor fills two dictionaries keyed by building type
 * and calls Lang.Get once per entry, so the stored strings stay in the language that was active
 * when the class was first used. GetBuildingDesc fills the placeholders in warehouse and mine
 * descriptions with level-specific figures from Cfg, and GetBuildingName looks names up directly.
 * The state and chief lookups throw on unknown codes, while GetResName returns an empty string
 * instead.
 */
using System;
using System.Collections.Generic;

public static class GameText
{
    /// <summary>
    /// Maps a building type to its description, and some of these descriptions are format
    /// templates. Key 0 holds the fallback text.
    /// </summary>
    private static readonly Dictionary<int, string> _buildingDesc;
    /// <summary>
    /// Maps a building type to its display name. This includes eight numbered slots after each
    /// Unused...MineStart value.
    /// </summary>
    private static readonly Dictionary<int, string> _buildingName;

    /// <summary>
    /// States 0 and -1 give the same name. Any value outside -1..3 throws, so callers must pass
    /// only those.
    /// </summary>
    public static string GetStateName(int state) {
        switch(state) {
            case 0:
            return Lang.Get("海盗");
            case -1:
            return Lang.Get("海盗");
            case 1:
            return Lang.Get("帝国");
            case 2:
            return Lang.Get("联盟");
            case 3:
            return Lang.Get("共和国");
            default:
            throw new Exception("Undefind state name:" + state);
        }
    }

    /// <summary>
    /// Maps every state exactly as GetStateName does, including the throw for values outside -1..3.
    /// </summary>
    public static string GetStateNameAbbr(int state) {
        switch(state) {
            case 0:
            return Lang.Get("海盗");
            case -1:
            return Lang.Get("海盗");
            case 1:
            return Lang.Get("帝国");
            case 2:
            return Lang.Get("联盟");
            case 3:
            return Lang.Get("共和国");
            default:
            throw new Exception("Undefind state name:" + state);
        }
    }

    /// <summary>
    /// Chief ranks 0 to 3 each have a name, and any other value throws instead of returning a
    /// default.
    /// </summary>
    public static string GetChiefName(int chief) {
        switch(chief) {
            case 0:
            return Lang.Get("平民");
            case 1:
            return Lang.Get("总司令");
            case 2:
            return Lang.Get("副司令");
            case 3:
            return Lang.Get("军长");
            default:
            throw new Exception("Undefind chief name:" + chief);
        }
    }

    /// <summary>
    /// Joins the localized level label, a hyphen and the number, so mid 5 gives the label followed
    /// by -5.
    /// </summary>
    public static string GetElectionLevelName(int mid)
    {
        return Lang.Get("关卡") + "-" + mid;
    }

    /// <summary>
    /// lv defaults to 0, so callers who want the figures for another level must pass that level.
    /// Types with no placeholders skip every branch and get their stored text unchanged.
    /// </summary>
    public static string GetBuildingDesc(int buildingType, int lv = 0) {
        if (buildingType == (int)BuildingType.MetalWarehouse)
        {
            // In the warehouse template, {0} is the GetStorage amount, {1} is the resource name
            // (which the template uses twice) and {2} is the GetFightNum amount. Both amounts are
            // cast to long and run through GLobal.NumFormat first.
            return string.Format(_buildingDesc[buildingType], GLobal.NumFormat((long)Cfg.Warehouse.GetStorage(buildingType, lv)),
                        Lang.Get("金属"), GLobal.NumFormat((long)Cfg.Warehouse.GetFightNum(buildingType, lv)));
        }
        else if (buildingType == (int)BuildingType.CrystalWarehouse)
        {
            return string.Format(_buildingDesc[buildingType], GLobal.NumFormat((long)Cfg.Warehouse.GetStorage(buildingType, lv)),
                        Lang.Get("晶体"), GLobal.NumFormat((long)Cfg.Warehouse.GetFightNum(buildingType, lv)));
        }
        else if (buildingType == (int)BuildingType.EnergyWarehouse)
        {
            return string.Format(_buildingDesc[buildingType], GLobal.NumFormat((long)Cfg.Warehouse.GetStorage(buildingType, lv)),
                        Lang.Get("能源"), GLobal.NumFormat((long)Cfg.Warehouse.GetFightNum(buildingType, lv)));
        }
        else if (buildingType == (int)BuildingType.MetalMine)
        {
            // The mine template takes the resource name as {0}, used twice, and the GetResOutput
            // value as {1} without NumFormat. The building type's number is passed to GetResOutput
            // cast straight to ResType.
            return string.Format(_buildingDesc[buildingType], Lang.Get("金属"), Cfg.ResBuilding.GetResOutput(
                (ResType)buildingType, lv));
        }
        else if (buildingType == (int)BuildingType.CrystalMine)
        {
            return string.Format(_buildingDesc[buildingType], Lang.Get("晶体"), Cfg.ResBuilding.GetResOutput(
                (ResType)buildingType, lv));
        }
        else if (buildingType == (int)BuildingType.EnergyMine)
        {
            return string.Format(_buildingDesc[buildingType], Lang.Get("能源"), Cfg.ResBuilding.GetResOutput(
                (ResType)buildingType, lv));
        }
        // An unlisted type, or a key mapped to null, falls back to the default description.
        string desc;
        return _buildingDesc.TryGetValue(buildingType, out desc) && desc != null ? desc : _buildingDesc[0];
    }

    /// <summary>
    /// Crystal, Energy and Metal each get a name. Any other ResType falls through and returns
    /// string.Empty rather than throwing.
    /// </summary>
    public static string GetResName(ResType type)
    {
        string result = string.Empty;
        switch (type)
        {
            case ResType.Crystal:
                result = Lang.Get("晶体");
                break;
            case ResType.Energy:
                result = Lang.Get("能源");
                break;
            case ResType.Metal:
                result = Lang.Get("金属");
                break;
            default:
                break;
        }
        return result;
    }

    /// <summary>
    /// TryGetValue leaves result null when the key is missing. A missing type and a null entry
    /// therefore both end in the exception, while key 0 returns its placeholder name.
    /// </summary>
    public static string GetBuildingName(int buildingType)
    {
        string result ;
        _buildingName.TryGetValue(buildingType , out result);

        if (result == null)
            throw new Exception("Can't find the building name, buildingType = " + buildingType);
        return result;
    }

    //服务端的消息为防止协议编译问题，通知统一使用int类型，UI上能明确类型的统一按照枚举类型使用。
    //该类定义与建筑相关的描述，枚举类型使用int类型。
    static GameText()
    {
       // The three barrack entries share one template, which is filled with 1, 2 and 3 before
       // being stored. The warehouse and mine entries keep their placeholders for GetBuildingDesc
       // to fill. Key 0 is a literal and is not passed through Lang.Get.
       _buildingDesc = new Dictionary<int, string>()
       {
           {0,"UnKnown Building"},

           {(int)BuildingType.Barrack1, string.Format(Lang.Get("基地内建造的第{0}座兵营，用于征召后备士兵"),1)},
           {(int)BuildingType.Barrack2, string.Format(Lang.Get("基地内建造的第{0}座兵营，用于征召后备士兵"),2)},
           {(int)BuildingType.Barrack3, string.Format(Lang.Get("基地内建造的第{0}座兵营，用于征召后备士兵"),3)},
           {(int)BuildingType.ResearchCenter, Lang.Get("进行资源、战斗和基地建设等领域的基础应用研究")},
           {(int)BuildingType.MaterialFactory, Lang.Get("生产装备改装所需的材料")},
           {(int)BuildingType.CommandCenter, Lang.Get("基地光脑所在建筑，制约着所有建筑的等级发展")},
           {(int)BuildingType.Harbour, Lang.Get("军港停泊着您的所有战舰。\n军港等级越高，复制的防守舰队的等级越高。\n每次升级军港，基地都会获得一次高级重建家园的次数。")},
           {(int)BuildingType.MetalWarehouse, Lang.Get("每次基地被击飞，可保护{0}{1}，使其不被他人掠夺。每次击飞敌方基地，最多可掠夺{2}{1}。")},
           {(int)BuildingType.CrystalWarehouse, Lang.Get("每次基地被击飞，可保护{0}{1}，使其不被他人掠夺。每次击飞敌方基地，最多可掠夺{2}{1}。")},
           {(int)BuildingType.EnergyWarehouse, Lang.Get("每次基地被击飞，可保护{0}{1}，使其不被他人掠夺。每次击飞敌方基地，最多可掠夺{2}{1}。")},
           {(int)BuildingType.MetalMine, Lang.Get("开采{0}，每小时产出{1}{0}")},
           {(int)BuildingType.CrystalMine, Lang.Get("开采{0}，每小时产出{1}{0}")},
           {(int)BuildingType.EnergyMine, Lang.Get("开采{0}，每小时产出{1}{0}")},
       };

        // Names cover more types than descriptions, for example TradeShip and ShipFactory.
        // UnusedMetalMineStart + 3 maps to the third metal mine slot name. A duplicated key in
        // either initializer throws during type initialization, which makes every later GameText
        // call fail.
        _buildingName = new Dictionary<int, string>
        {
           {0,"UnKnown Building"},
           {(int)BuildingType.Barrack1, Lang.Get("第1兵营")},
           {(int)BuildingType.Barrack2, Lang.Get("第2兵营")},
           {(int)BuildingType.Barrack3, Lang.Get("第3兵营")},
           {(int)BuildingType.ResearchCenter, Lang.Get("研究中心")},
           {(int)BuildingType.MaterialFactory, Lang.Get("材料工厂")},
           {(int)BuildingType.CommandCenter, Lang.Get("指挥中心")},
           {(int)BuildingType.Harbour, Lang.Get("军港")},
           {(int)BuildingType.TradeShip, Lang.Get("贸易舰")},
           {(int)BuildingType.CrystalWarehouse, Lang.Get("晶体仓库")},
           {(int)BuildingType.EnergyWarehouse, Lang.Get("能源仓库")},
           {(int)BuildingType.MetalWarehouse, Lang.Get("金属仓库")},
           {(int)BuildingType.CrystalMine, Lang.Get("晶体矿场")},
           {(int)BuildingType.EnergyMine, Lang.Get("能源矿场")},
           {(int)BuildingType.MetalMine, Lang.Get("金属矿场")},
           {(int)BuildingType.ShipFactory, Lang.Get("战舰工厂")},
           
           {(int)BuildingType.UnusedMetalMineStart + 1, Lang.Get("金属矿1")},
           {(int)BuildingType.UnusedMetalMineStart + 2, Lang.Get("金属矿2")},
           {(int)BuildingType.UnusedMetalMineStart + 3, Lang.Get("金属矿3")},
           {(int)BuildingType.UnusedMetalMineStart + 4, Lang.Get("金属矿4")},
           {(int)BuildingType.UnusedMetalMineStart + 5, Lang.Get("金属矿5")},
           {(int)BuildingType.UnusedMetalMineStart + 6, Lang.Get("金属矿6")},
           {(int)BuildingType.UnusedMetalMineStart + 7, Lang.Get("金属矿7")},
           {(int)BuildingType.UnusedMetalMineStart + 8, Lang.Get("金属矿8")},

           {(int)BuildingType.UnusedCrystalMineStart + 1, Lang.Get("晶体矿1")},
           {(int)BuildingType.UnusedCrystalMineStart + 2, Lang.Get("晶体矿2")},
           {(int)BuildingType.UnusedCrystalMineStart + 3, Lang.Get("晶体矿3")},
           {(int)BuildingType.UnusedCrystalMineStart + 4, Lang.Get("晶体矿4")},
           {(int)BuildingType.UnusedCrystalMineStart + 5, Lang.Get("晶体矿5")},
           {(int)BuildingType.UnusedCrystalMineStart + 6, Lang.Get("晶体矿6")},
           {(int)BuildingType.UnusedCrystalMineStart + 7, Lang.Get("晶体矿7")},
           {(int)BuildingType.UnusedCrystalMineStart + 8, Lang.Get("晶体矿8")},

           {(int)BuildingType.UnusedEnergyMineStart + 1, Lang.Get("能源矿1")},
           {(int)BuildingType.UnusedEnergyMineStart + 2, Lang.Get("能源矿2")},
           {(int)BuildingType.UnusedEnergyMineStart + 3, Lang.Get("能源矿3")},
           {(int)BuildingType.UnusedEnergyMineStart + 4, Lang.Get("能源矿4")},
           {(int)BuildingType.UnusedEnergyMineStart + 5, Lang.Get("能源矿5")},
           {(int)BuildingType.UnusedEnergyMineStart + 6, Lang.Get("能源矿6")},
           {(int)BuildingType.UnusedEnergyMineStart + 7, Lang.Get("能源矿7")},
           {(int)BuildingType.UnusedEnergyMineStart + 8, Lang.Get("能源矿8")},
        };
    }
}
