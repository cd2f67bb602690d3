/*
 * Holds the ship configuration tables handed to Init and answers lookups about ships: names,
 * quality labels, type, weapon, icons, prefabs, base stats, level-up exp and equipment slot
 * positions. GetShipDataType sends each ship id to one table by numeric range. GetShipBaseData
 * uses that to return a shared cfg_ship_base record, which most getters build on. Init must run
 * before any getter; it also builds ItemRefShip and the per-type exp tables. Equipment slot
 * positions are worked out on first request and cached in ShipEquipPosOrder, and most lookups
 * throw on missing data instead of returning null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class DataShip
{
    /// <summary>
    /// Set in Init from the level of the last lv row, not from a maximum over all rows, so the row
    /// list must end with the top level.
    /// </summary>
    public int MAX_LEVEL { get; private set; }

    public Dictionary<int, cfg_battle_ship> PlayerData { get; private set; }

    public Dictionary<int, cfg_dungeon_monst> DungeonMonsterData { get; private set; }

    public Dictionary<int, cfg_monst> WildMosterData { get; private set; }

    public Dictionary<int, cfg_special_monst> SpecialShipData { get; private set; }

    public Dictionary<int, cfg_ship_qua> ShipQuaData { get; private set; }

    public Dictionary<int, cfg_ship_trait> ShipTraitData { get; private set; }
    public Dictionary<int, cfg_fight> ShipFight { get; private set; }
    /// <summary>
    /// Indexed by ship type id 1-5; index 0 holds an empty string so type ids can index the array
    /// directly.
    /// </summary>
    public readonly string[] ShipTypeTag = { "", "[FF]", "[DD]", "[CA]", "[BB]", "[CV]" };

    public readonly int[] ShipExpBookId = new int[] { 14007, 14008, 14009 };
    /// <summary>
    /// Maps a ship's itemid to its PlayerData key; Init replaces it as a whole.
    /// </summary>
    public Dictionary<int, int> ItemRefShip = new Dictionary<int, int>(20);
    /// <summary>
    /// Per ship type (1-5), maps level to the exp value; filled in Init and read by GetShipLvUpExp.
    /// </summary>
    readonly Dictionary<int, Dictionary<int, long>> _lvDataByShipType = new Dictionary<int, Dictionary<int, long>>(5);
    /// <summary>
    /// Cache for GetEquipPosUnlockOrder, keyed by ship id; entries are never removed.
    /// </summary>
    readonly Dictionary<int, List<int>> ShipEquipPosOrder = new Dictionary<int, List<int>>();

    #region get func

    /// <summary>
    /// TryGetValue plus the null check turns a miss into a KeyNotFoundException that carries the
    /// ship id, and other player-ship getters reuse this. PlayerData is only set by Init.
    /// </summary>
    public cfg_battle_ship GetPlayerShipData(int shipId)
    {
        cfg_battle_ship info;
        PlayerData.TryGetValue(shipId, out info);
        if (info == null)
        {
            throw new System.Collections.Generic.KeyNotFoundException("Can't find ship data, shipId =  " + shipId);
        }
        return info;
    }

    public cfg_dungeon_monst GetDungeonMonsterData(int shipId)
    {
        cfg_dungeon_monst info;
        DungeonMonsterData.TryGetValue(shipId, out info);
        if (info == null)
        {
            throw new System.Collections.Generic.KeyNotFoundException("Can't find npc ship data, shipId =  " + shipId);
        }
        return info;
    }

    /// <summary>
    /// A type-3 ship named X gives "[CA]X"; the code in brackets comes from _shipTypeNames via
    /// GetShipTypeName.
    /// </summary>
    public string GetShipNameWithType(int shipid)
    {
        return string.Format("[{0}]{1}", GetShipTypeName(shipid), GetShipName(shipid));
    }

    /// <summary>
    /// Reads PlayerData only, so non-player ids throw KeyNotFoundException; an empty desc_key also
    /// throws.
    /// </summary>
    public string GetShipDesc(int shipId)
    {
        var desc = GetPlayerShipData(shipId).desc_key;
        if (string.IsNullOrEmpty(desc))
        {
            throw new System.Exception("Undefined ship desc, shipId: " + shipId);
        }
        return desc;
    }

    /// <summary>
    /// Accepts any id range GetShipBaseData can resolve, unlike GetShipDesc; an empty name throws.
    /// </summary>
    public string GetShipName(int shipId)
    {
        var name = GetShipBaseData(shipId).name;
        if (string.IsNullOrEmpty(name))
        {
            throw new System.Exception("Undefined ship name, shipId: " + shipId);
        }
        return name;
    }

    public int GetShipHonourCoin(int shipId)
    {
        return GetPlayerShipData(shipId).honour_coin;
    }

    /// <summary>
    /// For lv 12 this gives "Lv.12 X".
    /// </summary>
    public string GetShipTitleName(int shipId, int shipType, int lv)
    {
        return string.Format("Lv.{0} {1}", lv, GetShipName(shipId));
    }

    public string GetShipTab1Name(int shipId, int shipType, int starLv, int qua)
    {
        return string.Format("{0}", GetShipName(shipId));
    }


    #endregion
    /// <summary>
    /// Stores every table and builds the derived ones. It must run before the getters and only once
    /// per instance, because a second call adds keys 1-5 to _lvDataByShipType again and throws
    /// ArgumentException.
    /// </summary>
    public void Init(
        Dictionary<int, cfg_battle_ship> ships,
        List<cfg_lv_ship> lvData,
        Dictionary<int, cfg_dungeon_monst> dungeonMonster,
        Dictionary<int, cfg_monst> wildMonster,
        Dictionary<int, cfg_special_monst> specialMonster,
        Dictionary<int, cfg_ship_qua> shipQuaData,
        Dictionary<int, cfg_ship_trait> shipTraitData,
        Dictionary<int, cfg_fight> shipFight
    )
    {
        PlayerData = ships;
        DungeonMonsterData = dungeonMonster;
        WildMosterData = wildMonster;
        SpecialShipData = specialMonster;
        ShipQuaData = shipQuaData;
        ShipTraitData = shipTraitData;
        ShipFight = shipFight;

        // The map is built in a local and assigned at the end, so ItemRefShip is replaced only
        // after every Add succeeds; two ships that share an itemid throw ArgumentException.
        var itemRefShip = new Dictionary<int, int>();
        foreach (var data in PlayerData)
        {
            itemRefShip.Add(data.Value.itemid, data.Key);
        }
        ItemRefShip = itemRefShip;

        // lvData.Last() throws InvalidOperationException when the list is empty.
        MAX_LEVEL = lvData.Last().lv;
        // Creates one table for each type 1 to 5, with capacity set to MAX_LEVEL.
        for (var i = 0; i < 5; i++)
        {
            _lvDataByShipType.Add(i + 1, new Dictionary<int, long>(MAX_LEVEL));
        }
        for (int i = 0; i < lvData.Count; i++)
        {
            var data = lvData[i];
            // A row whose type is outside 1-5 throws KeyNotFoundException, and a repeated (type,
            // lv) pair throws ArgumentException.
            _lvDataByShipType[data.type].Add(data.lv, data.exp);
        }
    }

    /// <summary>
    /// Qualities 1-9 each map to a Lang key; any other value, including 0 or a negative, gets the
    /// same key as 9.
    /// </summary>
    public string GetShipQuaName(int shipQua)
    {
        string name = string.Empty;
        switch (shipQua)
        {
            case 1:
                name = Lang.Get("见习战舰");
                break;
            case 2:
                name = Lang.Get("普通战舰");
                break;
            case 3:
                name = Lang.Get("精英战舰");
                break;
            case 4:
                name = Lang.Get("无畏战舰");
                break;
            case 5:
                name = Lang.Get("卓越战舰");
                break;
            case 6:
                name = Lang.Get("荣耀战舰");
                break;
            case 7:
                name = Lang.Get("史诗战舰");
                break;
            case 8:
                name = Lang.Get("传奇战舰");
                break;
            case 9:
                name = Lang.Get("超级战舰");
                break;
            default:
                name = Lang.Get("超级战舰");
                break;
        }
        return name;
    }
    /// <summary>
    /// Short labels with the same 1-9 mapping and the same fallback as GetShipQuaName.
    /// </summary>
    public string GetShipQuaNameAbbr(int shipQua)
    {
        string name = string.Empty;
        switch (shipQua)
        {
            case 1:
                name = Lang.Get("见习");
                break;
            case 2:
                name = Lang.Get("普通");
                break;
            case 3:
                name = Lang.Get("精英");
                break;
            case 4:
                name = Lang.Get("无畏");
                break;
            case 5:
                name = Lang.Get("卓越");
                break;
            case 6:
                name = Lang.Get("荣耀");
                break;
            case 7:
                name = Lang.Get("史诗");
                break;
            case 8:
                name = Lang.Get("传奇");
                break;
            case 9:
                name = Lang.Get("超级");
                break;
            default:
                name = Lang.Get("超级");
                break;
        }
        return name;
    }
    /// <summary>
    /// The cast throws InvalidCastException when the record from GetShipBaseData is not a
    /// cfg_npc_ship.
    /// </summary>
    public int GetNpcShipQua(int shipId)
    {
        return ((cfg_npc_ship)GetShipBaseData(shipId)).qua;
    }
    /// <summary>
    /// Qua 4 loads "FleetQua/shipQua_4"; unlike most getters here, a missing sprite does not throw.
    /// </summary>
    public Sprite GetShipQuaIcon(int qua)
    {
        Sprite qua1 = JDResources.Load<Sprite>("FleetQua/shipQua_" + qua);

        return qua1;
    }

    /// <summary>
    /// The same lookup as GetPlayerShipData, returning only qua.
    /// </summary>
    public int GetShipQua(int shipId)
    {
        cfg_battle_ship info;
        PlayerData.TryGetValue(shipId, out info);
        if (info == null)
        {
            throw new System.Collections.Generic.KeyNotFoundException("Can't find ship data, shipId =  " + shipId);
        }
        return info.qua;
    }

    public int GetShipStarLv(int shipId)
    {
        cfg_battle_ship info;
        PlayerData.TryGetValue(shipId, out info);
        if (info == null)
        {
            throw new System.Collections.Generic.KeyNotFoundException("Can't find ship data, shipId =  " + shipId);
        }
        return info.star_lv;
    }

    /// <summary>
    /// Scans PlayerData in a linear pass and returns the ship_id field of the first match.
    /// ItemRefShip maps an item id to the dictionary key instead.
    /// </summary>
    public int GetShipId(int itemId)
    {
        foreach (var data in PlayerData)
        {
            if (data.Value.itemid == itemId)
            {
                return data.Value.ship_id;
            }
        }
        throw new System.Collections.Generic.KeyNotFoundException("Can't find ship data, itemId =  " + itemId);
    }

    // ship upgrade data
    public long GetShipLvUpExp(int shipType, int lv)
    {
        // A missing level leaves info at 0. It throws only when the result is 0 and lv is neither
        // 1 nor at or above MAX_LEVEL, so with MAX_LEVEL 100 a missing lv 100 returns 0. An
        // unknown shipType throws KeyNotFoundException from the indexer.
        long info = 0L;
        _lvDataByShipType[shipType].TryGetValue(lv, out info);
        if (info == 0 && lv != 1 && lv < MAX_LEVEL)
        {
            throw new System.Exception(string.Format("Can't find the lv up data, shipType={0}, lv={1}", shipType, lv));
        }
        return info;
    }

    /// <summary>
    /// Types 3 and 4 both map to Laser; any type outside 1-5 throws.
    /// </summary>
    public EquipType GetWeaponType(int shipId)
    {
        cfg_ship_base data = GetShipBaseData(shipId);
        EquipType result;
        switch (data.type)
        {
            case 1:
                result = EquipType.Cannon;
                break;
            case 2:
                result = EquipType.Missile;
                break;
            case 3:
                result = EquipType.Laser;
                break;
            case 4:
                result = EquipType.Laser;
                break;
            case 5:
                result = EquipType.Plane;
                break;
            default:
                throw new System.Exception(string.Format("Undefind ship type, shipId={0}, shipType={1} ", shipId, data.type));
        }
        return result;
    }

    /// <summary>
    /// Short codes for types 1-5, shared by GetShipTypeName and GetShipTypeShortNameByType.
    /// </summary>
    readonly Dictionary<int, string> _shipTypeNames = new Dictionary<int, string>()
    {
        [1] = "FF",
        [2] = "DD",
        [3] = "CA",
        [4] = "BB",
        [5] = "CV"
    };

    /// <summary>
    /// Localized full name for types 1-5; any other value throws.
    /// </summary>
    public string GetShipTypeNameByType(int type)
    {
        switch (type)
        {
            case 1:
                return Lang.Get("护卫舰");
            case 2:
                return Lang.Get("驱逐舰");
            case 3:
                return Lang.Get("巡洋舰");
            case 4:
                return Lang.Get("战列舰");
            case 5:
                return Lang.Get("航母");
            default:
                throw new System.Exception("can't find the ship type:" + type);
        }
    }

    /// <summary>
    /// Picks the table from the id range. NpcStarMonster ids read the wild monster table.
    /// ElectionMonster ids leave the result null and throw below, and WorldMonster ids reach
    /// default and throw.
    /// </summary>
    public cfg_ship_base GetShipBaseData(int shipId)
    {
        var shipDataType = GetShipDataType(shipId);

        cfg_ship_base shipBaseData = null;

        switch (shipDataType)
        {
            case ShipDataType.Player:
                shipBaseData = GetPlayerShipData(shipId);
                break;
            case ShipDataType.DungeonMonster:
                shipBaseData = GetDungeonMonsterData(shipId);
                break;
            case ShipDataType.WildMonster:
                shipBaseData = GetWildMonsterData(shipId);
                break;
            case ShipDataType.Special:
                shipBaseData = GetSpeciaShipData(shipId);
                break;
            case ShipDataType.NpcStarMonster:
                shipBaseData = GetWildMonsterData(shipId);
                break;
            case ShipDataType.ElectionMonster:
                break;
            default:
                throw new System.Exception("Undefiend ShipDataType: " + shipDataType);
        }

        if (shipBaseData == null)
        {
            throw new System.Exception("Cant find the shipBaseData, shipId = " + shipId);
        }

        return shipBaseData;
    }

    private cfg_ship_base GetSpeciaShipData(int shipId)
    {
        cfg_special_monst info;
        SpecialShipData.TryGetValue(shipId, out info);
        if (info == null)
        {
            throw new System.Collections.Generic.KeyNotFoundException("Can't find npc ship data, shipId =  " + shipId);
        }
        return info;
    }

    /// <summary>
    /// GetWeaponType throws for unknown types and returns only the four listed values.
    /// </summary>
    public string GetWeaponPowerDesc(int shipId)
    {
        var weaponType = GetWeaponType(shipId);
        switch (weaponType)
        {
            case EquipType.Cannon:
                return Lang.Get("武器口径");
            case EquipType.Laser:
                return Lang.Get("激光强度");
            case EquipType.Missile:
                return Lang.Get("导弹当量");
            case EquipType.Plane:
                return Lang.Get("舰载机数");
            default:
                throw new System.Collections.Generic.KeyNotFoundException("Can't find the type of weapon: " + weaponType);
        }
    }


    public string GetWeaponTypeName(int shipId)
    {
        var weaponType = GetWeaponType(shipId);
        switch (weaponType)
        {
            case EquipType.Cannon:
                return Lang.Get("穿甲炮弹");
            case EquipType.Laser:
                return Lang.Get("激光聚能器");
            case EquipType.Missile:
                return Lang.Get("导弹发射器");
            case EquipType.Plane:
                return Lang.Get("战斗机");

            default:
                throw new System.Collections.Generic.KeyNotFoundException("Can't find the type of weapon: " + weaponType);
        }
    }

    /// <summary>
    /// The icon comes from the equip config, keyed by weapon type.
    /// </summary>
    public Sprite GetWeaponIcon(int shipId)
    {
        var weaponType = GetWeaponType(shipId);
        return Cfg.Equip.GetEquipTypeIcon(weaponType);
    }

    /// <summary>
    /// display must split on '_' into at least two parts: "x_3" loads "ShipIcons/ship_x_3", and a
    /// value without '_' throws IndexOutOfRangeException.
    /// </summary>
    public Sprite GetShipIcon(int shipId, int starlv)
    {
        var shipInfo = GetShipBaseData(shipId);
        var display = shipInfo.display.Split('_');
        
        string path = string.Format("ShipIcons/ship_{0}_{1}", display[0], display[1]);
        var shipIcon = JDResources.Load<Sprite>(path);
        if (shipIcon == null)
        {
            throw new System.Exception(string.Format("Can't find the ship icon, shipId={0}, path={1}", shipId, path));
        }
        return shipIcon;
    }


    /// <summary>
    /// Type 3 highlighted loads "ShipTypeIcons/3_0_1"; no null check.
    /// </summary>
    public Sprite GetShipTypeIcon(int shipType, bool isHighLight = false)
    {
        int flag = isHighLight ? 1 : 0;
        return JDResources.Load<Sprite>(string.Format("ShipTypeIcons/{0}_0_{1}", shipType, flag));
    }

    public int GetShipType(int shipId)
    {
        return GetShipBaseData(shipId).type;
    }

    /// <summary>
    /// Same display split as GetShipIcon, loading "Ships/PFB_ship_{first}_{second}".
    /// </summary>
    public GameObject GetShipPfb(int shipId, int starLv)
    {
        var shipInfo = GetShipBaseData(shipId);
        var display = shipInfo.display.Split('_');
        string path = string.Format("Ships/PFB_ship_{0}_{1}", display[0], display[1]);
        var preFab = JDResources.Load<GameObject>(path);
        if (preFab == null)
        {
            throw new System.Exception(string.Format("Can't find the ship prefab, shipId={0}, path={1}", shipId, path));
        }
        return preFab;
    }

    /// <summary>
    /// Parses the second display part as an int, so "x_3" gives 3; a non-numeric part throws
    /// FormatException.
    /// </summary>
    public int GetShipDisplayLevel(int shipId)
    {
        var shipInfo = GetShipBaseData(shipId);
        return int.Parse(shipInfo.display.Split('_')[1]);
    }

    /// <summary>
    /// Instantiates a new object on every call, and the caller owns it. With lod set, the path
    /// switches to the LOD1 prefab.
    /// </summary>
    public GameObject GetShipObject4Show(int shipId, bool lod = false)
    {
        var shipInfo = GetShipBaseData(shipId);
        var display = shipInfo.display.Split('_');
        string path = string.Format("SHIP/Show/PFB_ship_show_{0}LV{1}", display[0], display[1]);

        if (lod)
        {
            path = string.Format("SHIP/LOD/PFB_ship_{0}_{1}_LOD1", display[0], display[1]);
        }

        GameObject result = GameObject.Instantiate(JDResources.Load<GameObject>(path));

        // Two display prefixes are scaled up, by 1.4 and 1.2; all others keep the prefab's scale.
        switch (display[0])
        {
            case "huwei":
                result.transform.localScale = Vector3.one * 1.4f;
                break;
            case "quzhu":
                result.transform.localScale = Vector3.one * 1.2f;
                break;
        }

        if (result == null)
        {
            throw new System.Exception(string.Format("Can't find the ship prefab, shipId={0}, path={1}", shipId, path));
        }
        return result;
    }
    /// <summary>
    /// Adds 1 to letter except when it is 6: 0 gives letter_1, 5 gives letter_6, and 6 also gives
    /// letter_6.
    /// </summary>
    public Sprite GetShipLetterSprite(int letter)
    {
        var path = string.Format("ShipLetterIcons/letter_{0}", letter + (letter == 6 ? 0 : 1));
        var result = JDResources.Load<Sprite>(path);
        if (result == null)
        {
            throw new System.Exception(string.Format("wrong ship letter, letter={0}, path={1}", letter, path));
        }
        return result;
    }

    /// <summary>
    /// Checks the id range only, not whether PlayerData holds the id.
    /// </summary>
    public bool IsPlayerShip(int shipId)
    {
        return GetShipDataType(shipId) == ShipDataType.Player;
    }

    /// <summary>
    /// Ranges: 1-99 Special, 101-9999 WildMonster, 10000-39999 NpcStarMonster, 40000-49999
    /// ElectionMonster, 50000-99999 WorldMonster, 100000-9999999 DungeonMonster, 10000000-99999999
    /// Player. Ids 0, 100, negatives and values above 99999999 throw.
    /// </summary>
    private ShipDataType GetShipDataType(int shipId)
    {
        if (shipId >= 1 && shipId <= 99)
        {
            return ShipDataType.Special;
        }
        if (shipId > 100 && shipId <= 9999)
        {
            return ShipDataType.WildMonster;
        }
        if (shipId >= 10000 && shipId <= 39999)
        {
            return ShipDataType.NpcStarMonster;
        }
        if (shipId >= 40000 && shipId <= 49999)
        {
            return ShipDataType.ElectionMonster;
        }
        if (shipId >= 50000 && shipId <= 99999)
        {
            return ShipDataType.WorldMonster;
        }
        if (shipId >= 100000 && shipId <= 9999999)
        {
            return ShipDataType.DungeonMonster;
        }
        if (shipId >= 10000000 && shipId <= 99999999)
        {
            return ShipDataType.Player;
        }
        throw new System.Exception("can't find the shipDataType of shipId: " + shipId);
    }

    /// <summary>
    /// Builds the base stats of a player ship at its starting stat level.
    /// </summary>
    public P_ShipInfo ToShipInfo(int shipid)
    {
        var shipdata = GetPlayerShipData(shipid);


        // stat_mod is '|'-separated and needs at least 7 ints, in the order cannon, laser,
        // missile, plane, shield, anti_aircraft, hp_max.
        var statlist = shipdata.stat_mod.Split('|');
        var statmodOriginal = new List<int>();
        foreach (var s in statlist)
        {
            statmodOriginal.Add(int.Parse(s));
        }

        var statlv = shipdata.begin_stat_lv;
        // A quality missing from ShipQuaData throws KeyNotFoundException.
        var shipQuaMod = ShipQuaData[shipdata.qua].ship_qua_mod;

        // Each stat is the stat_mod entry × begin_stat_lv × ship_qua_mod / 10000, for example 50 ×
        // 10 × 12000 / 10000 = 600.
        var res = new P_ShipInfo
        {
            type = shipdata.type,
            ship_id = shipid,
            hp_max = statmodOriginal[6] * statlv * shipQuaMod / 10000,
            cannon = statmodOriginal[0] * statlv * shipQuaMod / 10000,
            laser = statmodOriginal[1] * statlv * shipQuaMod / 10000,
            shield = statmodOriginal[4] * statlv * shipQuaMod / 10000,
            anti_aircraft = statmodOriginal[5] * statlv * shipQuaMod / 10000,
            plane = statmodOriginal[3] * statlv * shipQuaMod / 10000,
            missile = statmodOriginal[2] * statlv * shipQuaMod / 10000,
            atk_interval = GetPlayerShipData(shipid).atk_interval,
            qua = shipdata.qua,
        };

        return res;
    }

    public cfg_ship_trait GetShipTrait(int id)
    {
        cfg_ship_trait info;
        ShipTraitData.TryGetValue(id, out info);
        if (info == null)
        {
            throw new System.Collections.Generic.KeyNotFoundException("Can't find ship trait data, id =  " + id);
        }
        return info;
    }

    /// <summary>
    /// Serves both WildMonster and NpcStarMonster ids.
    /// </summary>
    cfg_monst GetWildMonsterData(int shipId)
    {
        cfg_monst info;
        WildMosterData.TryGetValue(shipId, out info);
        if (info == null)
        {
            throw new System.Collections.Generic.KeyNotFoundException("Can't find npc ship data, shipId =  " + shipId);
        }
        return info;
    }

    /// <summary>
    /// Returns itemid, the reverse of the mapping in ItemRefShip.
    /// </summary>
    public int GetPlayerShipBlueprint(int shipId)
    {
        cfg_battle_ship info;
        PlayerData.TryGetValue(shipId, out info);
        if (info == null)
        {
            throw new System.Collections.Generic.KeyNotFoundException("Can't find npc ship data, shipId =  " + shipId);
        }
        return info.itemid;
    }

    /// <summary>
    /// Takes the type from GetShipBaseData and maps it to its short code; types outside 1-5 throw.
    /// </summary>
    public string GetShipTypeName(int shipId)
    {
        var shipType = GetShipType(shipId);
        string shipTypeName;
        _shipTypeNames.TryGetValue(shipType, out shipTypeName);
        if (shipTypeName == null)
        {
            throw new System.Collections.Generic.KeyNotFoundException("Undefined ShipTypeName, shipType: " + shipType);
        }
        return shipTypeName;
    }

    public string GetShipTypeShortNameByType(int type)
    {
        string shipTypeName;
        _shipTypeNames.TryGetValue(type, out shipTypeName);
        if (shipTypeName == null)
        {
            throw new System.Collections.Generic.KeyNotFoundException("Undefined ShipTypeName, shipType: " + type);
        }
        return shipTypeName;
    }


    /// <summary>
    /// Id 99, which GetShipDataType also classes as Special.
    /// </summary>
    public bool IsCityWall(int shipId)
    {
        return shipId == 99;
    }

    /// <summary>
    /// step_item_num_set is '|'-separated and indexed by starlv. For "10|20|30", starlv 1 gives 20
    /// and starlv 3 gives 0, and an empty set gives 0.
    /// </summary>
    public int GetNextLvPickNum(int shipid, int starlv)
    {
        string pickNumSet = GetPlayerShipData(shipid).step_item_num_set;
        if (string.IsNullOrEmpty(pickNumSet))
        {
            return 0;
        }

        string[] pickNumList = pickNumSet.Split('|');

        if (starlv >= pickNumList.Length)
        {
            return 0;
        }

        return int.Parse(pickNumList[starlv]);
    }

    /// <summary>
    /// pos must appear in the unlock order, else AccessViolationException is thrown. Its index
    /// there is also its index in equip_slot_type, and that entry is cast to EquipType; for
    /// "1,2,6,1,8", pos 5 sits at index 2 and gives (EquipType)6.
    /// </summary>
    public EquipType GetEquipType(int shipid, int pos)
    {
        var unlockOrder = GetEquipPosUnlockOrder(shipid);
        if (!unlockOrder.Contains(pos))
        {
            throw new System.AccessViolationException("the slot is unabled to unlock");
        }

        var index = unlockOrder.IndexOf(pos);

        List<int> posUnlockList = new List<int>();

        var sloatDetail = GetPlayerShipData(shipid).equip_slot_type.Split(',');
        foreach (var i in sloatDetail)
        {
            posUnlockList.Add(int.Parse(i));
        }

        return (EquipType)(posUnlockList[index]);
    }

    /// <summary>
    /// slot is 1-based, so with the order [0,1,5,2,10] slot 3 gives pos 5; slot 0 or a slot past
    /// the end throws ArgumentOutOfRangeException.
    /// </summary>
    public int GetEquipPos(int shipId, int slot)
    {
        var unlockOrder = GetEquipPosUnlockOrder(shipId);
        return unlockOrder[slot - 1];
    }

    /// <summary>
    /// Inverse of GetEquipPos; a pos not in the order gives 0.
    /// </summary>
    public int GetEquipSlot(int shipId, int pos)
    {
        var unlockOrder = GetEquipPosUnlockOrder(shipId);
        return unlockOrder.IndexOf(pos) + 1;
    }

    /// <summary>
    /// Gives each entry of equip_slot_type a position. Types 1-4 take the lowest free position from
    /// 0, type 6 from 5, type 8 from 10, and any other type throws. For example, "1,2,6,1,8" gives
    /// [0,1,5,2,10]. The cached list itself is returned, so a caller that edits it changes later
    /// results.
    /// </summary>
    public List<int> GetEquipPosUnlockOrder(int shipid)
    {
        if (ShipEquipPosOrder.ContainsKey(shipid))
        {
            return ShipEquipPosOrder[shipid];
        }

        List<int> posUnlockList = new List<int>();

        var sloatDetail = GetPlayerShipData(shipid).equip_slot_type.Split(',');
        foreach (var i in sloatDetail)
        {
            posUnlockList.Add(int.Parse(i));
        }

        var equipPosList = new List<int>();

        // No band has an upper limit, so a sixth slot of types 1-4 moves into position 5 or
        // higher.
        for (int i = 0, end = posUnlockList.Count; i < end; i++)
        {
            var equipType = posUnlockList[i];
            var equipPos = 0;
            switch (equipType)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    while (equipPosList.Contains(equipPos))
                    {
                        equipPos++;
                    }
                    equipPosList.Add(equipPos);
                    break;
                case 6:
                    equipPos = 5;
                    while (equipPosList.Contains(equipPos))
                    {
                        equipPos++;
                    }
                    equipPosList.Add(equipPos);
                    break;
                case 8:
                    equipPos = 10;
                    while (equipPosList.Contains(equipPos))
                    {
                        equipPos++;
                    }
                    equipPosList.Add(equipPos);
                    break;
                default:
                    throw new System.AccessViolationException("cannot find this equip type:" + equipType);
            }
        }
        // Reached only on a cache miss, so this Add never meets a duplicate key.
        ShipEquipPosOrder.Add(shipid, equipPosList);
        return equipPosList;
    }
}
