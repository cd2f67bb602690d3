/*
 * Maps numeric land types to PlanetType values and back. GetPlanetType sorts any land type into a
 * broad category by exact code or by numeric range. The two Detail methods refine a broad NPC or
 * resource type using the land type and, for NPCs, the level. GetTypeID goes the other way,
 * returning a land type through the static lookup table.
 */
using System.Collections.Generic;
public class PlanetTypeID {
    /// <summary>
    /// Several NPC and resource codes share one PlanetType, so reverse lookup through this table
    /// cannot tell them apart.
    /// </summary>
    private static Dictionary<int, PlanetType> _list = new Dictionary<int, PlanetType> {
        {1001, PlanetType.NPC},
        {1301, PlanetType.NPC},
        {1201, PlanetType.NPC},
        {1101, PlanetType.NPC},

        //玩家
        {10001, PlanetType.Player},

        //长城
        {501, PlanetType.GREAT_WALL},

        //资源地球
        {304, PlanetType.Res},
        {303, PlanetType.Res},
        {302, PlanetType.Res},
        {301, PlanetType.Res},

        {201, PlanetType.Pirate}

    };

    /// <summary>
    /// 获取星球类型
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static int GetTypeID(PlanetType type) {
        // Returns the key of the first entry with a matching value met during enumeration, so
        // Player gives 10001 and a type absent from the table gives 0.
        foreach (var item in _list) {
            if (item.Value == type) {
                return item.Key;
            }
        }
        return 0;
    }
    public static PlanetType GetNpcPlanetType_Detail(int land_type,int land_lv) {
        PlanetType ret = PlanetType.NPC;
        // Only 1001 is refined by level; 1101, 1201 and 1301 map to fixed types, and any other
        // land type stays NPC.
        switch (land_type) {
            case 1001:
                // The ranges are contiguous up to 19, e.g. level 7 gives NPC_Xian and level 12
                // gives NPC_JingyingJun; level 20 or more matches no branch and keeps NPC.
                if (land_lv < 5) {
                    ret = PlanetType.NPC_Ying;
                } else if (land_lv >= 5 && land_lv <= 8) {
                    ret = PlanetType.NPC_Xian;
                } else if (land_lv >= 9 && land_lv <= 10) {
                    ret = PlanetType.NPC_Jun;
                } else if (land_lv >= 11 && land_lv <= 14) {
                    ret = PlanetType.NPC_JingyingJun;
                } else if (land_lv >= 15 && land_lv <= 18) {
                    ret = PlanetType.NPC_Fu;
                } else if (land_lv == 19){
                    ret = PlanetType.NPC_Zhou;
                }
                break;
            case 1101:
                ret = PlanetType.NPC_Ming;
                break;
            case 1201:
                ret = PlanetType.NPC_Huang;
                break;
            case 1301:
                ret = PlanetType.NPC_Du;
                break;
        }
        return ret;
    }

    public static PlanetType GetResPlanetType_Detail(int land_type) {
        // Codes without a case, such as 304, fall back to the broad Res type.
        switch (land_type) {
            case 301:
                return PlanetType.Res_Metal;
            case 302:
                return PlanetType.Res_Crystal;
            case 303:
                return PlanetType.Res_Energy;
            case 305:
                return PlanetType.Res_Kryp;
            default:
                return PlanetType.Res;
        }
    }
    /// <summary>
    /// 获取类型
    /// </summary>
    /// <param name="land_type"></param>
    /// <returns></returns>
    public static PlanetType GetPlanetType(int land_type) {
        PlanetType ret = PlanetType.Undefined;
        // Exact codes are matched first, so 501 is GREAT_WALL even though the farm range begins
        // just above it.
        switch (land_type) {
            case -1://格子
                ret = PlanetType.Grid;
                break;
            case 201://海盗基地
                ret = PlanetType.Pirate;
                break;
            case 501:
                ret = PlanetType.GREAT_WALL;
                break;
            case 10001:
                ret = PlanetType.Player;
                break;
            default:
                // The bounds are exclusive: 1500 gives NPC, 350 gives Res and 550 gives FarmRes,
                // while 1000, 2000 or 300 stay Undefined.
                if (land_type > 1000 && land_type < 2000) {//NPC
                    ret = PlanetType.NPC;
                } else if (land_type > 300 && land_type < 400) {//资源地
                    ret = PlanetType.Res;
                } else if (land_type > 501 && land_type < 600) {//农田
                    ret = PlanetType.FarmRes;
                }
                break;
        }
        return ret;
    }



}
