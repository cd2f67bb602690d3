// The stand-in game server: faction (state) hall, nation building, election, nation ranks, military rank,
// leaderboards and the commander's name; costs and levels from the config data.
using System.Text.Json.Nodes;

namespace P16.GameServer;

file sealed class StateBuildRow { public int metal { get; set; } public int crystal { get; set; } public int energy { get; set; } public int exp { get; set; } public int face { get; set; } }
file sealed class OfficeRow { public string need_item { get; set; } public string need_face { get; set; } }
file sealed class StateRewardRow { public int count { get; set; } public string reward { get; set; } }
file sealed class CastleRow { public int pos_x { get; set; } public int pos_y { get; set; } public int world_pos { get; set; } public int castle_level { get; set; } }

public static partial class Handlers
{
    static partial void AddPlayer()
    {
        Table["getServerInfoOpen"] = (p, a) => new JsonObject { ["cdkey_open"] = 1, ["rank_open"] = 1, ["qq"] = "" };
        Table["getStateInfo"] = (p, a) => StateRules.Info(p);
        Table["changeStateDesc"] = StateRules.ChangeDesc;
        Table["doStateBuild"] = StateRules.Build;
        var dayCount = Table["getDayCount"];
        Table["getDayCount"] = (p, a) =>
        {
            var r = dayCount(p, a);
            r.Array[1]["state_build"] = StateRules.Counters(p).StateBuildsToday;
            return r;
        };
        Table["getElectionInfo"] = (p, a) => StateRules.Election(p);
        // the offices are held from sign-in on (uchief gates calling allies)
        var playerInfo = Table["getPlayerInfo"];
        Table["getPlayerInfo"] = (p, a) => { StateRules.Appoint(StateRules.State(p)); return playerInfo(p, a); };
        Table["getStateRankInfo"] = (p, a) => StateRules.Ranks(p);
        Table["getStateRankReward"] = StateRules.RankReward;
        Table["getStatePlanetInfo"] = (p, a) => StateRules.Planets(p);
        Table["doOfficeLvUp"] = StateRules.OfficeUp;
        Table["getServerRankByPage"] = (p, a) => StateRules.WorldRank(p, a, false);
        Table["getWorldPosRankByPage"] = (p, a) => StateRules.WorldRank(p, a, true);
        Table["changeUserName"] = StateRules.Rename;
    }
}

/// <summary>
/// The rules of the faction and commander jobs. Each faction has one hall; its first account (lowest
/// uid) is its commander-in-chief and the kept players hold the other offices; the election is always
/// over (step 2), the next one at the start of next week.
/// </summary>
file static class StateRules
{
    static long N(JsonNode n) => n == null ? 0 : long.Parse(n.ToJsonString());
    static int I(JsonArray a, int i) => a.Count > i && a[i] != null && int.TryParse(a[i].ToString(), out int v) ? v : 0;
    static int Pi(Profile p, string k) => (int)N(p.Player[k]);
    public static int State(Profile p) => Pi(p, "ustate");
    static StateHall Hall(Profile p) => Profile.Halls[State(p)];
    static long Week() => (Handlers.ShopDay() + 3) / 7;

    static readonly string[] ResKeys = { null, "num_metal", "num_crystal", "num_energy" };

    /// <summary>How many of an item the account holds: resources 1-3, gold 10, honour 18, else the bag.</summary>
    static long Has(Profile p, int id) => id switch
    {
        >= 1 and <= 3 => N(p.Res[ResKeys[id]]),
        10 => N(p.Player["ugold"]),
        18 => N(p.Player["uface"]),
        _ => p.Items.Where(i => N(i["itemid"]) == id).Select(i => N(i["count"])).FirstOrDefault(),
    };

    static void Give(Profile p, int id, long count)
    {
        if (id is >= 1 and <= 3) p.Res[ResKeys[id]] = N(p.Res[ResKeys[id]]) + count;
        else if (id == 10) p.Player["ugold"] = N(p.Player["ugold"]) + count;
        else if (id == 18) p.Player["uface"] = N(p.Player["uface"]) + count;
        else
        {
            var row = p.Items.FirstOrDefault(i => N(i["itemid"]) == id);
            if (row == null) p.Items.Add(new JsonObject { ["itemid"] = id, ["count"] = count, ["show_seq"] = 0 });
            else if (N(row["count"]) + count > 0) row["count"] = N(row["count"]) + count;
            else p.Items.Remove(row);
        }
    }

    static (int id, int count)[] Parse(string s) => string.IsNullOrEmpty(s) ? [] :
        s.Split(',').Select(x => x.Split('|')).Select(x => (int.Parse(x[0]), int.Parse(x[1]))).ToArray();

    /// <summary>The account's faction counters, the day's and the week's started afresh when passed.</summary>
    public static Profile Counters(Profile p)
    {
        if (p.StateDay != Handlers.ShopDay()) { p.StateDay = Handlers.ShopDay(); p.StateBuildsToday = 0; }
        if (p.StateWeek != Week()) { p.StateWeek = Week(); p.StateBuildsWeek = 0; p.StateRewardsTaken.Clear(); }
        return p;
    }

    /// <summary>The exp a hall needs past level lv: the cfg_lv_state exp of levels 1..lv (DataState.GetLvUpNeedExp).</summary>
    static int NeedExp(int lv) => Config.Db.ExecuteScalar<int>("select coalesce(sum(exp), 0) from cfg_lv_state where lv <= ?", lv);

    // ---- the hall ----

    public static JsonObject Info(Profile p)
    {
        lock (Profile.Halls)
        {
            var h = Hall(p);
            var chief = Members(State(p)).OfType<Profile>().FirstOrDefault();
            return new JsonObject
            {
                ["auth_name"] = chief?.Player["uname"]?.ToString() ?? "", ["state_desc"] = h.Desc, ["state_lv"] = h.Lv,
                ["state_rank"] = 1 + Profile.Halls.Skip(1).Count(o => o.Lv > h.Lv || o.Lv == h.Lv && o.Exp > h.Exp),
                ["state"] = State(p), ["state_exp"] = h.Exp, ["exchange_res"] = "",
            };
        }
    }

    /// <summary>changeStateDesc [text]: the commander-in-chief's notice; [1] or [0, msg].</summary>
    public static Reply ChangeDesc(Profile p, JsonArray a)
    {
        string text = a.Count > 0 ? a[0]?.ToString() : null;
        if (string.IsNullOrEmpty(text)) return Reply.Fail("公告不能为空");
        if (Pi(p, "uchief") != 1) return Reply.Fail("only the commander-in-chief edits the notice");
        lock (Profile.Halls) Hall(p).Desc = text;
        return null;
    }

    /// <summary>doStateBuild: the day's next build of cfg_state_build at the hall's level (11 a day), paid in
    /// resources; the hall gains its exp (levelling up through cfg_lv_state), the commander its honour.</summary>
    public static Reply Build(Profile p, JsonArray a)
    {
        Counters(p);
        if (p.StateBuildsToday >= 11) return Reply.Fail("今日建设次数已满");
        lock (Profile.Halls)
        {
            var h = Hall(p);
            var row = Config.Db.Query<StateBuildRow>("select * from cfg_state_build where lv = ? and build = ?", h.Lv, p.StateBuildsToday + 1).FirstOrDefault();
            if (row == null) return Reply.Fail("no build at this level");
            var cost = new[] { (1, row.metal), (2, row.crystal), (3, row.energy) }.Where(c => c.Item2 > 0).ToArray();
            if (cost.Any(c => Has(p, c.Item1) < c.Item2)) return Reply.Fail("not enough resources");
            foreach (var (id, n) in cost) Give(p, id, -n);
            Give(p, 18, row.face);
            h.Exp += row.exp;
            while (h.Exp >= NeedExp(h.Lv) && Config.Db.ExecuteScalar<int>("select count(*) from cfg_lv_state where lv = ?", h.Lv + 1) > 0) h.Lv++;
            p.StateBuildsToday++;
            p.StateBuildsWeek++;
            return new JsonObject
            {
                ["face"] = row.face, ["need_items"] = string.Join(",", cost.Select(c => $"{c.Item1}|{c.Item2}")),
                ["state_lv"] = h.Lv, ["state_exp"] = h.Exp,
            };
        }
    }

    // ---- members, election, ranks ----

    /// <summary>A faction's accounts (lowest uid first) and then its kept players.</summary>
    static IEnumerable<object> Members(int state) =>
        Profile.All.Where(o => State(o) == state && !o.IsNew).OrderBy(o => o.Uid).Cast<object>()
            .Concat(Profile.KeptPlayers.Where(k => k.State == state));

    /// <summary>The faction's first account of the hall's level (40, _MainMenu's gate) leads it; the others are members.</summary>
    public static void Appoint(int state)
    {
        bool first = true;
        foreach (var o in Members(state).OfType<Profile>())
        {
            bool lead = first && Pi(o, "ulevel") >= 40;
            o.Player["uchief"] = lead ? 1 : 0;
            first &= !lead;
        }
    }

    static int Area(int castleId) => 5 * ((castleId / 1000 % 1000 - 1) / 100) + (castleId % 1000 - 1) / 100;

    /// <summary>getElectionInfo -> P_Election: step 2, the officials (uchief 1-4) in office until next week.</summary>
    public static JsonObject Election(Profile p)
    {
        Appoint(State(p));
        var list = new JsonArray();
        foreach (var m in Members(State(p)).Where(m => m is Kept { Chief: > 0 } || m is Profile o && Pi(o, "uchief") > 0))
            list.Add(m switch
            {
                Profile o => new JsonObject
                {
                    ["uid"] = o.Uid, ["uname"] = o.Player["uname"]?.ToString(), ["uchief"] = Pi(o, "uchief"),
                    ["upower_history"] = Pi(o, "upower"), ["ulevel"] = Pi(o, "ulevel"), ["world_pos"] = Area(Pi(o, "castle_id")),
                },
                // the kept players live in the account's area
                Kept k => new JsonObject
                {
                    ["uid"] = k.Uid, ["uname"] = k.Name, ["uchief"] = k.Chief, ["upower_history"] = k.Power, ["ulevel"] = k.Level,
                    ["world_pos"] = Area(Pi(p, "castle_id")),
                },
                _ => null,
            });
        return new JsonObject { ["step"] = 2, ["left_time"] = (Week() + 1) * 7 * 86400 - 3 * 86400 - 8 * 3600 - Json.Now, ["elec_list"] = list };
    }

    /// <summary>Ranks by the weekly count of one kind (1 raids won, 2 battles won, 3 nation builds).</summary>
    static List<(int uid, int level, string name, int count, int photo)> RankOf(int state, int type) =>
        Members(state).Select(m => m switch
            {
                Profile o => (o.Uid, Pi(o, "ulevel"), o.Player["uname"]?.ToString(), type == 3 ? Counters(o).StateBuildsWeek : 0, Pi(o, "uphoto")),
                Kept k => (k.Uid, k.Level, k.Name, type == 1 ? k.CityBattle : type == 2 ? k.StateBattle : k.Build, k.Photo),
                _ => default,
            })
            .OrderByDescending(r => r.Item4).ThenBy(r => r.Item1).ToList();

    /// <summary>getStateRankInfo -> P_RankList: the faction's three weekly boards, the account's place on each,
    /// the count rewards taken this week and the rank reward tiers.</summary>
    public static JsonObject Ranks(Profile p)
    {
        Counters(p);
        var o = new JsonObject();
        string[] lists = { null, "city_battle", "state_battle", "build" }, mine = { null, "me_city_battle_rank", "me_state_battle_rank", "me_build_rank" };
        for (int t = 1; t <= 3; t++)
        {
            var rank = RankOf(State(p), t);
            o[lists[t]] = new JsonArray(rank.Select(r => (JsonNode)new JsonObject
            {
                ["uid"] = r.uid, ["ulevel"] = r.level, ["uname"] = r.name, ["count"] = r.count, ["uphoto"] = r.photo,
            }).ToArray());
            int at = rank.FindIndex(r => r.uid == p.Uid);
            o[mine[t]] = new JsonObject { ["count"] = rank[at].count, ["rank"] = at + 1 };
        }
        o["get_reward"] = new JsonArray(p.StateRewardsTaken.GroupBy(id => (id - 1) / 100)
            .Select(g => (JsonNode)new JsonObject { ["reward_ids"] = string.Join(",", g), ["type"] = g.Key }).ToArray());
        o["cfg_state_rank_reward"] = new JsonArray(
            new JsonObject { ["min_rank"] = 1, ["max_rank"] = 1, ["reward"] = "10|300" },
            new JsonObject { ["min_rank"] = 2, ["max_rank"] = 3, ["reward"] = "10|200" },
            new JsonObject { ["min_rank"] = 4, ["max_rank"] = 1000, ["reward"] = "10|100" });
        return o;
    }

    /// <summary>getStateRankReward [type, id]: id = 1 + 100*type + step, step indexing the type's cfg_state_reward
    /// rows in table order; the week's count must reach the row's; answers the reward text.</summary>
    public static Reply RankReward(Profile p, JsonArray a)
    {
        Counters(p);
        int type = I(a, 0), id = I(a, 1), step = id - 1 - 100 * type;
        var rows = Config.Db.Query<StateRewardRow>("select count, reward from cfg_state_reward where type = ? order by rowid", type);
        if (step < 0 || step >= rows.Count) return Reply.Fail("no such reward");
        if (p.StateRewardsTaken.Contains(id)) return Reply.Fail("reward already taken");
        var rank = RankOf(State(p), type);
        if (rank.First(r => r.uid == p.Uid).count < rows[step].count) return Reply.Fail("not reached yet");
        foreach (var (item, n) in Parse(rows[step].reward)) Give(p, item, n);
        p.StateRewardsTaken.Add(id);
        return Reply.Of(1, rows[step].reward);
    }

    // ---- planets ----

    /// <summary>The named castles (cfg_npc_castle_name) of the account's area, as the world holds them.</summary>
    static IEnumerable<Cell> Castles(Profile p)
    {
        World.Ensure(p);
        return Config.Db.Query<CastleRow>("select pos_x, pos_y, world_pos, castle_level from cfg_npc_castle_name where world_pos = ?", Area(Pi(p, "castle_id")))
            .Select(c => World.Find(1000000 + (c.pos_x + c.world_pos / 5 * 100) * 1000 + c.pos_y + c.world_pos % 5 * 100)).ToList();
    }

    /// <summary>getStatePlanetInfo -> List&lt;P_StatePlanet&gt;: the castles the world holds for the faction, with their lord and
    /// defence (getCastleInfo is the world's).</summary>
    public static JsonArray Planets(Profile p) => new(Castles(p).Where(c => c.State == State(p)).Select(c => (JsonNode)new JsonObject
    {
        ["land_type"] = c.Type, ["castle_id"] = c.Id, ["land_lv"] = c.Lv, ["rebuild"] = 0, ["rebuild_uid"] = c.Owner?.Uid ?? 0,
        ["uname"] = c.Owner?.Player["uname"]?.DeepClone() ?? "", ["hp"] = c.Def, ["hp_max"] = 100,
    }).ToArray());

    // ---- military rank ----

    /// <summary>doOfficeLvUp: the next cfg_lv_office row's honour (need_face) and items (need_item) are spent.</summary>
    public static Reply OfficeUp(Profile p, JsonArray a)
    {
        int lv = Pi(p, "uoffice_lv");
        var next = Config.Db.Query<OfficeRow>("select need_item, need_face from cfg_lv_office where office_lv = ?", lv + 1).FirstOrDefault();
        if (next == null) return Reply.Fail("highest rank reached");
        var need = Parse(next.need_item).Append((18, int.Parse(next.need_face))).ToArray();
        if (need.Any(n => Has(p, n.Item1) < n.Item2)) return Reply.Fail("requirements not met");
        foreach (var (id, n) in need) Give(p, id, -n);
        p.Player["uoffice_lv"] = lv + 1;
        return null;
    }

    // ---- leaderboards ----

    /// <summary>getServerRankByPage / getWorldPosRankByPage [page] -> P_UniverseRankList / P_GalaxyRankList: every
    /// commander (or those of the account's area; the kept players are in every area) by power, 20 a page; a page past
    /// the end answers [0].</summary>
    public static Reply WorldRank(Profile p, JsonArray a, bool area)
    {
        int page = Math.Max(1, I(a, 0)), myArea = Area(Pi(p, "castle_id"));
        var all = Profile.All.Where(o => !o.IsNew && (!area || Area(Pi(o, "castle_id")) == myArea))
            .Select(o => (uid: o.Uid, name: o.Player["uname"]?.ToString(), power: Pi(o, "upower"), state: State(o), level: Pi(o, "ulevel"), office: Pi(o, "uoffice_lv")))
            .Concat(Profile.KeptPlayers.Select(k => (uid: k.Uid, name: k.Name, power: k.Power, state: k.State, level: k.Level, office: k.Office)))
            .OrderByDescending(r => r.power).ThenBy(r => r.uid).ToList();
        JsonObject Json(int i) => new()
        {
            ["uname"] = all[i].name, ["upower"] = all[i].power, ["ustate"] = all[i].state, ["ulevel"] = all[i].level,
            ["uoffice_lv"] = all[i].office, ["rank"] = i + 1, ["uid"] = all[i].uid,
        };
        var rows = Enumerable.Range((page - 1) * 20, Math.Max(0, Math.Min(20, all.Count - (page - 1) * 20))).Select(i => (JsonNode)Json(i)).ToArray();
        if (page > 1 && rows.Length == 0) return Reply.Of(0);
        return new JsonObject { ["total_count"] = rows.Length, ["my_rank"] = Json(all.FindIndex(r => r.uid == p.Uid)), ["rank_list"] = new JsonArray(rows) };
    }

    // ---- name and head ----

    /// <summary>changeUserName [name, type, head]: type 1 spends an identity chip (item 14005), type 2 500 gold.</summary>
    public static Reply Rename(Profile p, JsonArray a)
    {
        string name = a.Count > 0 ? a[0]?.ToString().Trim() : null;
        if (string.IsNullOrEmpty(name)) return Reply.Fail("请输入名字！");
        string cost = I(a, 1) == 1 ? "14005|1" : "10|500";
        var (id, n) = Parse(cost)[0];
        if (Has(p, id) < n) return Reply.Fail(id == 10 ? "not enough gold" : "no identity chip");
        Give(p, id, -n);
        p.Player["uname"] = name;
        p.Player["uphoto"] = I(a, 2);
        return new JsonObject { ["uname"] = name, ["uphoto"] = I(a, 2), ["cost_items"] = cost };
    }
}
