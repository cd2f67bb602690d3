// The stand-in game server: city and buildings (build queues, speed-ups, build teams, auto-build, raid losses).
using System.Text.Json.Nodes;

namespace P16.GameServer;

public static partial class Handlers
{
    // Team 1 is always there; team 2, the commercial team, while rented (team_endts) or still busy.
    // A busy team holds the level being built toward; its left_time is counted from Profile.BuildEnds.
    static partial void AddCity()
    {
        Table["getBuildingTeamInfo"] = (p, a) => { CityTick(p); return p.BuildingTeams; };
        Table["getBuildingInfo"] = (p, a) => { CityTick(p); return p.Buildings; };
        Table["doBuildingLvUp"] = DoBuildingLvUp;
        Table["unlockBuilding"] = (p, a) =>
        {
            var b = CityBuilding(p, (int)a[0]);
            if (b == null || (int)b["is_unlock"] != 1 || (int)b["building_level"] != 0) return Reply.Fail("building can't be built");
            b["building_level"] = 1;
            return null;
        };
        // [teamId] -> P_ConstructingSpeedup: finish now for ceil(minutes left) gold (DataItem.GetGoldConsumeBuyTime)
        Table["BuildingLvUpNowCharge"] = (p, a) =>
        {
            var t = CityBusyTeam(p, (int)a[0]);
            if (t == null) return Reply.Fail("该建筑未在建造中");
            int gold = (int)Math.Ceiling((int)t["left_time"] / 60.0);
            if (!CitySpendGold(p, gold)) return Reply.Fail("您的氪晶不足！");
            p.BuildEnds[(int)t["team_id"]] = 0;
            CityTick(p);
            return new JsonObject { ["gold"] = gold, ["building_team"] = C(p.BuildingTeams) };
        };
        // [itemId, 1 owned | 2 bought, 100 = build queue, teamId] -> P_ConstructingSpeedup (gold spent)
        Table["useAccTimeItem"] = (p, a) =>
        {
            int itemId = (int)a[0];
            var t = (int)a[2] == 100 ? CityBusyTeam(p, (int)a[3]) : null;
            var item = Config.Db.Query<CityItemRow>("select * from cfg_item where itemid = ?", itemId).FirstOrDefault();
            if (t == null || item == null) return Reply.Fail("该建筑未在建造中");
            int gold = 0;
            if ((int)a[1] == 1)
            {
                if (!CityTakeItem(p, itemId, 1)) return Reply.Fail("道具不足");
            }
            else if (!CitySpendGold(p, gold = CityPrice(itemId))) return Reply.Fail("您的氪晶不足！");
            p.BuildEnds[(int)t["team_id"]] -= item.use_num;
            CityTick(p);
            return new JsonObject { ["gold"] = gold, ["building_team"] = C(p.BuildingTeams) };
        };
        // [teamId] -> teams: the tech free speed-up (do_free) or a helper's free seconds (other_free)
        Table["BuildingLvUpNowFree"] = (p, a) =>
        {
            var t = CityBusyTeam(p, (int)a[0]);
            if (t == null) return Reply.Fail("该建筑未在建造中");
            int id = (int)t["team_id"], free = CityFreeSeconds(p);
            if ((bool)t["do_free"] && free > 0) p.BuildEnds[id] -= free;
            else if ((int)t["other_free"] >= 300) { p.BuildEnds[id] -= (int)t["other_free"]; t["other_free"] = 0; }
            else return Reply.Fail("没有免费加速");
            CityTick(p);
            return p.BuildingTeams;
        };
        Table["useBuildingTeamItem"] = (p, a) =>
            CityTakeItem(p, (int)a[0], 1) ? CityRentTeam(p, (int)a[0], "") : Reply.Fail("道具不足");
        Table["addBuildingTeamTsByGold"] = (p, a) =>
        {
            int price = CityPrice((int)a[0]);
            return CitySpendGold(p, price) ? CityRentTeam(p, (int)a[0], "10|" + price) : Reply.Fail("您的氪晶不足！");
        };

        // auto-build crew: bought for 100 gold (AutoBuilding.price), it starts upgrades on free teams
        Table["getAutoBuildingLvUpInfo"] = (p, a) => { CityTick(p); return p.AutoBuild; };
        Table["buyAutoBuildingNum"] = (p, a) =>
        {
            const int num = 10, cost = 100;
            if (!CitySpendGold(p, cost)) return Reply.Fail("您的氪晶不足！");
            p.AutoBuild["left_count"] = (int)p.AutoBuild["left_count"] + num;
            p.AutoBuild["max_count"] = (int)p.AutoBuild["left_count"];
            return new JsonObject { ["auto_num"] = num, ["cost_gold"] = cost };
        };
        Table["enableAutoBuildingLvUp"] = (p, a) =>
        {
            if ((int)p.AutoBuild["left_count"] < 1) return Reply.Fail("自动建造现已关闭");
            p.AutoBuild["status"] = true;
            CityTick(p);
            return new JsonObject { ["building_team"] = C(p.BuildingTeams), ["auto_building"] = C(p.AutoBuild) };
        };
        Table["disableAutoBuildingLvUp"] = (p, a) =>
        {
            p.AutoBuild["status"] = false;
            CityTick(p);
            return new JsonObject { ["building_team"] = C(p.BuildingTeams), ["auto_building"] = C(p.AutoBuild) };
        };

        // command centre records (P_GovInfo); military notes come from battles, none here
        Table["getGovOtherInfo"] = (p, a) => new JsonObject
        {
            ["military_note"] = new JsonArray(), ["gov_note"] = C(p.GovNotes), ["protect_ts"] = C(p.Player["protect_ts"]),
        };
        Table["missionUnlockSomeLand"] = (p, a) => null;

        // resources won back after a raid (push 2045)
        Table["getBaseBattleRobBackInfo"] = (p, a) => new JsonObject
        {
            ["reward"] = p.RobBackReward, ["senior_rebuild_count"] = p.SeniorRebuildCount, ["type"] = CityRebuildType(p),
        };
        Table["getBaseBattleRobBackReward"] = (p, a) =>
        {
            var got = new JsonArray();
            foreach (var s in p.RobBackReward.Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                var f = s.Split('|');
                int id = int.Parse(f[0]), n = int.Parse(f[1]);
                CityGive(p, id, n);
                got.Add(new JsonObject { ["itemid"] = id, ["count"] = n });
            }
            if (CityRebuildType(p) == 2) p.SeniorRebuildCount--;
            p.RobBackReward = "";
            return got;
        };
    }

    /// <summary>doBuildingLvUp [pos, type] -> [1,[metal,crystal,energy],teams] | [2] no free team | [100] too few resources.</summary>
    private static Reply DoBuildingLvUp(Profile p, JsonArray a)
    {
        CityTick(p);
        int pos = (int)a[0];
        var b = CityBuilding(p, pos);
        if (b == null || (int)b["is_unlock"] != 1) return Reply.Fail("building is locked");
        if (p.BuildingTeams.Any(t => (int)t["used"] == 1 && (int)t["building_pos"] == pos)) return Reply.Fail("建筑队列繁忙！");
        int type = (int)b["building_type"], lv = (int)b["building_level"] + 1;
        var row = CityLevel(type, lv);
        if (row == null) return Reply.Fail("building is at its top level");
        if ((int)CityN(p.Player["ulevel"]) < row.need_user_lv || CityMainLv(p) < row.need_main_lv) return Reply.Fail("level too low");
        var team = CityFreeTeam(p);
        if (team == null) return Reply.Of(2);
        if (!CitySpendRes(p, row)) return Reply.Of(100);
        CityStart(p, team, b, row);
        return Reply.Of(1, new JsonArray(row.need_metal, row.need_crystal, row.need_energy), p.BuildingTeams);
    }

    /// <summary>Brings the queues to server time: finishes due upgrades, drops an expired idle
    /// commercial team, lets the auto-build crew start upgrades, refreshes left times.</summary>
    private static void CityTick(Profile p)
    {
        long now = Json.Now;
        foreach (var t in p.BuildingTeams.Select(n => n.AsObject()).ToArray())
        {
            int id = (int)t["team_id"];
            if ((int)t["used"] == 1 && p.BuildEnds[id] <= now) CityFinish(p, t);
            if ((int)t["used"] == 0 && id == 2 && CityN(t["team_endts"]) <= now) p.BuildingTeams.Remove(t);
        }
        var spent = false;
        while ((bool)p.AutoBuild["status"] && CityFreeTeam(p) is { } team)
        {
            var next = p.Buildings.Select(n => n.AsObject())
                .Where(b => (int)b["is_unlock"] == 1 && (int)b["building_level"] > 0
                    && !p.BuildingTeams.Any(t => (int)t["used"] == 1 && (int)t["building_pos"] == (int)b["building_pos"]))
                .Select(b => (b, row: CityLevel((int)b["building_type"], (int)b["building_level"] + 1)))
                .Where(x => x.row != null && x.row.need_main_lv <= CityMainLv(p) && x.row.need_user_lv <= (int)CityN(p.Player["ulevel"])
                    && x.row.need_metal <= CityN(p.Res["num_metal"]) && x.row.need_crystal <= CityN(p.Res["num_crystal"])
                    && x.row.need_energy <= CityN(p.Res["num_energy"]))
                .OrderBy(x => x.row.auto_seq).ThenBy(x => (int)x.b["building_pos"]).FirstOrDefault();
            if (next.b == null) break;
            CitySpendRes(p, next.row);
            CityStart(p, team, next.b, next.row);
            spent = true;
            int left = (int)p.AutoBuild["left_count"] - 1;
            p.AutoBuild["left_count"] = left;
            if (left <= 0) p.AutoBuild["status"] = false;
        }
        if (spent) p.Push(2019, $"{p.Res["num_metal"]},{p.Res["num_crystal"]},{p.Res["num_energy"]}");
        int free = CityFreeSeconds(p);
        foreach (var t in p.BuildingTeams)
        {
            if ((int)t["used"] == 1)
            {
                int left = (int)Math.Max(0, p.BuildEnds[(int)t["team_id"]] - now);
                t["left_time"] = left;
                t["do_free"] = free > 0 && left <= free;
            }
            if ((int)t["team_id"] == 2) t["team_left_time"] = Math.Max(0, CityN(t["team_endts"]) - now);
        }
    }

    private static void CityStart(Profile p, JsonObject team, JsonObject b, CityLvRow row)
    {
        int id = (int)team["team_id"];
        team["building_pos"] = C(b["building_pos"]);
        team["building_type"] = row.building_type;
        team["building_level"] = row.building_level;
        team["used"] = 1;
        team["total_time"] = row.need_time;
        team["left_time"] = row.need_time;
        p.BuildEnds[id] = Json.Now + row.need_time;
        // the free speed-up turns on once the time left is within the tech's seconds: tell the client then
        int free = CityFreeSeconds(p);
        team["do_free"] = free > 0 && row.need_time <= free;
        if (free > 0 && row.need_time > free)
            Task.Delay(TimeSpan.FromSeconds(row.need_time - free)).ContinueWith(_ => p.Push(2056, ""));
    }

    private static void CityFinish(Profile p, JsonObject t)
    {
        int pos = (int)t["building_pos"], lv = (int)t["building_level"], type = (int)t["building_type"];
        CityBuilding(p, pos)["building_level"] = lv;
        p.BuildEnds.Remove((int)t["team_id"]);
        t["building_pos"] = 0; t["building_type"] = 0; t["building_level"] = 0; t["used"] = 0;
        t["left_time"] = 0; t["total_time"] = -1; t["do_free"] = false; t["other_free"] = 0;
        var name = CityLevel(type, lv)?.desc;
        p.GovNotes.Insert(0, new JsonObject { ["ts"] = Json.Now, ["msg"] = $"{name} Lv.{lv}", ["mid"] = 0 });
        while (p.GovNotes.Count > 4) p.GovNotes.RemoveAt(4);
        // each upgrade of the port (8) from level 4 on earns one senior rebuild (BaseRebuildInfo, _D_BaseRebuild)
        if (pos == 8 && lv >= 4) p.SeniorRebuildCount++;
        if (type != 10) return;
        // a higher command centre opens the slots that wait for it (cfg_building_unlock): push 2027
        var opened = new List<int>();
        foreach (var u in Config.Db.Query<CityUnlockRow>("select * from cfg_building_unlock where main_lv <= ? and user_lv <= ?",
                     lv, (int)CityN(p.Player["ulevel"])))
            if (CityBuilding(p, u.building_pos) is { } b && (int)b["is_unlock"] == 0)
            {
                b["is_unlock"] = 1;
                opened.Add(u.building_pos);
            }
        if (opened.Count > 0) p.Push(2027, string.Join(",", opened));
    }

    /// <summary>useBuildingTeamItem / addBuildingTeamTsByGold: the item's use_num seconds on the commercial
    /// team (team 2), counted from its end or from now -> P_BuyUse_ConstructionTeam.</summary>
    private static Reply CityRentTeam(Profile p, int itemId, string costItems)
    {
        CityTick(p);
        int secs = Config.Db.Query<CityItemRow>("select * from cfg_item where itemid = ?", itemId).FirstOrDefault()?.use_num ?? 0;
        var t = p.BuildingTeams.FirstOrDefault(n => (int)n["team_id"] == 2)?.AsObject();
        if (t == null)
            p.BuildingTeams.Add(t = new JsonObject
            {
                ["building_level"] = 0, ["building_pos"] = 0, ["building_type"] = 0, ["do_free"] = false,
                ["other_free"] = 0, ["is_delete"] = 0, ["used"] = 0, ["team_id"] = 2, ["left_time"] = 0,
                ["total_time"] = -1, ["team_left_time"] = 0, ["team_endts"] = Json.Now,
            });
        long end = Math.Max(CityN(t["team_endts"]), Json.Now) + secs;
        t["team_endts"] = end;
        CityTick(p);
        return new JsonObject { ["cost_items"] = costItems, ["team_end_ts"] = end, ["building_team"] = C(p.BuildingTeams) };
    }

    /// <summary>_D_BaseRebuild's kind: 1 plain, 2 senior while a senior rebuild is earned; 0 with nothing to win back.</summary>
    private static int CityRebuildType(Profile p) => p.RobBackReward == "" ? 0 : p.SeniorRebuildCount > 0 ? 2 : 1;

    private static JsonObject CityFreeTeam(Profile p) => p.BuildingTeams.Select(n => n.AsObject()).FirstOrDefault(t =>
        (int)t["used"] == 0 && ((int)t["team_id"] == 1 || CityN(t["team_endts"]) > Json.Now));

    private static JsonObject CityBusyTeam(Profile p, int teamId)
    {
        CityTick(p);
        return p.BuildingTeams.Select(n => n.AsObject()).FirstOrDefault(t => (int)t["team_id"] == teamId && (int)t["used"] == 1);
    }

    private static JsonObject CityBuilding(Profile p, int pos) =>
        p.Buildings.Select(n => n.AsObject()).FirstOrDefault(b => (int)b["building_pos"] == pos);

    private static int CityMainLv(Profile p) => (int)CityBuilding(p, 10)["building_level"];

    private static CityLvRow CityLevel(int type, int lv) => Config.Db.Query<CityLvRow>(
        "select * from cfg_lv_building where building_type = ? and building_level = ?", type, lv).FirstOrDefault();

    private static int CityPrice(int itemId) =>
        Config.Db.ExecuteScalar<int>("select price from cfg_item_price where itemid = ?", itemId);

    /// <summary>Seconds of the free build speed-up: the tvalue of the best finished tech of type 5000.</summary>
    private static int CityFreeSeconds(Profile p)
    {
        var done = p.Techs.Where(t => (int)CityN(t["finished"]) == 1).Select(t => (int)CityN(t["tid"])).ToArray();
        return done.Length == 0 ? 0 : Config.Db.Query<CityTechRow>("select * from cfg_tech where ttype = 5000")
            .Where(r => done.Contains(r.tid)).OrderByDescending(r => r.tid).Select(r => r.tvalue).FirstOrDefault();
    }

    /// <summary>A number node whatever its CLR type (profiles hold int and long values).</summary>
    private static long CityN(JsonNode n) => long.Parse(n.ToJsonString());

    private static bool CitySpendRes(Profile p, CityLvRow row)
    {
        if (CityN(p.Res["num_metal"]) < row.need_metal || CityN(p.Res["num_crystal"]) < row.need_crystal
            || CityN(p.Res["num_energy"]) < row.need_energy) return false;
        p.Res["num_metal"] = CityN(p.Res["num_metal"]) - row.need_metal;
        p.Res["num_crystal"] = CityN(p.Res["num_crystal"]) - row.need_crystal;
        p.Res["num_energy"] = CityN(p.Res["num_energy"]) - row.need_energy;
        return true;
    }

    private static bool CitySpendGold(Profile p, int gold)
    {
        if ((int)CityN(p.Player["ugold"]) < gold) return false;
        p.Player["ugold"] = (int)CityN(p.Player["ugold"]) - gold;
        return true;
    }

    private static bool CityTakeItem(Profile p, int itemId, int n)
    {
        var it = p.Items.FirstOrDefault(i => (int)CityN(i["itemid"]) == itemId);
        if (it == null || (int)CityN(it["count"]) < n) return false;
        it["count"] = (int)CityN(it["count"]) - n;
        if ((int)CityN(it["count"]) == 0) p.Items.Remove(it);
        return true;
    }

    /// <summary>Adds an "id|count" entry: resources 1-3, gold 10, else the bag.</summary>
    private static void CityGive(Profile p, int id, int n)
    {
        string res = id switch { 1 => "num_metal", 2 => "num_crystal", 3 => "num_energy", _ => null };
        if (res != null) p.Res[res] = CityN(p.Res[res]) + n;
        else if (id == 10) p.Player["ugold"] = (int)CityN(p.Player["ugold"]) + n;
        else if (p.Items.FirstOrDefault(i => (int)CityN(i["itemid"]) == id) is { } it) it["count"] = (int)CityN(it["count"]) + n;
        else p.Items.Add(new JsonObject { ["itemid"] = id, ["count"] = n });
    }

    private sealed class CityLvRow
    {
        public int building_level { get; set; }
        public int building_type { get; set; }
        public int need_metal { get; set; }
        public int need_crystal { get; set; }
        public int need_energy { get; set; }
        public int need_time { get; set; }
        public string desc { get; set; }
        public int need_user_lv { get; set; }
        public int need_main_lv { get; set; }
        public int auto_seq { get; set; }
    }

    private sealed class CityUnlockRow
    {
        public int building_pos { get; set; }
    }

    private sealed class CityItemRow
    {
        public int use_num { get; set; }
    }

    private sealed class CityTechRow
    {
        public int tid { get; set; }
        public int tvalue { get; set; }
    }
}
