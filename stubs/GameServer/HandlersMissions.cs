// The stand-in game server: missions (main and branch, daily, faction) and the faction storehouse.
using System.Text.Json.Nodes;

namespace P16.GameServer;

public sealed class MissionRow
{
    public int tid { get; set; }
    public string reward { get; set; }
    public string mission_finish { get; set; }
    public int gtype { get; set; }
    public int need_count { get; set; }
    public int tid_need { get; set; }
    // cfg_daily_star, cfg_state_mission
    public int star { get; set; }
    public int rate { get; set; }
    public string tids { get; set; }
    public string reward_res { get; set; }
    public string reward_other { get; set; }
    public int weight { get; set; }
}

/// <summary>
/// A mission's mission_finish names the action that advances it: "type|level" counts the buildings of
/// that type at that level or above (against need_count); "request|n" counts the times that request
/// succeeded (against n). After each answered request the open missions are checked: push 2032 tells
/// a main or branch mission's progress, 2029 a daily one's, 2060 that the faction list changed.
/// </summary>
public static partial class Handlers
{
    private const int DailyMax = 5, DailyRefreshGold = 5, DailyResetGold = 25, DailyFinishGold = 10;

    static partial void AddMissions()
    {
        // main and branch missions (MissionInfo, _D_Mission tab 1, the task bar, _D_MissionAccomplished)
        Table["getUserMission"] = (p, a) => MissionList(p);
        Table["getMissionReward"] = MissionReward;

        // daily missions (DailyMissionInfo, _D_Mission tab 2): three slots, five done a day
        Table["getUserDailyMission"] = (p, a) => DailyList(p);
        Table["receiveDailyMission"] = (p, a) =>
        {
            var m = DailySlot(p, ShopN(a[0]));
            if (m == null) return Reply.Fail("no such mission");
            if (p.DailyDoCount >= DailyMax) return Reply.Fail("today's daily missions are done");
            if (p.Daily.Any(d => ShopN(d["received"]) == 1)) return Reply.Fail("a mission is already taken");
            m["received"] = 1;
            return null;
        };
        Table["giveUpDailyMission"] = (p, a) =>
        {
            var m = p.Daily.FirstOrDefault(d => ShopN(d["received"]) == 1);
            if (m == null) return Reply.Fail("no mission taken");
            m["received"] = 0; m["finished"] = 0; m["do_number"] = 0;
            return null;
        };
        Table["finishDailyMissionByGold"] = (p, a) =>
        {
            var m = DailySlot(p, ShopN(a[0]));
            if (m == null || ShopN(m["received"]) != 1 || ShopN(m["finished"]) == 1) return Reply.Fail("mission not taken");
            if (ShopPay(p, $"10|{DailyFinishGold}", "") is { } shortOf) return Reply.Fail(shortOf);
            m["finished"] = 1;
            m["do_number"] = Progress(p, DailyRow(ShopN(m["tid"])).mission_finish, null, 0, 0).target;
            return DailyList(p, DailyFinishGold);
        };
        Table["getDailyMissionReward"] = (p, a) =>
        {
            var m = DailySlot(p, ShopN(a[0]));
            if (m == null || ShopN(m["finished"]) != 1) return Reply.Fail("mission not finished");
            string reward = Config.Db.Query<MissionRow>("select reward from cfg_daily_star where star = ?", ShopN(m["star"]))[0].reward;
            ShopPay(p, "", reward);
            p.DailyDoCount++;
            p.Daily[p.Daily.IndexOf(m)] = DailyDraw(p);
            var o = DailyList(p);
            o["get_items"] = Items3(reward);
            return o;
        };
        Table["refreshDailyMissionByGold"] = (p, a) =>
        {
            DailyList(p);
            if (p.Daily.Any(d => ShopN(d["received"]) == 1)) return Reply.Fail("give up or claim the taken mission first");
            if (ShopPay(p, $"10|{DailyRefreshGold}", "") is { } shortOf) return Reply.Fail(shortOf);
            DailyNew(p);
            return DailyList(p, DailyRefreshGold);
        };
        // [0 first reset today | 1] -> the first reset is free, later ones cost gold
        Table["resetDailyMission"] = (p, a) =>
        {
            DailyList(p);
            if (p.DailyDoCount < DailyMax) return Reply.Fail("today's daily missions are not done");
            int gold = p.DailyResets > 0 ? DailyResetGold : 0;
            if (ShopPay(p, $"10|{gold}", "") is { } shortOf) return Reply.Fail(shortOf);
            p.DailyResets++;
            p.DailyDoCount = 0;
            DailyNew(p);
            return DailyList(p, gold);
        };
        var dayCount = Table["getDayCount"];
        Table["getDayCount"] = (p, a) =>
        {
            DailyList(p);
            var r = dayCount(p, a);
            r.Array[1]["mission_reset"] = p.DailyResets;
            return r;
        };

        // faction missions and storehouse (_D_StateMission, _StateMissionItem, StateStoreInfo)
        Table["getUserStateMission"] = (p, a) => StateList(p);
        Table["getStateMissionReward"] = (p, a) =>
        {
            StateList(p);
            var m = p.StateMissions.FirstOrDefault(s => ShopN(s["tid"]) == ShopN(a[0]));
            if (m == null || ShopN(m["finished"]) != 1 || ShopN(m["get_reward"]) == 1) return Reply.Fail("no reward to claim");
            var row = StateRow(ShopN(m["tid"]));
            foreach (var (id, n) in ShopParse(row.reward_res))
            {
                string key = id == 1 ? "store_metal" : id == 2 ? "store_crystal" : "store_energy";
                p.StateStore[key] = ShopN(p.StateStore[key]) + n;
            }
            ShopPay(p, "", row.reward_other);
            m["get_reward"] = 1;
            return new JsonObject { ["get_items"] = Items3(row.reward_other) };
        };
        Table["getStateStoreInfo"] = (p, a) => new JsonObject
        {
            ["store_info"] = C(p.StateStore), ["exchange_res"] = "", ["exchanger_count"] = 0,
        };
        Table["drawResourceFromStateStore"] = (p, a) =>
        {
            int metal = ShopN(p.StateStore["store_metal"]), crystal = ShopN(p.StateStore["store_crystal"]);
            if (metal == 0 && crystal == 0) return Reply.Fail("the storehouse is empty");
            ShopPay(p, "", $"1|{metal},2|{crystal}");
            p.StateStore["store_metal"] = 0;
            p.StateStore["store_crystal"] = 0;
            return new JsonObject { ["add_metal"] = metal, ["add_crystal"] = crystal };
        };
    }

    /// <summary>After each answered request: a success counts for the missions it advances.</summary>
    static partial void Done(Profile p, string func, Reply r)
    {
        if (r.Array.Count > 0 && r.Array[0]?.ToString() == "1") MissionCheck(p, func);
    }

    /// <summary>How far a mission_finish is ("type|level" or "request|n"), given what it was and the
    /// request just answered (null: none).</summary>
    static (int done, int target) Progress(Profile p, string finish, string func, int was, int needCount)
    {
        var f = (finish ?? "").Split('|');
        if (f.Length < 2) return (was, int.MaxValue);
        if (int.TryParse(f[0], out int type))
            return (p.Buildings.Count(b => ShopN(b["building_type"]) == type && ShopN(b["building_level"]) >= int.Parse(f[1])),
                Math.Max(needCount, 1));
        return (was + (f[0] == func ? 1 : 0), int.Parse(f[1]));
    }

    /// <summary>Brings an open mission's do_number and finished up to date; true when they changed.</summary>
    static bool Advance(Profile p, JsonNode m, string finish, string func, int needCount)
    {
        if (ShopN(m["finished"]) == 1) return false;
        var (done, target) = Progress(p, finish, func, ShopN(m["do_number"]), needCount);
        done = Math.Min(done, target);
        if (done == ShopN(m["do_number"])) return false;
        m["do_number"] = done;
        m["finished"] = done >= target ? 1 : 0;
        return true;
    }

    static void MissionCheck(Profile p, string func)
    {
        foreach (var m in p.Missions)
        {
            var row = MissionRowOf(ShopN(m["tid"]));
            if (Advance(p, m, WorldGoal(row), func, row.need_count))
                p.Push(2032, new JsonObject
                {
                    ["tid"] = C(m["tid"]), ["get_reward"] = 0, ["finished"] = C(m["finished"]), ["do_number"] = C(m["do_number"]),
                    ["gtype"] = C(m["gtype"]), ["unlock_value"] = 0, ["min_reward_progress"] = 0,
                }.ToJsonString(Json.Options));
        }
        foreach (var m in p.Daily.Where(d => ShopN(d["received"]) == 1))
            if (Advance(p, m, DailyRow(ShopN(m["tid"])).mission_finish, func, 0))
                p.Push(2029, m.ToJsonString(Json.Options));
        bool state = false;
        foreach (var m in p.StateMissions)
        {
            var row = StateRow(ShopN(m["tid"]));
            state |= Advance(p, m, row.mission_finish, func, row.need_count);
        }
        if (state) p.Push(2060, "1");
    }

    /// <summary>A world task's (show_group 1) mission_finish is a plain count (WorldMission.SetMissionId reads
    /// it as the requirement) of the request its tracker's action sends (WorldMission.DoMission).</summary>
    static readonly Dictionary<int, string> WorldGoals = new() { [20120] = "atkWorldBoss", [20130] = "moveToMiddleFree", [20230] = "moveToCenterFree" };

    static string WorldGoal(MissionRow row) =>
        WorldGoals.TryGetValue(row.tid, out var func) ? $"{func}|{row.mission_finish}" : row.mission_finish;

    static MissionRow MissionRowOf(int tid) => Config.Db.Query<MissionRow>("select * from cfg_mission where tid = ?", tid)[0];
    static MissionRow DailyRow(int tid) => Config.Db.Query<MissionRow>("select mission_finish from cfg_daily_mission where tid = ?", tid)[0];
    static MissionRow StateRow(int tid) => Config.Db.Query<MissionRow>(
        "select tid, mission_finish, reward_res, reward_other, need_count, weight from cfg_state_mission where tid = ?", tid)[0];

    /// <summary>"id|count,..." as List&lt;P_Item3&gt;.</summary>
    static JsonArray Items3(string items) =>
        new(ShopParse(items).Select(i => (JsonNode)new JsonObject { ["itemid"] = i.id, ["count"] = i.count }).ToArray());

    static JsonObject NewMission(MissionRow row) => new()
    {
        ["tid"] = row.tid, ["get_reward"] = 0, ["finished"] = 0, ["do_number"] = 0, ["gtype"] = row.gtype, ["recommend"] = false,
    };

    /// <summary>A new account's missions: those that need no other.</summary>
    public static JsonArray FirstMissions() =>
        new(Config.Db.Query<MissionRow>("select * from cfg_mission where tid_need = 0").Select(r => (JsonNode)NewMission(r)).ToArray());

    /// <summary>getUserMission -> P_MissionList.</summary>
    static JsonObject MissionList(Profile p)
    {
        MissionCheck(p, null);
        return new JsonObject { ["mission"] = C(p.Missions), ["unlock_value"] = 0, ["min_reward_progress"] = 0 };
    }

    /// <summary>getMissionReward [tid] -> P_MissionReward: the reward, and the mission gives way to those
    /// that need it (tid_need).</summary>
    static Reply MissionReward(Profile p, JsonArray a)
    {
        int tid = ShopN(a[0]);
        var m = p.Missions.FirstOrDefault(x => ShopN(x["tid"]) == tid);
        if (m == null || ShopN(m["finished"]) != 1) return Reply.Fail("mission not finished");
        var row = MissionRowOf(tid);
        ShopPay(p, "", row.reward);
        p.Missions.Remove(m);
        foreach (var next in Config.Db.Query<MissionRow>("select * from cfg_mission where tid_need = ?", tid))
            p.Missions.Add(NewMission(next));
        var o = MissionList(p);
        o["get_items"] = Items3(row.reward);
        return o;
    }

    /// <summary>P_DailyMissionList (with gold: P_RefreshDailyMissionByGold); a new server day brings new
    /// slots and clears the day's counts.</summary>
    static JsonObject DailyList(Profile p, int gold = -1)
    {
        if (p.DailyDay != ShopDay())
        {
            p.DailyDay = ShopDay();
            p.DailyDoCount = p.DailyResets = 0;
            DailyNew(p);
        }
        var o = new JsonObject { ["do_count"] = p.DailyDoCount, ["daily_mission"] = C(p.Daily) };
        if (gold >= 0) o["gold"] = gold;
        return o;
    }

    static JsonNode DailySlot(Profile p, int id)
    {
        DailyList(p);
        return p.Daily.FirstOrDefault(d => ShopN(d["id"]) == id);
    }

    static void DailyNew(Profile p)
    {
        p.Daily.Clear();
        for (int i = 0; i < 3; i++) p.Daily.Add(DailyDraw(p));
    }

    /// <summary>A slot: a star drawn by cfg_daily_star.rate, then one of that star's tids.</summary>
    static JsonObject DailyDraw(Profile p)
    {
        var stars = Config.Db.Query<MissionRow>("select star, rate, tids from cfg_daily_star");
        int roll = Random.Shared.Next(stars.Sum(s => s.rate));
        var star = stars.First(s => (roll -= s.rate) < 0);
        var tids = star.tids.Split(',');
        return new JsonObject
        {
            ["id"] = ++p.DailyNextId, ["tid"] = int.Parse(tids[Random.Shared.Next(tids.Length)]), ["star"] = star.star,
            ["received"] = 0, ["get_reward"] = 0, ["finished"] = 0, ["do_number"] = 0,
        };
    }

    /// <summary>getUserStateMission -> StateMissionAndTime: up to three faction missions drawn by weight,
    /// new each server day; refresh_ts is when the next list comes (_D_StateMission counts down to it).</summary>
    static JsonObject StateList(Profile p)
    {
        if (Json.Now >= p.StateMissionsEnd)
        {
            p.StateMissionsEnd = (ShopDay() + 1) * 86400 - 8 * 3600;
            p.StateMissions.Clear();
            foreach (var r in Config.Db.Query<MissionRow>("select tid, weight from cfg_state_mission")
                         .OrderBy(r => -Math.Log(1 - Random.Shared.NextDouble()) / Math.Max(r.weight, 1)).Take(3))
                p.StateMissions.Add(new JsonObject
                {
                    ["start_ts"] = Json.Now, ["finished"] = 0, ["get_reward"] = 0, ["do_number"] = 0, ["tid"] = r.tid,
                });
        }
        return new JsonObject { ["refresh_ts"] = p.StateMissionsEnd, ["state_mission"] = C(p.StateMissions) };
    }
}
