// The stand-in game server: research in the tech centre (TechProduceInfo, TechInfo, _TechProduceListItem).
using System.Text.Json.Nodes;

namespace P16.GameServer;

/// <summary>A cfg_tech row: one research step takes needtime seconds and costs needitem ("id|count,...");
/// totalstep steps finish the tech.</summary>
public sealed class TechRow
{
    public int tid { get; set; }
    public string blvneed { get; set; }
    public string tidneed { get; set; }
    public int needtime { get; set; }
    public string needitem { get; set; }
    public int totalstep { get; set; }
}

public static partial class Handlers
{
    static partial void AddTech()
    {
        Table["getTechFactoryInfo"] = (p, a) => new JsonObject
        {
            ["promote_lv"] = 0, ["barr_time_lv"] = 0,
            ["produce_team"] = new JsonArray(p.TechTeam.Select(t => (JsonNode)t.ToJson()).ToArray()),
        };
        Table["produceTech"] = ProduceTech;
        Table["gainTech"] = GainTech;
        Table["techProFinishNow"] = TechProFinishNow;
        Table["techTalentAcc"] = TechTalentAcc;
    }

    /// <summary>produceTech [tid] -> P_ProduceResult {need_items, pro_info}: spends the step's cost, starts the step.</summary>
    private static Reply ProduceTech(Profile p, JsonArray a)
    {
        int tid = (int)TechN(a[0]);
        var row = Config.Db.Query<TechRow>("select * from cfg_tech where tid = ?", tid).FirstOrDefault();
        if (row == null) return Reply.Fail("no such tech");
        if (p.TechTeam.Count > 0) return Reply.Fail("no free research queue");
        if (TechOf(p, tid) is { } t && TechN(t["finished"]) == 1) return Reply.Fail("tech already researched");
        int lv = p.Buildings.Where(b => TechN(b["building_pos"]) == 6).Select(b => (int)TechN(b["building_level"])).FirstOrDefault();
        bool preDone = string.IsNullOrEmpty(row.tidneed) ||
                       row.tidneed.Split('|').All(n => TechOf(p, int.Parse(n)) is { } d && TechN(d["finished"]) == 1);
        if (lv < int.Parse(row.blvneed.Split('|')[1]) || !preDone) return Reply.Fail("tech locked");
        var cost = TechCost(row.needitem);
        foreach (var (id, count) in cost)
            if (TechHas(p, id) < count) return Reply.Fail("not enough " + id);
        foreach (var (id, count) in cost)
        {
            if (id <= 3) p.Res[TechResKey(id)] = TechHas(p, id) - count;
            else p.Items.First(i => TechN(i["itemid"]) == id)["count"] = (int)(TechHas(p, id) - count);
        }
        var task = new TechTask { Id = p.NextTechTaskId++, Tid = tid, TotalTime = row.needtime, End = Json.Now + row.needtime };
        p.TechTeam.Add(task);
        return new JsonObject { ["need_items"] = row.needitem, ["pro_info"] = task.ToJson() };
    }

    /// <summary>gainTech [teamId] -> P_HarvestTech {tstep, finished, ts}: a finished step raises the tech's step,
    /// and the last step finishes it.</summary>
    private static Reply GainTech(Profile p, JsonArray a)
    {
        var task = p.TechTeam.Find(t => t.Id == (int)TechN(a[0]));
        if (task == null) return Reply.Fail("no such research");
        if (task.End > Json.Now) return Reply.Fail("research not finished");
        p.TechTeam.Remove(task);
        var row = Config.Db.Query<TechRow>("select * from cfg_tech where tid = ?", task.Tid).First();
        var tech = TechOf(p, task.Tid);
        if (tech == null) p.Techs.Add(tech = new JsonObject { ["tid"] = task.Tid, ["tstep"] = 0, ["finished"] = 0, ["ts"] = 0 });
        int step = (int)TechN(tech["tstep"]) + 1;
        tech["tstep"] = step;
        tech["finished"] = step >= row.totalstep ? 1 : 0;
        tech["ts"] = Json.Now;
        return new JsonObject { ["tstep"] = C(tech["tstep"]), ["finished"] = C(tech["finished"]), ["ts"] = C(tech["ts"]) };
    }

    /// <summary>techProFinishNow [id] -> P_ProduceSpeedup {gold, new_id}: gold as DataItem.GetGoldConsumeBuyTime
    /// prices a tech queue (2 a started minute).</summary>
    private static Reply TechProFinishNow(Profile p, JsonArray a)
    {
        var task = p.TechTeam.Find(t => t.Id == (int)TechN(a[0]));
        if (task == null) return Reply.Fail("no such research");
        long left = Math.Max(task.End - Json.Now, 0);
        int gold = (int)Math.Ceiling(Math.Ceiling(left / 60f) * 2);
        if (TechN(p.Player["ugold"]) < gold) return Reply.Fail("not enough gold");
        p.Player["ugold"] = (int)TechN(p.Player["ugold"]) - gold;
        task.End = Json.Now;
        return new JsonObject { ["gold"] = gold, ["new_id"] = 0 };
    }

    /// <summary>techTalentAcc [teamId]: the running research robot (talent 2 of p.Talents) cuts the
    /// step by its cfg_talent buff seconds, once a step; the client then re-reads the queue.</summary>
    private static Reply TechTalentAcc(Profile p, JsonArray a)
    {
        var task = p.TechTeam.Find(t => t.Id == (int)TechN(a[0]));
        if (task == null) return Reply.Fail("no such research");
        var robot = p.Talents.FirstOrDefault(t => TechN(t["talent"]) == 2 && TechN(t["end_ts"]) > Json.Now);
        if (robot == null) return Reply.Fail("no research robot");
        if (task.TalentId != 0) return Reply.Fail("the robot already sped up this step");
        int buff = Config.Db.ExecuteScalar<int>("select buff from cfg_talent where id = ?", (int)TechN(robot["id"]));
        task.TalentId = (int)TechN(robot["id"]);
        task.End -= buff;
        return null;
    }

    /// <summary>A number of a JSON node, whichever integer type it was stored with.</summary>
    private static long TechN(JsonNode n) => long.Parse(n.ToString());

    private static JsonNode TechOf(Profile p, int tid) => p.Techs.FirstOrDefault(t => TechN(t["tid"]) == tid);

    private static List<(int id, int count)> TechCost(string items) => string.IsNullOrEmpty(items) ? new()
        : items.Split(',').Select(s => s.Split('|')).Select(s => (int.Parse(s[0]), int.Parse(s[1]))).ToList();

    private static string TechResKey(int id) => id == 1 ? "num_metal" : id == 2 ? "num_crystal" : "num_energy";

    /// <summary>How much of an item the profile holds: resources 1-3, else the bag.</summary>
    private static long TechHas(Profile p, int id) => id <= 3 ? TechN(p.Res[TechResKey(id)])
        : p.Items.Where(i => TechN(i["itemid"]) == id).Select(i => TechN(i["count"])).FirstOrDefault();
}
