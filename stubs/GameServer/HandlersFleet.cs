// The stand-in game server: ship yard and fleet requests (teams, soldiers, levels, reform, equipment, tech clones).
using System.Text.Json.Nodes;

namespace P16.GameServer;

public static partial class Handlers
{
    static partial void AddFleet()
    {
        Table["getShipEquipInfo"] = (p, a) => new JsonArray(p.Equips.Where(e => (int)e["uship_id"] == FleetRules.Int(a, 0)).Select(C).ToArray());
        Table["battleShipEnableAtk"] = FleetRules.EnableAtk;
        Table["battleShipToIdle"] = FleetRules.ToIdle;
        Table["addSoldierForShip"] = FleetRules.AddSoldier;
        Table["autoGiveSoldierForTeam"] = FleetRules.HealTeam;
        Table["getAutoGiveSoldier"] = (p, a) => p.AutoGiveSoldier;
        Table["openAutoGiveSoldier"] = (p, a) => { p.AutoGiveSoldier = FleetRules.Int(a, 0) == 1 ? 1 : 0; return null; };
        Table["upgradeShipLv"] = FleetRules.UpgradeLv;
        Table["upgradeShip"] = (p, a) => FleetRules.Reform(p, a, true);
        Table["getShipDetailAfterUpgrade"] = (p, a) => FleetRules.Reform(p, a, false);
        Table["upgradeEquip"] = FleetRules.UpgradeEquip;
        Table["putOnEquip"] = FleetRules.PutOn;
        Table["takeOffEquip"] = FleetRules.TakeOff;
        Table["openShipTechClone"] = FleetRules.TechClone;
        Table["getYardCopyShipInfo"] = (p, a) => new JsonObject
        {
            ["copy_info"] = new JsonObject { ["tech_count"] = 0, ["copy_htid"] = "" }, ["do_free"] = p.CopyDoFree, ["copy_ship"] = C(p.CopyShips),
        };
        Table["copyBattleShip"] = FleetRules.CopyFleet;
        Table["unlockShipByItem"] = FleetRules.Unlock;
        Table["shareShip"] = FleetRules.Share;
        Table["getDayCount"] = (p, a) =>
        {
            var o = Zeros("share_battle_log_count", "share_spy_count", "share_ship_count", "day_book",
                "state_build", "tili_buy", "mission_reset", "day_rebulid_castle_free");
            o["share_ship_count"] = p.ShareShipCount;
            o["day_rebulid_castle_free"] = World.FreeLords(p);
            return o;
        };
    }
}

/// <summary>
/// The rules of the ship jobs over the profile's JSON (P_ShipInfo, P_ShipEquip, P_ItemInBag), with
/// costs and levels from the config data.
/// </summary>
public static class FleetRules
{
    private sealed class ShipRow
    {
        public int ship_id { get; set; }
        public int type { get; set; }
        public int qua { get; set; }
        public int itemid { get; set; }
        public int itemno { get; set; }
        public double atk_interval { get; set; }
        public string stat_mod { get; set; }
        public string step_item_num_set { get; set; }
        public int begin_stat_lv { get; set; }
    }
    private sealed class StatRow
    {
        public int type { get; set; }
        public int model { get; set; }
        public int cannon { get; set; }
        public int laser { get; set; }
        public int missile { get; set; }
        public int plane { get; set; }
        public int shield { get; set; }
        public int anti_aircraft { get; set; }
        public int hp { get; set; }
        public string needitem { get; set; }
        public string id { get; set; }
        public int pro_id { get; set; }
        public int ship_qua_mod { get; set; }
        public int exp { get; set; }
        public int use_num { get; set; }
        public int price { get; set; }
        public int lv { get; set; }
    }

    private static readonly string[] Stats = { "cannon", "laser", "missile", "plane", "shield", "anti_aircraft", "hp_max" };

    public static int Int(JsonArray a, int i) => a.Count > i && int.TryParse(a[i]?.ToString(), out int v) ? v : 0;
    private static int I(JsonNode n, string k) => (int)n[k];

    private static ShipRow Row(int shipId) =>
        Config.Db.Query<ShipRow>("select * from cfg_battle_ship where ship_id = ?", shipId).FirstOrDefault();

    public static JsonObject FindShip(Profile p, int id) => p.Ships.FirstOrDefault(s => I(s, "ship_id") == id) as JsonObject;

    /// <summary>A new idle ship at level 1, star 1, its soldiers full.</summary>
    public static JsonObject NewShip(Profile p, int shipId)
    {
        var row = Row(shipId);
        var s = new JsonObject
        {
            ["ship_id"] = shipId, ["uid"] = p.Uid, ["ship_lv"] = 1, ["ship_exp"] = 0, ["status"] = 0, ["in_attack"] = 0,
            ["atk_interval"] = (int)row.atk_interval, ["team_id"] = 0, ["miss"] = 0, ["type"] = row.type, ["hp"] = 0,
            ["star_lv"] = 1, ["disable_update_star"] = 0, ["qua"] = row.qua, ["seq"] = 0, ["gold"] = 0, ["tech_clone"] = "",
        };
        Recalc(p, s);
        s["hp"] = s["hp_max"]?.DeepClone();
        return s;
    }

    /// <summary>
    /// The ship's stats: stat_mod (cannon|laser|missile|plane|shield|anti_aircraft|hp) × stat level ×
    /// cfg_ship_qua.ship_qua_mod / 10000, the stat level being begin_stat_lv + (ship_lv − 1) +
    /// 2 × (star_lv − 1), as cfg's ToShipInfo does at the start; then the fitted equipment (cfg_equip)
    /// and the active tech clones (cfg_ship_tech_clone) add theirs. Soldiers aboard stay within hp_max.
    /// A kept commander's ship (no profile) has no equipment.
    /// </summary>
    public static void Recalc(Profile p, JsonObject s)
    {
        int id = I(s, "ship_id");
        var row = Row(id);
        int quaMod = Config.Db.Query<StatRow>("select ship_qua_mod from cfg_ship_qua where qua_id = ?", I(s, "qua")).FirstOrDefault()?.ship_qua_mod ?? 10000;
        int statLv = row.begin_stat_lv + I(s, "ship_lv") - 1 + 2 * (I(s, "star_lv") - 1);
        var mod = row.stat_mod.Split('|').Select(int.Parse).ToArray();
        var v = new long[Stats.Length];
        for (int i = 0; i < Stats.Length; i++) v[i] = (long)mod[i] * statLv * quaMod / 10000;
        var adds = new List<StatRow>();
        foreach (var e in p?.Equips.Where(e => I(e, "uship_id") == id) ?? [])
            adds.AddRange(Config.Db.Query<StatRow>("select * from cfg_equip where type = ? and model = ?", I(e, "e_id"), I(e, "model")).Take(1));
        foreach (var t in ((string)s["tech_clone"] ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            var tp = t.Split('|');
            adds.AddRange(Config.Db.Query<StatRow>("select * from cfg_ship_tech_clone where ship_id = ? and type = ? and pro_id = ?",
                id, int.Parse(tp[0]), int.Parse(tp[1])).Take(1));
        }
        foreach (var r in adds)
        {
            v[0] += r.cannon; v[1] += r.laser; v[2] += r.missile; v[3] += r.plane;
            v[4] += r.shield; v[5] += r.anti_aircraft; v[6] += r.hp;
        }
        for (int i = 0; i < Stats.Length; i++) s[Stats[i]] = (int)v[i];
        if (I(s, "hp") > v[6]) s["hp"] = (int)v[6];
    }

    /// <summary>
    /// The commander's power (upower): the ships' battle points summed, each counted against cfg_fight as
    /// P_ShipInfo.CaculateBattlePoint does (the first weapon, shield, anti-aircraft, hp_max); a change is pushed (2036).
    /// </summary>
    public static void Power(Profile p)
    {
        int power = p.Ships.Sum(s =>
        {
            var f = Config.Db.Query<StatRow>("select cannon, laser, missile, plane, shield, anti_aircraft, hp from cfg_fight where ship_type = ?", I(s, "type")).First();
            int Pt(string k, int of) => I(s, k) > 0 && of > 0 ? I(s, k) * 100 / of : 0;
            return new[] { Pt("cannon", f.cannon), Pt("laser", f.laser), Pt("missile", f.missile), Pt("plane", f.plane) }.FirstOrDefault(x => x > 0)
                + Pt("shield", f.shield) + Pt("anti_aircraft", f.anti_aircraft) + Pt("hp_max", f.hp);
        });
        if (power != I(p.Player, "upower")) { p.Player["upower"] = power; p.Push(2036, power.ToString()); }
    }

    // --- items and gold (P_ItemInBag in Profile.Items, Player.ugold)

    public static int ItemCount(Profile p, int id) => p.Items.Where(i => I(i, "itemid") == id).Sum(i => I(i, "count"));

    public static void AddItem(Profile p, int id, int delta)
    {
        var it = p.Items.FirstOrDefault(i => I(i, "itemid") == id);
        if (it == null) p.Items.Add(new JsonObject { ["itemid"] = id, ["count"] = delta, ["show_seq"] = 0 });
        else if (I(it, "count") + delta > 0) it["count"] = I(it, "count") + delta;
        else p.Items.Remove(it);
    }

    /// <summary>"id|count,id|count": true and spent when the bag holds them all.</summary>
    private static bool Spend(Profile p, string items)
    {
        var list = (items ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split('|'))
            .Select(x => (id: int.Parse(x[0]), n: int.Parse(x[1]))).ToList();
        if (list.Any(x => ItemCount(p, x.id) < x.n)) return false;
        foreach (var x in list) AddItem(p, x.id, -x.n);
        return true;
    }

    private static bool SpendGold(Profile p, int gold)
    {
        if (I(p.Player, "ugold") < gold) return false;
        p.Player["ugold"] = I(p.Player, "ugold") - gold;
        return true;
    }

    // --- teams

    /// <summary>
    /// battleShipEnableAtk [shipId, replaceShipId, teamId] -> P_FleetChange. With no ship to replace
    /// the ship joins the team at its end and its old team closes the gap; otherwise the two ships
    /// swap places, as ShipYardInfo.Switch2PosOfShips does on the client.
    /// </summary>
    public static Reply EnableAtk(Profile p, JsonArray a)
    {
        int shipId = Int(a, 0), replaceId = Int(a, 1), teamId = Int(a, 2);
        var ship = FindShip(p, shipId);
        if (ship == null || teamId is < 1 or > 3) return Reply.Fail("no such ship");
        // the teams unlocked as ShipYardInfo.MaxAtkShipSlots counts them: 1, 2 with tech 9001, 3 with 9002
        if (teamId > (Researched(p, 9002) ? 3 : Researched(p, 9001) ? 2 : 1)) return Reply.Fail("该舰队尚未解锁");
        if (replaceId == 0)
        {
            LeaveTeam(p, ship);
            ship["seq"] = p.Ships.Count(s => I(s, "status") == 1 && I(s, "team_id") == teamId) + 1;
            ship["team_id"] = teamId;
            ship["status"] = 1;
        }
        else
        {
            var replaced = FindShip(p, replaceId);
            if (replaced == null) return Reply.Fail("no such ship");
            (int seq, int status) = (I(replaced, "seq"), I(replaced, "status"));
            replaced["seq"] = I(ship, "seq"); replaced["status"] = I(ship, "status"); replaced["team_id"] = I(ship, "team_id");
            ship["seq"] = seq; ship["status"] = status; ship["team_id"] = teamId;
        }
        return new JsonObject { ["new_id"] = shipId, ["replace_id"] = replaceId, ["new_info"] = Handlers.C(ship) };
    }

    /// <summary>battleShipToIdle [shipId] -> P_FleetChange: the ship leaves its team.</summary>
    public static Reply ToIdle(Profile p, JsonArray a)
    {
        var s = FindShip(p, Int(a, 0));
        if (s == null) return Reply.Fail("no such ship");
        LeaveTeam(p, s);
        s["status"] = 0; s["team_id"] = 0; s["seq"] = 0;
        return new JsonObject { ["new_id"] = 0, ["replace_id"] = I(s, "ship_id"), ["new_info"] = Handlers.C(s) };
    }

    private static bool Researched(Profile p, int tid) => p.Techs.Any(t => I(t, "tid") == tid && I(t, "finished") == 1);

    /// <summary>The ships behind this one in its team move one place forward.</summary>
    private static void LeaveTeam(Profile p, JsonObject ship)
    {
        int team = I(ship, "team_id"), seq = I(ship, "seq");
        if (team == 0 || I(ship, "status") != 1) return;
        foreach (var s in p.Ships.Where(s => s != ship && I(s, "status") == 1 && I(s, "team_id") == team && I(s, "seq") > seq))
            s["seq"] = I(s, "seq") - 1;
    }

    // --- soldiers (P_AllSoldiers.all_soldiers in Profile.Soldiers)

    /// <summary>Moves up to hp_max − hp soldiers from the robot factories' store aboard; false when none are stored.</summary>
    private static bool Fill(Profile p, JsonObject ship)
    {
        int need = I(ship, "hp_max") - I(ship, "hp");
        if (p.Soldiers.Sum(x => I(x, "soldier_count")) <= 0) return false;
        foreach (var f in p.Soldiers)
        {
            int take = Math.Min(need, I(f, "soldier_count"));
            f["soldier_count"] = I(f, "soldier_count") - take;
            ship["hp"] = I(ship, "hp") + take;
            need -= take;
        }
        return true;
    }

    /// <summary>addSoldierForShip [shipId] -> [1, {soldier: soldiers aboard}] or [0, message].</summary>
    public static Reply AddSoldier(Profile p, JsonArray a)
    {
        var s = FindShip(p, Int(a, 0));
        if (s == null) return Reply.Fail("no such ship");
        if (!Fill(p, s)) return Reply.Fail("士兵不足");
        return new JsonObject { ["soldier"] = I(s, "hp") };
    }

    /// <summary>autoGiveSoldierForTeam [teamId] -> List&lt;P_AutoShipHeal&gt;: each ship of the team at home is refilled.</summary>
    public static Reply HealTeam(Profile p, JsonArray a)
    {
        int team = Int(a, 0);
        var list = new JsonArray();
        foreach (JsonObject s in p.Ships.Where(s => I(s, "status") == 1 && I(s, "team_id") == team && I(s, "in_attack") == 0).ToList())
        {
            Fill(p, s);
            list.Add(new JsonObject { ["in_attack"] = 0, ["soldier"] = I(s, "hp"), ["ship_id"] = I(s, "ship_id"), ["status"] = 1 });
        }
        return list;
    }

    // --- levels and reform

    /// <summary>
    /// upgradeShipLv [shipId, itemId, costType] -> P_ShipUpgrade: the exp book's use_num (cfg_item) as
    /// ship exp; costType 1 spends the book, any other its price (cfg_item_price) in gold. The level
    /// follows cfg_lv_ship (total exp per level), not above the commander's level.
    /// </summary>
    public static Reply UpgradeLv(Profile p, JsonArray a)
    {
        var s = FindShip(p, Int(a, 0));
        int item = Int(a, 1), gold = 0;
        if (s == null) return Reply.Fail("no such ship");
        var book = Config.Db.Query<StatRow>("select use_num from cfg_item where itemid = ?", item).FirstOrDefault();
        if (book == null) return Reply.Fail("no such item");
        if (Int(a, 2) == 1)
        {
            if (ItemCount(p, item) < 1) return Reply.Fail("道具不足");
            AddItem(p, item, -1);
        }
        else
        {
            gold = Config.Db.Query<StatRow>("select price from cfg_item_price where itemid = ?", item).FirstOrDefault()?.price ?? 0;
            if (!SpendGold(p, gold)) return Reply.Fail("氪晶不足");
        }
        s["ship_exp"] = I(s, "ship_exp") + book.use_num;
        int lv = Config.Db.Query<StatRow>("select max(lv) as lv from cfg_lv_ship where type = ? and exp <= ?", I(s, "type"), I(s, "ship_exp")).First().lv;
        s["ship_lv"] = Math.Max(I(s, "ship_lv"), Math.Min(lv, I(p.Player, "ulevel")));
        Recalc(p, s);
        return new JsonObject { ["ship_info"] = Handlers.C(s), ["gold"] = gold };
    }

    /// <summary>
    /// upgradeShip [shipId] (spend) / getShipDetailAfterUpgrade [shipId] (preview) -> P_ShipInfo: one
    /// star up, past the top star (4) one quality up at star 1, costing step_item_num_set[star_lv]
    /// of the ship's parts (cfg_battle_ship.itemid).
    /// </summary>
    public static Reply Reform(Profile p, JsonArray a, bool spend)
    {
        var s = FindShip(p, Int(a, 0));
        if (s == null) return Reply.Fail("no such ship");
        var row = Row(I(s, "ship_id"));
        int star = I(s, "star_lv"), qua = I(s, "qua");
        int maxQua = Config.Db.Query<StatRow>("select count(*) as lv from cfg_ship_qua").First().lv;
        if (star >= 4 && qua >= maxQua) return Reply.Fail("已达最高星级");
        var steps = (row.step_item_num_set ?? "").Split('|', StringSplitOptions.RemoveEmptyEntries);
        int need = star < steps.Length ? int.Parse(steps[star]) : 0;
        var t = spend ? s : (JsonObject)s.DeepClone();
        if (spend && !Spend(p, row.itemid + "|" + need)) return Reply.Fail("零件不足");
        if (star < 4) t["star_lv"] = star + 1;
        else { t["qua"] = qua + 1; t["star_lv"] = 1; }
        Recalc(p, t);
        return Handlers.C(t);
    }

    // --- equipment (P_ShipEquip in Profile.Equips)

    private static JsonObject FindEquip(Profile p, int ueId) => p.Equips.FirstOrDefault(e => I(e, "ue_id") == ueId) as JsonObject;

    /// <summary>upgradeEquip [ue_id] of a fitted item -> P_ShipEquipUpgrade: the next model (cfg_equip) for its needitem.</summary>
    public static Reply UpgradeEquip(Profile p, JsonArray a)
    {
        var e = FindEquip(p, Int(a, 0));
        if (e == null) return Reply.Fail("no such equipment");
        var next = Config.Db.Query<StatRow>("select * from cfg_equip where type = ? and model = ?", I(e, "e_id"), I(e, "model") + 1).FirstOrDefault();
        var s = FindShip(p, I(e, "uship_id"));
        if (s == null) return Reply.Fail("no such ship");
        if (next == null) return Reply.Fail("已达最高等级");
        if (!Spend(p, next.needitem)) return Reply.Fail("材料不足");
        e["model"] = next.model;
        Recalc(p, s);
        return new JsonObject { ["ship_detail"] = Handlers.C(s), ["need_items"] = next.needitem ?? "" };
    }

    /// <summary>putOnEquip [slot, shipId, ue_id, replaced ue_id or 0] -> P_ShipInfo.</summary>
    public static Reply PutOn(Profile p, JsonArray a)
    {
        var s = FindShip(p, Int(a, 1));
        var e = FindEquip(p, Int(a, 2));
        if (s == null || e == null) return Reply.Fail("no such equipment");
        var r = FindEquip(p, Int(a, 3));
        if (r != null) { r["uship_id"] = 0; r["uship_slot"] = 0; }
        var old = FindShip(p, I(e, "uship_id"));
        e["uship_id"] = I(s, "ship_id");
        e["uship_slot"] = Int(a, 0);
        if (old != null && old != s) Recalc(p, old);
        Recalc(p, s);
        return Handlers.C(s);
    }

    /// <summary>takeOffEquip [ue_id] -> P_ShipInfo of the ship it leaves.</summary>
    public static Reply TakeOff(Profile p, JsonArray a)
    {
        var e = FindEquip(p, Int(a, 0));
        var s = e == null ? null : FindShip(p, I(e, "uship_id"));
        if (s == null) return Reply.Fail("no such equipment");
        e["uship_id"] = 0; e["uship_slot"] = 0;
        Recalc(p, s);
        return Handlers.C(s);
    }

    /// <summary>
    /// openShipTechClone [shipId, cloneId] -> [1]: the node "type|pro_id" replaces the previous level of
    /// its type in tech_clone or is appended, as ShipYardInfo.ActiveTechClone does.
    /// </summary>
    public static Reply TechClone(Profile p, JsonArray a)
    {
        var s = FindShip(p, Int(a, 0));
        var t = Config.Db.Query<StatRow>("select type, pro_id from cfg_ship_tech_clone where id = ?", a.Count > 1 ? a[1]?.ToString() : "").FirstOrDefault();
        if (s == null || t == null) return Reply.Fail("no such tech clone");
        var nodes = ((string)s["tech_clone"] ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).ToList();
        nodes.RemoveAll(n => n == t.type + "|" + (t.pro_id - 1));
        nodes.Add(t.type + "|" + t.pro_id);
        s["tech_clone"] = string.Join(",", nodes);
        Recalc(p, s);
        return null;
    }

    // --- defence copy, blueprints, shares

    /// <summary>copyBattleShip [] -> List&lt;P_CopyShip&gt;: the fleets' ships at full soldiers; the first copy is free, then 20 gold.</summary>
    public static Reply CopyFleet(Profile p, JsonArray a)
    {
        if (p.CopyDoFree != 0 && !SpendGold(p, 20)) return Reply.Fail("氪晶不足");
        p.CopyDoFree = 1;
        p.CopyShips.Clear();
        foreach (var s in p.Ships.Where(s => I(s, "status") == 1)) p.CopyShips.Add(Copy(s, I(s, "hp_max")));
        return Handlers.C(p.CopyShips);
    }

    /// <summary>P_CopyShip of a ship (P_ShipInfo) with hp soldiers aboard.</summary>
    public static JsonObject Copy(JsonNode s, int hp) => new()
    {
        ["hp_max"] = I(s, "hp_max"), ["htid"] = I(s, "ship_id"), ["hp"] = hp, ["ship_lv"] = I(s, "ship_lv"),
        ["fight"] = Stats.Sum(k => I(s, k)), ["ship_id"] = I(s, "ship_id"), ["star_lv"] = I(s, "star_lv"), ["letter"] = 0, ["qua"] = I(s, "qua"),
    };

    /// <summary>A kept commander's fleet (P_CopyShip): the first n ships of cfg_battle_ship at level lv, star 1, soldiers full.</summary>
    public static JsonArray KeptFleet(int n, int lv) => new(Config.Db.Query<ShipRow>("select * from cfg_battle_ship order by ship_id limit ?", n).Select(r =>
    {
        var s = new JsonObject { ["ship_id"] = r.ship_id, ["ship_lv"] = lv, ["star_lv"] = 1, ["qua"] = r.qua, ["hp"] = 0 };
        Recalc(null, s);
        return (JsonNode)Copy(s, I(s, "hp_max"));
    }).ToArray());

    /// <summary>unlockShipByItem [partsItemId] -> [1]: itemno parts (cfg_battle_ship) make the ship, idle.</summary>
    public static Reply Unlock(Profile p, JsonArray a)
    {
        int item = Int(a, 0);
        var id = Config.Db.Query<StatRow>("select ship_id as lv from cfg_battle_ship where itemid = ?", item).FirstOrDefault()?.lv ?? 0;
        if (id == 0) return Reply.Fail("no such ship");
        if (FindShip(p, id) != null) return Reply.Fail("已拥有该战舰");
        if (!Spend(p, item + "|" + Row(id).itemno)) return Reply.Fail("零件不足");
        p.Ships.Add(NewShip(p, id));
        return null;
    }

    /// <summary>
    /// shareShip [shipId, text] -> P_MsgShareCount {count, gold}: three free a day, then 5 gold; the
    /// ship card (mtype 26, data = the P_ShipInfo JSON) goes to the faction chat.
    /// </summary>
    public static Reply Share(Profile p, JsonArray a)
    {
        var s = FindShip(p, Int(a, 0));
        if (s == null) return Reply.Fail("no such ship");
        int gold = p.ShareShipCount >= 3 ? 5 : 0;
        if (!SpendGold(p, gold)) return Reply.Fail("氪晶不足");
        p.ShareShipCount++;
        Chat.Post(p.Session?.Server, Chat.Message(p.Uid, p.Player, a.Count > 1 ? a[1]?.ToString() : "", 26, 1,
            int.Parse(p.Player["ustate"].ToString()), 1, 0, s.ToJsonString(Json.Options)));
        return new JsonObject { ["count"] = p.ShareShipCount, ["gold"] = gold };
    }
}
