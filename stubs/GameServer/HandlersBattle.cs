// The stand-in game server: battle requests (stages and their stars, sweeps, boss reward ships, the world boss, battle logs).
using System.Text.Json.Nodes;

namespace P16.GameServer;

public static partial class Handlers
{
    private sealed class BattleStage
    {
        public int mid { get; set; }
        public string mname { get; set; }
        public string monst { get; set; }
        public string m_get_first { get; set; }
        public string m_get_second { get; set; }
        public string ship_reward { get; set; }
    }
    private sealed class BattleMonst
    {
        public int ship_id { get; set; }
        public int type { get; set; }
        public string display { get; set; }
        public int star_lv { get; set; }
        public int qua { get; set; }
        public int cannon { get; set; }
        public int laser { get; set; }
        public int missile { get; set; }
        public int plane { get; set; }
        public int armor { get; set; }
        public int shield { get; set; }
        public int anti_aircraft { get; set; }
        public int hp_max { get; set; }
        public int atk_interval { get; set; }
        public int ship_lv { get; set; }
    }
    private sealed class BattleShipCfg { public string display { get; set; } public int itemid { get; set; } public int turn_to_item_num { get; set; } }
    private sealed class BattleLv { public int lv { get; set; } }

    /// <summary>Stamina one stage attack or one sweep run takes (_D_StageDetail: ItemTili(10)).</summary>
    private const int StageTili = 10;
    /// <summary>The world boss fleet: this many of the first cfg_monst ship.</summary>
    private const int BossShips = 3;

    static partial void AddBattle()
    {
        Table["getUserRebelInfo"] = (p, a) => new JsonObject { ["cur_rebel"] = p.CurRebel, ["next_rebel"] = NextRebel(p) };
        // ["1,2,...,n"] -> the P_Rebel_state of each mid asked, in order
        Table["getUserRebelStarInfo"] = (p, a) => new JsonArray((a.Count > 0 ? a[0].ToString() : "")
            .Split(',', StringSplitOptions.RemoveEmptyEntries).Select(m => C(p.RebelState(int.Parse(m)))).ToArray());
        Table["atkDungeon"] = AtkDungeon;
        Table["sweepDungeon"] = SweepDungeon;
        Table["getRebelShip"] = GetRebelShip;
        Table["getBattleLog"] = (p, a) => Profile.Report(FleetRules.Int(a, 0)) is string r ? Reply.Of(1, r) : Reply.Fail("battle report not found");
        Table["getWorldBossInfo"] = (p, a) => BossInfo(p);
        Table["atkWorldBoss"] = AtkWorldBoss;
    }

    private static BattleStage StageRow(int mid) => Config.Db.Query<BattleStage>("select * from cfg_rebel_dungeon where mid = ?", mid).FirstOrDefault();

    /// <summary>The stage after the highest won, at most the last stage.</summary>
    private static int NextRebel(Profile p) =>
        Math.Min(p.CurRebel + 1, Config.Db.ExecuteScalar<int>("select max(mid) from cfg_rebel_dungeon"));

    private static int Tili(Profile p) => (int)p.Player["u_tili"];

    /// <summary>
    /// atkDungeon [mid] -> [1, {win, battle_report: P_Battle, prize, tili_cost}]: the attack fleets fight
    /// the stage's monsters ("ship_id|count,..." of cfg_dungeon_monst); a win gives m_get_first the first
    /// time, m_get_second after, and keeps the best stars.
    /// </summary>
    private static Reply AtkDungeon(Profile p, JsonArray a)
    {
        int mid = FleetRules.Int(a, 0);
        var d = StageRow(mid);
        if (d == null || mid > NextRebel(p)) return Reply.Fail("stage locked");
        if (Tili(p) < StageTili) return Reply.Fail("not enough stamina");
        var st = p.RebelState(mid);
        var battle = Fight(p, Monsters("cfg_dungeon_monst", d.monst), 100, b => (int)b["win"] == 1 ? ((int)st["win_count"] == 0 ? d.m_get_first : d.m_get_second) : "");
        if (battle == null) return Reply.Fail("no ships in the attack fleets");
        battle["mid"] = mid;
        int win = (int)battle["win"];
        if (win == 1)
        {
            st["win_count"] = (int)st["win_count"] + 1;
            st["star"] = Math.Max((int)st["star"], (int)battle["star"]);
        }
        p.Player["u_tili"] = Tili(p) - StageTili;
        string prize = (string)battle["rob_info"][0]["item"];
        return Reply.Of(1, new JsonObject { ["win"] = win, ["battle_report"] = battle, ["prize"] = prize, ["tili_cost"] = StageTili });
    }

    /// <summary>sweepDungeon [mid, count] -> P_sweepDungeon: a three-star stage (or with a month card) gives
    /// m_get_second count times for count × 10 stamina, without a fight.</summary>
    private static Reply SweepDungeon(Profile p, JsonArray a)
    {
        int mid = FleetRules.Int(a, 0), count = Math.Max(1, FleetRules.Int(a, 1));
        var d = StageRow(mid);
        var st = p.RebelState(mid);
        if (d == null || (int)st["win_count"] == 0 || ((int)st["star"] < 3 && Billing.MonthCardEnd(p) <= Json.Now))
            return Reply.Fail("three stars needed to sweep");
        if (Tili(p) < count * StageTili) return Reply.Fail("not enough stamina");
        p.Player["u_tili"] = Tili(p) - count * StageTili;
        st["win_count"] = (int)st["win_count"] + count;
        string prize = string.Join(",", ShopParse(d.m_get_second).Select(x => $"{x.id}|{x.count * count}"));
        foreach (var (id, n) in ShopParse(prize)) ShopAdd(p, id, n);
        var ships = new JsonArray();
        foreach (var (s, i) in AtkShips(p).Select((s, i) => (s, i))) ships.Add(Fighter(p, s, i));
        return new JsonObject { ["tili_cost"] = count * StageTili, ["prize"] = prize, ["ship_info"] = ships };
    }

    /// <summary>
    /// getRebelShip [mid] -> P_GetRebelShip: a won boss stage's ship_reward ("ship_id|_|_|gold,..."):
    /// the first search is free and finds one at random, the next costs the gold of the one left. A
    /// ship already owned comes as its shards (cfg_battle_ship itemid × turn_to_item_num).
    /// </summary>
    private static Reply GetRebelShip(Profile p, JsonArray a)
    {
        int mid = FleetRules.Int(a, 0);
        var d = StageRow(mid);
        var st = p.RebelState(mid);
        if (d == null || string.IsNullOrEmpty(d.ship_reward)) return Reply.Fail("no ship to search for");
        if ((int)st["win_count"] == 0) return Reply.Fail("stage not cleared");
        var rw = d.ship_reward.Split(',').Select(x => x.Split('|')).ToArray();
        string[] keys = { "get_first_ship", "get_second_ship" };
        var left = Enumerable.Range(0, Math.Min(keys.Length, rw.Length)).Where(i => (int)st[keys[i]] == 0).ToList();
        if (left.Count == 0) return Reply.Fail("all ships found");
        bool free = left.Count == rw.Length;
        int pick = left[Random.Shared.Next(left.Count)];
        int cost = free ? 0 : int.Parse(rw[pick][3]);
        if (ShopHas(p, 10) < cost) return Reply.Fail("not enough gold");
        ShopAdd(p, 10, -cost);
        st[keys[pick]] = 1;
        int shipId = int.Parse(rw[pick][0]);
        var items = new JsonArray();
        var ships = new JsonArray();
        if (FleetRules.FindShip(p, shipId) == null)
        {
            var ship = FleetRules.NewShip(p, shipId);
            p.Ships.Add(ship);
            ships.Add(C(ship));
            items.Add(new JsonObject { ["itemid"] = shipId, ["count"] = 1 });
        }
        else
        {
            var c = Config.Db.Query<BattleShipCfg>("select * from cfg_battle_ship where ship_id = ?", shipId).First();
            ShopAdd(p, c.itemid, c.turn_to_item_num);
            items.Add(new JsonObject { ["itemid"] = c.itemid, ["count"] = c.turn_to_item_num });
        }
        return new JsonObject
        {
            ["get_items"] = items, ["get_ships"] = ships, ["get_first_ship"] = C(st["get_first_ship"]),
            ["get_second_ship"] = C(st["get_second_ship"]), ["cost_gold"] = cost,
        };
    }

    /// <summary>"ship_id|count,..." of a monster table (cfg_dungeon_monst, cfg_monst), each at full troops.</summary>
    private static List<(BattleMonst, int)> Monsters(string table, string monst) => monst.Split(',', StringSplitOptions.RemoveEmptyEntries)
        .Select(x => x.Split('|')).SelectMany(m => Enumerable.Repeat((Config.Db.Query<BattleMonst>(
            (table == "cfg_monst" ? "select * from cfg_monst" : "select * from cfg_dungeon_monst") + " where ship_id = ?", int.Parse(m[0])).First(), 0), int.Parse(m[1]))).ToList();

    /// <summary>
    /// For a fight on the world map (a pirate of cfg_monst "ship_id|count,..."): the attack fleets fight
    /// it and earn prize on a win; answers the P_Battle, kept for getBattleLog under the id answered
    /// (a report mail's report_id). Null without ships to fight, unless bare (the pirate's ships alone, lost).
    /// </summary>
    public static (JsonObject battle, int reportId) FightPirate(Profile p, string monst, string prize, bool bare = false)
    {
        var battle = Fight(p, Monsters("cfg_monst", monst), 0, b => (int)b["win"] == 1 ? prize : "", bare);
        return battle == null ? (null, 0) : (battle, Profile.KeepReport(battle));
    }

    /// <summary>
    /// For an attack on a commander's base: the attack fleets fight the fleet its scout report shows (P_CopyShip lines, each
    /// with the soldiers it counts, its stats as the yard reckons them) and earn prize on a win, as FightPirate.
    /// </summary>
    public static (JsonObject battle, int reportId) FightBase(Profile p, JsonArray fleet, string prize)
    {
        var def = fleet.Where(l => (int)l["count"] > 0).Select(l =>
        {
            var m = Config.Db.Query<BattleMonst>("select * from cfg_battle_ship where ship_id = ?", (int)l["ship_id"]).First();
            var s = new JsonObject { ["ship_id"] = m.ship_id, ["type"] = m.type, ["display"] = m.display, ["atk_interval"] = m.atk_interval,
                ["ship_lv"] = C(l["ship_lv"]), ["star_lv"] = C(l["star_lv"]), ["qua"] = C(l["qua"]), ["hp"] = 0 };
            FleetRules.Recalc(null, s);
            return (System.Text.Json.JsonSerializer.Deserialize<BattleMonst>(s), (int)l["count"]);
        }).ToList();
        var battle = Fight(p, def, 0, b => (int)b["win"] == 1 ? prize : "");
        return battle == null ? (null, 0) : (battle, Profile.KeepReport(battle));
    }

    /// <summary>
    /// The report of a group battle at its start (P_Battle, kept for getBattleLog under the id answered): the ships that
    /// joined on each side (the attackers' ship_uuid from 10001, the defenders' from 20001) and the garrison's soldiers
    /// shared over its ships (cfg_monst 3001), as they stood, in one round without volleys: the outcome given, no troops lost.
    /// </summary>
    public static (JsonObject battle, int reportId) GroupReport(List<(Profile p, JsonObject ship, bool atk)> ships, int garrison, int garrisonShips, int win)
    {
        var all = new List<JsonObject>();
        int na = 0, nd = 0;
        foreach (var (p, s, atk) in ships)
        {
            var f = Fighter(p, s, atk ? na++ : nd++);
            if (!atk) f["ship_uuid"] = (int)f["ship_uuid"] + 10000;
            all.Add(f);
        }
        foreach (var (m, _) in Monsters("cfg_monst", $"3001|{garrisonShips}"))
        {
            var f = Foe(m, garrison / garrisonShips, nd++);
            f["hp_max"] = garrison / garrisonShips;
            all.Add(f);
        }
        var battle = new JsonObject
        {
            ["fight_type"] = "", ["battle_type"] = "", ["btype"] = 0, ["mid"] = 0, ["star"] = 0, ["night"] = 0, ["is_drop_acc_free"] = 0, ["win"] = win,
            ["ship_info"] = new JsonArray(all.ToArray<JsonNode>()),
            ["group_round_infos"] = new JsonArray(new JsonObject
            {
                ["group_win"] = win, ["ships"] = new JsonArray(all.Select(f => (JsonNode)(int)f["ship_uuid"]).ToArray()), ["round_detail"] = new JsonArray(),
            }),
            ["relate_uinfo"] = new JsonObject(ships.Select(x => x.p).Distinct().Select(p => KeyValuePair.Create(p.Uid.ToString(), (JsonNode)new JsonObject
            {
                ["uid"] = p.Uid, ["uname"] = C(p.Player["uname"]), ["has_ship"] = 1, ["fight_side"] = ships.First(x => x.p == p).atk ? 0 : 1, ["uphoto"] = C(p.Player["uphoto"]),
            }))),
            ["rob_info"] = new JsonArray(),
        };
        return (battle, Profile.KeepReport(battle));
    }

    private static BattleMonst BossRow() => Config.Db.Query<BattleMonst>("select * from cfg_monst order by ship_id limit 1").First();

    /// <summary>P_WorldBossInfo: status 1 while troops are left, 2 when beaten.</summary>
    private static JsonObject BossInfo(Profile p)
    {
        int max = BossRow().hp_max * BossShips;
        if (p.BossHp < 0) p.BossHp = max;
        return new JsonObject
        {
            ["boss"] = 0, ["status"] = p.BossHp > 0 ? 1 : 2, ["hp"] = p.BossHp, ["hp_max"] = max, ["atk_boss_count"] = p.BossAtkCount,
        };
    }

    /// <summary>atkWorldBoss [] -> P_Battle: one attack on the boss fleet, its troops left shared over its
    /// ships in order; the troops killed stay killed.</summary>
    private static Reply AtkWorldBoss(Profile p, JsonArray a)
    {
        if ((int)BossInfo(p)["status"] != 1) return Reply.Fail("the boss is beaten");
        if (p.BossAtkCount > 0) return Reply.Fail("already attacked");
        var row = BossRow();
        var def = new List<(BattleMonst, int)>();
        for (int i = 0, left = p.BossHp; i < BossShips; i++, left -= row.hp_max)
            if (left > 0) def.Add((row, Math.Min(left, row.hp_max)));
        var battle = Fight(p, def, 0, b => "");
        if (battle == null) return Reply.Fail("no ships in the attack fleets");
        p.BossHp = battle["ship_info"].AsArray().Where(s => (int)s["uid"] == 0).Sum(s => (int)s["hp"]);
        p.BossAtkCount++;
        return battle;
    }

    /// <summary>The ships in attack fleets with soldiers aboard, by team and seat, six at most.</summary>
    private static List<JsonObject> AtkShips(Profile p) => p.Ships.OfType<JsonObject>()
        .Where(s => (int)s["status"] == 1 && (int)s["team_id"] > 0 && (int)s["hp"] > 0)
        .OrderBy(s => (int)s["team_id"]).ThenBy(s => (int)s["seq"]).Take(6).ToList();

    /// <summary>P_ShipFightingInfo of a profile ship in seat i (uuid 10001 + i, rows of three).</summary>
    private static JsonObject Fighter(Profile p, JsonObject s, int i) => new()
    {
        ["uid"] = p.Uid, ["ship_id"] = C(s["ship_id"]), ["ship_uuid"] = 10001 + i, ["team_id"] = C(s["team_id"]),
        ["ship_battle_type"] = 0, ["kill_hp"] = 0, ["hp"] = C(s["hp"]), ["hp_before"] = C(s["hp"]), ["hp_max"] = C(s["hp_max"]),
        ["ship_lv"] = C(s["ship_lv"]), ["ship_exp"] = C(s["ship_exp"]), ["battle_add_exp"] = 0, ["battle_add_face"] = 0,
        ["qua"] = C(s["qua"]), ["star_lv"] = C(s["star_lv"]), ["row"] = i / 3 + 1, ["col"] = i % 3 + 1, ["type"] = C(s["type"]),
        ["display"] = Config.Db.Query<BattleShipCfg>("select display from cfg_battle_ship where ship_id = ?", (int)s["ship_id"]).FirstOrDefault()?.display ?? "",
        ["atk_power"] = (int)s["cannon"] + (int)s["laser"] + (int)s["missile"] + (int)s["plane"], ["armor"] = 0,
        ["shield"] = C(s["shield"]), ["anti_aircraft"] = C(s["anti_aircraft"]), ["second_hurt"] = 0, ["atk_interval"] = C(s["atk_interval"]),
    };

    /// <summary>P_ShipFightingInfo of a monster with these troops in defending seat i (uuid 20001 + i, rows of three).</summary>
    private static JsonObject Foe(BattleMonst m, int hp, int i) => new()
    {
        ["uid"] = 0, ["ship_id"] = m.ship_id, ["ship_uuid"] = 20001 + i, ["team_id"] = 0, ["ship_battle_type"] = 0, ["kill_hp"] = 0,
        ["hp"] = hp, ["hp_before"] = hp, ["hp_max"] = m.hp_max, ["ship_lv"] = Math.Max(1, m.ship_lv),
        ["ship_exp"] = 0, ["battle_add_exp"] = 0, ["battle_add_face"] = 0, ["qua"] = m.qua, ["star_lv"] = m.star_lv,
        ["row"] = i / 3 + 1, ["col"] = i % 3 + 1, ["type"] = m.type, ["display"] = m.display,
        ["atk_power"] = m.cannon + m.laser + m.missile + m.plane, ["armor"] = m.armor, ["shield"] = m.shield,
        ["anti_aircraft"] = m.anti_aircraft, ["second_hurt"] = 0, ["atk_interval"] = m.atk_interval,
    };

    /// <summary>
    /// A fight of the attack fleets against monsters (each with its troops, 0 = full), as P_Battle: one
    /// group round of volleys a second apart in which every ship alive fires at a random enemy for
    /// atk_power − armor − shield (at least 1), until a side is gone or 30 volleys. Stars: a win, losses
    /// at most 5/6, at most 2/3 of the ships. The profile's ships keep the troops left and earn the
    /// damage they dealt as exp while below the commander's level. Null without ships to fight, unless bare (no volleys, lost).
    /// </summary>
    private static JsonObject Fight(Profile p, List<(BattleMonst m, int hp)> def, int btype, Func<JsonObject, string> prize, bool bare = false)
    {
        var own = AtkShips(p);
        if (own.Count == 0 && !bare) return null;
        var all = own.Select((s, i) => Fighter(p, s, i)).ToList();
        foreach (var ((m, hp), i) in def.Take(6).Select((x, i) => (x, i)))
            all.Add(Foe(m, hp > 0 ? hp : m.hp_max, i));
        static int N(JsonNode n, string k) => (int)n[k];
        bool Alive(int side) => all.Any(f => N(f, "ship_uuid") / 10000 == side && N(f, "hp") > 0);
        var volleys = new JsonArray();
        for (int v = 0; v < 30 && Alive(1) && Alive(2); v++)
        {
            var fire = new JsonArray();
            foreach (var f in all.Where(f => N(f, "hp") > 0).ToList())
            {
                int side = N(f, "ship_uuid") / 10000;
                var foes = all.Where(t => N(t, "ship_uuid") / 10000 != side && N(t, "hp") > 0).ToList();
                if (N(f, "hp") <= 0 || foes.Count == 0) continue;
                var t = foes[Random.Shared.Next(foes.Count)];
                int dmg = Math.Min(N(t, "hp"), Math.Max(1, N(f, "atk_power") - N(t, "armor") - N(t, "shield")));
                t["hp"] = N(t, "hp") - dmg;
                f["kill_hp"] = N(f, "kill_hp") + dmg;
                fire.Add(new JsonArray(N(f, "ship_uuid"), N(t, "ship_uuid"), dmg));
            }
            volleys.Add(new JsonObject { ["cd"] = 1, ["fire"] = fire });
        }
        int win = Alive(2) ? 0 : 1, n = own.Count, dead = all.Count(f => N(f, "uid") != 0 && N(f, "hp") <= 0);
        int star = win == 0 ? 0 : 1 + (dead * 6 <= n * 5 ? 1 : 0) + (dead * 3 <= n * 2 ? 1 : 0);
        int ulevel = (int)p.Player["ulevel"];
        for (int i = 0; i < n; i++)
        {
            var s = own[i];
            var f = all[i];
            int exp = (int)s["ship_lv"] < ulevel ? N(f, "kill_hp") : 0;
            f["battle_add_exp"] = exp;
            s["hp"] = N(f, "hp");
            s["ship_exp"] = (int)s["ship_exp"] + exp;
            int lv = Config.Db.Query<BattleLv>("select lv from cfg_lv_ship where type = ? and exp <= ? and lv <= ? order by lv desc limit 1",
                (int)s["type"], (int)s["ship_exp"], ulevel).FirstOrDefault()?.lv ?? (int)s["ship_lv"];
            if (lv > (int)s["ship_lv"]) { s["ship_lv"] = lv; FleetRules.Recalc(p, s); }
        }
        var battle = new JsonObject
        {
            ["fight_type"] = "", ["battle_type"] = "", ["btype"] = btype, ["mid"] = 0, ["star"] = star, ["night"] = 0,
            ["is_drop_acc_free"] = 0, ["win"] = win,
            ["ship_info"] = new JsonArray(all.ToArray<JsonNode>()),
            ["group_round_infos"] = new JsonArray(new JsonObject
            {
                ["group_win"] = win, ["ships"] = new JsonArray(all.Select(f => (JsonNode)N(f, "ship_uuid")).ToArray()), ["round_detail"] = volleys,
            }),
            ["relate_uinfo"] = new JsonObject
            {
                [p.Uid.ToString()] = new JsonObject
                {
                    ["uid"] = p.Uid, ["uname"] = C(p.Player["uname"]), ["has_ship"] = 1, ["fight_side"] = 0, ["uphoto"] = C(p.Player["uphoto"]),
                },
            },
        };
        string got = prize(battle) ?? "";
        foreach (var (id, c) in ShopParse(got)) ShopAdd(p, id, c);
        battle["rob_info"] = new JsonArray(new JsonObject { ["uid"] = p.Uid.ToString(), ["item"] = got, ["get_ships"] = new JsonArray() });
        return battle;
    }
}
