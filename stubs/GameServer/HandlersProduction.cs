// The stand-in game server: resources and production (tax, robots, soldiers, workshop, queues, farm spots).
using System.Text.Json.Nodes;

namespace P16.GameServer;

public static partial class Handlers
{
    static partial void AddProduction()
    {
        // tax (ResInfo, CommandCenterTab2)
        Table["getGovTaxInfo"] = (p, a) => Prod.Tax(p);
        Table["gainTax"] = Prod.GainTax;

        // robots (TalentInfo, _D_BuffBot)
        Table["getUserTalentInfo"] = (p, a) => p.Talents;
        Table["employTalent"] = Prod.EmployTalent;

        // robot factories 21-23 and the workshop 28 (ProduceTeamInfo and its subclasses)
        Table["getSoldierFactoryInfo"] = (p, a) => Prod.Team(p, Prod.I(a, 0));
        Table["getWorkShopInfo"] = (p, a) => Prod.Team(p, 28);
        Table["produceSoldier"] = Prod.ProduceSoldier;
        Table["gainSoldiers"] = (p, a) => Prod.Harvest(p, Prod.I(a, 1), Prod.I(a, 0));
        Table["gainMaterial"] = (p, a) => Prod.Harvest(p, 28, Prod.I(a, 0));
        Table["soldierProFinishNow"] = Prod.FinishNow;
        Table["materialProFinishNow"] = Prod.FinishNow;
        Table["promoteBarrByGold"] = Prod.PromoteBarr;
        Table["promoteWorkShopTeamByGold"] = Prod.PromoteWorkShop;
        Table["soliderTeamFree"] = (p, a) => Prod.Find(p, Prod.I(a, 0)) is { } e
            ? new JsonObject { ["new_id"] = 0, ["soldier_team"] = Prod.Team(p, e.Pos)["produce_team"].DeepClone() }
            : Reply.Fail("no such queue");
        Table["upgradeBarrBuyTime"] = Prod.UpgradeBarrTime;
        Table["produceMaterial"] = (p, a) => Prod.ProduceMaterial(p, Prod.I(a, 0), Prod.I(a, 1), 0);
        Table["prepareToProduce"] = (p, a) => Prod.ProduceMaterial(p, Prod.I(a, 0), Prod.I(a, 1), Prod.I(a, 2));
        // [itemId, type, 1, teamId] speeds up a production queue; other shapes (the build queue's
        // [itemId, a, 100, teamId]) go to the handler that was there before.
        var buildSpeedUp = Table.GetValueOrDefault("useAccTimeItem");
        Table["useAccTimeItem"] = (p, a) => Prod.I(a, 2) == 1 ? Prod.SpeedUpByItem(p, a)
            : buildSpeedUp != null ? buildSpeedUp(p, a) : Reply.Fail("not implemented: useAccTimeItem");

        // resource spots near the base (FarmResControl, _PlnDlg_farmRes, _FarmResLoading)
        Table["getUserTerrain"] = (p, a) => Prod.Farm(p);
        Table["startUserResProduce"] = Prod.StartFarm;
        Table["gainUserMapRes"] = Prod.GainFarm;
    }
}

file sealed class Barr { public int barr_lv { get; set; } public int barr_speed { get; set; } public int barr_max { get; set; } public int free_queue { get; set; } }
file sealed class GoldBarr { public int g_lv { get; set; } public int g_add_max { get; set; } public int need_gold { get; set; } }
file sealed class BarrUp { public int lv { get; set; } public int ulv { get; set; } public int total_ts { get; set; } public string need_item { get; set; } }
file sealed class WorkShop { public int team_type { get; set; } public string product_need { get; set; } public int produce_time { get; set; } public int graph_qua { get; set; } }
file sealed class Talent { public int id { get; set; } public int talent { get; set; } public int buff { get; set; } public int need_gold { get; set; } public int time { get; set; } public int first_time { get; set; } }
file sealed class ItemRow { public int itemid { get; set; } public int qua { get; set; } public int use_num { get; set; } public int type { get; set; } }
file sealed class Price { public int price { get; set; } }
file sealed class LvRes { public int output_hour { get; set; } }
file sealed class MapRes { public int resid { get; set; } public int need_ts { get; set; } public string output { get; set; } public string cost { get; set; } }

/// <summary>The rules of the production requests; costs, levels and times from the config data.</summary>
file static class Prod
{
    public static int I(JsonArray a, int i) =>
        a.Count > i && a[i] != null && int.TryParse(a[i].ToString(), out int v) ? v : 0;

    static T Row<T>(string sql, params object[] args) where T : new() => Config.Db.Query<T>(sql, args).FirstOrDefault();

    static int Lv(Profile p, int pos) =>
        p.Buildings.Where(b => (int)N(b["building_pos"]) == pos).Select(b => (int)N(b["building_level"])).FirstOrDefault();

    /// <summary>A number of a profile's JSON, whichever number type it was stored as.</summary>
    public static long N(JsonNode n) => n == null ? 0 : long.Parse(n.ToJsonString());

    static int Gold(Profile p) => (int)N(p.Player["ugold"]);

    static readonly string[] ResKeys = { null, "num_metal", "num_crystal", "num_energy" };

    /// <summary>How many of an item the account holds: resources 1-3, gold 10, stamina 13, else the bag.</summary>
    public static long Has(Profile p, int id) => id switch
    {
        >= 1 and <= 3 => N(p.Res[ResKeys[id]]),
        10 => Gold(p),
        13 => (int)N(p.Player["u_tili"]),
        _ => p.Items.Where(i => (int)N(i["itemid"]) == id).Select(i => (int)N(i["count"])).FirstOrDefault(),
    };

    /// <summary>Adds (or with a negative count takes) an item where the client keeps it.</summary>
    public static void Give(Profile p, int id, int count)
    {
        if (id is >= 1 and <= 3) { p.Res[ResKeys[id]] = (int)(N(p.Res[ResKeys[id]]) + count); return; }
        if (id == 10) { p.Player["ugold"] = Gold(p) + count; return; }
        if (id == 13) { p.Player["u_tili"] = (int)N(p.Player["u_tili"]) + count; return; }
        if (id == 301) return; // soldiers go to a factory (gainSoldiers)
        var row = p.Items.FirstOrDefault(i => (int)N(i["itemid"]) == id);
        if (row == null) p.Items.Add(new JsonObject { ["itemid"] = id, ["count"] = count, ["show_seq"] = 0 });
        else if (N(row["count"]) + count > 0) row["count"] = (int)N(row["count"]) + count;
        else p.Items.Remove(row);
    }

    static IEnumerable<(int id, int count)> Parse(string items) =>
        string.IsNullOrEmpty(items) ? [] : items.Split(',').Select(s => s.Split('|')).Select(s => (int.Parse(s[0]), int.Parse(s[1])));

    /// <summary>The first item of a list the account lacks, or 0 when it holds all.</summary>
    static int Lacking(Profile p, string items) => Parse(items).Where(i => Has(p, i.id) < i.count).Select(i => i.id).FirstOrDefault();

    static void GiveAll(Profile p, string items, int sign = 1)
    {
        foreach (var (id, count) in Parse(items)) Give(p, id, sign * count);
    }

    // ---- tax: a charge per hour, at most 12; a charge is an hour of the mines' output ----

    public static JsonObject Tax(Profile p)
    {
        long now = Json.Now;
        if (p.TaxCount >= 12) p.TaxTs = now;
        while (p.TaxCount < 12 && now >= p.TaxTs + 3600) { p.TaxCount++; p.TaxTs += 3600; }
        if (p.TaxCount >= 12) p.TaxTs = now;
        return new JsonObject
        {
            ["free_count"] = p.TaxCount, ["left_time"] = p.TaxCount >= 12 ? 0 : (int)(p.TaxTs + 3600 - now), ["last_ts"] = p.TaxTs,
        };
    }

    public static Reply GainTax(Profile p, JsonArray a)
    {
        Tax(p);
        if (p.TaxCount == 0) return Reply.Fail("no tax to collect yet");
        // the resource robot adds buff/100 percent while hired
        var robot = p.Talents.FirstOrDefault(t => (int)N(t["talent"]) == 1 && N(t["end_ts"]) > Json.Now);
        int buff = robot == null ? 0 : Row<Talent>("select * from cfg_talent where id = ?", (int)N(robot["id"]))?.buff ?? 0;
        var got = new List<string>();
        for (int type = 1; type <= 3; type++)
        {
            long hour = p.Buildings.Where(b => (int)N(b["building_type"]) == type && (int)N(b["is_unlock"]) == 1)
                .Sum(b => (long)(Row<LvRes>("select output_hour from cfg_lv_res where building_type = ? and building_level = ?",
                    type, (int)N(b["building_level"]))?.output_hour ?? 0));
            int n = (int)(hour * p.TaxCount + hour * p.TaxCount * buff / 10000);
            Give(p, type, n);
            got.Add(type + "|" + n);
        }
        p.TaxCount = 0;
        return new JsonObject { ["u_tax"] = Tax(p), ["get_res"] = string.Join(",", got) };
    }

    // ---- robots: cfg_talent; the first hire of an id is free for first_time, later ones cost need_gold ----

    public static Reply EmployTalent(Profile p, JsonArray a)
    {
        var cfg = Row<Talent>("select * from cfg_talent where id = ?", I(a, 0));
        if (cfg == null) return Reply.Fail("no such robot");
        var t = p.Talents.OfType<JsonObject>().FirstOrDefault(x => (int)N(x["talent"]) == cfg.talent);
        if (t == null)
            p.Talents.Add(t = new JsonObject { ["uid"] = p.Uid, ["talent"] = cfg.talent, ["id"] = 0, ["end_ts"] = 0, ["history_ids"] = "" });
        var history = ((string)t["history_ids"]).Split(',', StringSplitOptions.RemoveEmptyEntries).ToList();
        bool free = !history.Contains(cfg.id.ToString());
        if (!free && Gold(p) < cfg.need_gold) return Reply.Fail("not enough gold");
        if (!free) Give(p, 10, -cfg.need_gold);
        else history.Add(cfg.id.ToString());
        t["id"] = cfg.id;
        t["end_ts"] = Json.Now + (free ? cfg.first_time : cfg.time);
        t["history_ids"] = string.Join(",", history);
        return t;
    }

    // ---- production queues ----

    public static JsonObject Team(Profile p, int pos)
    {
        p.Produce.TryGetValue(pos, out var q);
        long now = Json.Now;
        return new JsonObject
        {
            ["promote_lv"] = q?.Promote ?? 0, ["barr_time_lv"] = p.BarrTimeLv,
            ["produce_team"] = new JsonArray(q?.Entries.Select(e => (JsonNode)e.ToJson(now)).ToArray() ?? []),
        };
    }

    public static ProduceEntry Find(Profile p, int id) => p.Produce.Values.SelectMany(q => q.Entries).FirstOrDefault(e => e.Id == id);

    static ProduceEntry Start(Profile p, int pos, int pid, int count, int seconds)
    {
        var e = new ProduceEntry { Id = p.NextProduceId(), Pos = pos, Pid = pid, Count = count, Total = seconds, End = Json.Now + seconds };
        p.Produce[pos].Entries.Add(e);
        return e;
    }

    static int BarrCapacity(Profile p, int pos, Barr barr) => barr.barr_max +
        Config.Db.Query<GoldBarr>("select * from cfg_lv_gold_barr where g_lv <= ?", p.Produce[pos].Promote).Sum(g => g.g_add_max);

    /// <summary>produceSoldier [minutes, pos]: barr_speed soldiers a minute for 1 energy per 10 soldiers.</summary>
    public static Reply ProduceSoldier(Profile p, JsonArray a)
    {
        int minutes = I(a, 0), pos = I(a, 1);
        if (pos is < 21 or > 23) return Reply.Fail("no such robot factory");
        var barr = Row<Barr>("select * from cfg_lv_barr where barr_lv = ?", Lv(p, pos));
        if (barr == null) return Reply.Fail("the robot factory is not built");
        int maxMinutes = (Row<BarrUp>("select * from cfg_lv_barr_upgrade where lv = ?", p.BarrTimeLv)?.total_ts ?? 300) / 60;
        if (minutes < 1 || minutes > maxMinutes) return Reply.Fail("invalid recruiting time");
        var q = p.Produce[pos];
        if (q.Entries.Count >= barr.free_queue + q.Promote) return Reply.Fail("no free queue");
        int count = minutes * barr.barr_speed, energy = count / 10;
        int held = (int)N(p.Soldiers.First(s => (int)N(s["building_pos"]) == pos)["soldier_count"]);
        if (held + q.Entries.Sum(e => e.Count) + count > BarrCapacity(p, pos, barr)) return Reply.Fail("the barracks are full");
        if (Has(p, 3) < energy) return Reply.Fail("not enough energy");
        Give(p, 3, -energy);
        var e = Start(p, pos, 0, count, minutes * 60);
        return new JsonObject { ["need_items"] = "3|" + energy, ["pro_info"] = e.ToJson(Json.Now) };
    }

    /// <summary>gainSoldiers [id, pos] / gainMaterial [id]: a finished entry's output to the account;
    /// id 0 takes every finished entry of the building (the tip over it, BuildingItem.OnClickTip).</summary>
    public static Reply Harvest(Profile p, int pos, int id)
    {
        long now = Json.Now;
        var all = id != 0 ? p.Produce.Values.SelectMany(q => q.Entries).Where(e => e.Id == id).ToList()
            : p.Produce.TryGetValue(pos, out var q0) ? q0.Entries.ToList() : [];
        if (id != 0 && all.Count == 0) return Reply.Fail("no such queue");
        var got = new List<string>();
        int soldiers = 0;
        foreach (var e in all)
        {
            e.Advance(now);
            string part = "";
            if (e.Out.Length > 0) { part = e.Out; e.Out = ""; }
            else if (e.Finished(now))
            {
                part = e.Pid + "|" + e.Count;
                p.Produce[e.Pos].Entries.Remove(e);
            }
            if (part.Length == 0) continue;
            pos = e.Pos;
            if (pos == 28) { GiveAll(p, part); got.Add(part); }
            else soldiers += e.Count;
        }
        if (got.Count == 0 && soldiers == 0) return Reply.Fail("not finished yet");
        if (soldiers > 0)
        {
            var s = p.Soldiers.First(x => (int)N(x["building_pos"]) == pos);
            s["soldier_count"] = (int)N(s["soldier_count"]) + soldiers;
            got.Add("301|" + soldiers);
        }
        return new JsonObject { ["get_items"] = string.Join(",", got), ["guid"] = 0 };
    }

    /// <summary>Gold for the time left: a gold a minute for soldiers, two for materials (DataItem.GetGoldConsumeBuyTime).</summary>
    static int FinishPrice(ProduceEntry e, long now) => (int)Math.Ceiling(Math.Max(0, e.End - now) / 60.0) * (e.Pos == 28 ? 2 : 1);

    public static Reply FinishNow(Profile p, JsonArray a)
    {
        var e = Find(p, I(a, 0));
        if (e == null) return Reply.Fail("no such queue");
        long now = Json.Now;
        e.Advance(now);
        int gold = FinishPrice(e, now);
        if (Gold(p) < gold) return Reply.Fail("not enough gold");
        Give(p, 10, -gold);
        e.End = Math.Min(e.End, now);
        return new JsonObject { ["gold"] = gold, ["new_id"] = 0 };
    }

    /// <summary>useAccTimeItem [itemId, 1 = own item / 2 = buy it, 1, id]: the item's use_num seconds off.</summary>
    public static Reply SpeedUpByItem(Profile p, JsonArray a)
    {
        int itemId = I(a, 0);
        var e = Find(p, I(a, 3));
        var item = Row<ItemRow>("select * from cfg_item where itemid = ?", itemId);
        if (e == null || item == null) return Reply.Fail("no such queue");
        int gold = 0;
        if (I(a, 1) == 1)
        {
            if (Has(p, itemId) < 1) return Reply.Fail("no such item");
            Give(p, itemId, -1);
        }
        else
        {
            gold = Row<Price>("select price from cfg_item_price where itemid = ?", itemId)?.price ?? 0;
            if (gold <= 0) return Reply.Fail("this item is not sold");
            if (Gold(p) < gold) return Reply.Fail("not enough gold");
            Give(p, 10, -gold);
        }
        e.End = Math.Max(Json.Now, e.End - item.use_num);
        return new JsonObject { ["gold"] = gold, ["soldier_team"] = Team(p, e.Pos)["produce_team"].DeepClone() };
    }

    /// <summary>promoteBarrByGold [pos]: the next queue at cfg_lv_gold_barr's need_gold.</summary>
    public static Reply PromoteBarr(Profile p, JsonArray a)
    {
        int pos = I(a, 0);
        if (pos is < 21 or > 23) return Reply.Fail("no such robot factory");
        var next = Row<GoldBarr>("select * from cfg_lv_gold_barr where g_lv = ?", p.Produce[pos].Promote + 1);
        if (next == null) return Reply.Fail("no more queues");
        if (Gold(p) < next.need_gold) return Reply.Fail("not enough gold");
        Give(p, 10, -next.need_gold);
        p.Produce[pos].Promote++;
        return new JsonObject { ["gold"] = next.need_gold, ["get_items"] = "" };
    }

    /// <summary>promoteWorkShopTeamByGold [28]: 500, 2000 and 10000 gold for the three extra queues
    /// (ProduceTeamInfo.GetWorkShopIncreaseTeamPrice).</summary>
    public static Reply PromoteWorkShop(Profile p, JsonArray a)
    {
        var q = p.Produce[28];
        int[] prices = { 500, 2000, 10000 };
        if (q.Promote >= prices.Length) return Reply.Fail("no more queues");
        int gold = prices[q.Promote];
        if (Gold(p) < gold) return Reply.Fail("not enough gold");
        Give(p, 10, -gold);
        q.Promote++;
        return new JsonObject { ["gold"] = gold, ["get_items"] = "" };
    }

    /// <summary>upgradeBarrBuyTime: the next cfg_lv_barr_upgrade level for its need_item (crystal),
    /// with the token 10031 the client adds.</summary>
    public static Reply UpgradeBarrTime(Profile p, JsonArray a)
    {
        var next = Row<BarrUp>("select * from cfg_lv_barr_upgrade where lv = ?", p.BarrTimeLv + 1);
        if (next == null) return Reply.Fail("the recruiting time is at its top");
        if ((int)N(p.Player["ulevel"]) < next.ulv) return Reply.Fail("commander level too low");
        var cost = next.need_item.Split('|');
        int amount = int.Parse(cost[1]);
        if (Has(p, 2) < amount) return Reply.Fail("not enough crystal");
        Give(p, 2, -amount);
        Give(p, 10031, 1);
        p.BarrTimeLv++;
        return null;
    }

    /// <summary>produceMaterial [graphId, type] (teamId 0) / prepareToProduce [graphId, type, teamId]:
    /// a blueprint of the type's quality and its product_need make one material of that quality.</summary>
    public static Reply ProduceMaterial(Profile p, int graphId, int type, int teamId)
    {
        var cfg = Row<WorkShop>("select * from cfg_work_shop where team_type = ?", type);
        var graph = Row<ItemRow>("select * from cfg_item where itemid = ?", graphId);
        if (cfg == null || graph == null || graph.qua != cfg.graph_qua) return Reply.Fail("no such blueprint");
        int time = Handlers.ActRunning(2014) ? cfg.produce_time / 2 : cfg.produce_time; // workshop speed-up activity (_MatProduceItem)
        var q = p.Produce[28];
        ProduceEntry slot = null;
        if (teamId != 0)
        {
            slot = q.Entries.FirstOrDefault(e => e.Id == teamId);
            if (slot == null || slot.Pre != null) return Reply.Fail("this queue can't take a pre-order");
        }
        else if (q.Entries.Count >= Lv(p, 28) + q.Promote) return Reply.Fail("no free queue");
        string need = cfg.product_need + "," + graphId + "|1";
        if (Lacking(p, need) is int lack and > 0) return Reply.Fail(lack == graphId ? "not enough blueprints" : "not enough resources");
        var mat = Config.Db.Query<ItemRow>("select * from cfg_item where itemid > 1000 and itemid < 2000 order by qua = ? desc, itemid", cfg.graph_qua).FirstOrDefault();
        if (mat == null) return Reply.Fail("no such material");
        GiveAll(p, need, -1);
        if (slot != null)
            slot.Pre = new JsonObject { ["out_put_type"] = mat.itemid, ["out_put_count"] = 1, ["total_time"] = time };
        else slot = Start(p, 28, mat.itemid, 1, time);
        return new JsonObject { ["need_items"] = need, ["pro_info"] = slot.ToJson(Json.Now) };
    }

    // ---- resource spots near the base: one per cfg_user_map_res row ----

    public static JsonArray Farm(Profile p)
    {
        if (p.FarmRes == null)
        {
            p.FarmRes = new JsonArray();
            foreach (var r in Config.Db.Query<MapRes>("select * from cfg_user_map_res order by resid"))
                p.FarmRes.Add(new JsonObject
                {
                    ["id"] = p.FarmRes.Count + 1, ["uid"] = p.Uid, ["resid"] = r.resid, ["status"] = 0,
                    ["start_ts"] = 0, ["finish_ts"] = 0, ["refresh_ts"] = Json.Now + 86400,
                });
        }
        return p.FarmRes;
    }

    static JsonObject Spot(Profile p, int id) => Farm(p).OfType<JsonObject>().FirstOrDefault(f => (int)N(f["id"]) == id);

    /// <summary>startUserResProduce [id]: pays the spot's cost and gathers for need_ts seconds.</summary>
    public static Reply StartFarm(Profile p, JsonArray a)
    {
        var f = Spot(p, I(a, 0));
        if (f == null || (int)N(f["status"]) != 0) return Reply.Fail("this spot is busy");
        var cfg = Row<MapRes>("select * from cfg_user_map_res where resid = ?", (int)N(f["resid"]));
        if (Lacking(p, cfg.cost) > 0) return Reply.Fail("not enough resources");
        GiveAll(p, cfg.cost, -1);
        long now = Json.Now;
        f["status"] = 1; f["start_ts"] = now; f["finish_ts"] = now + cfg.need_ts; f["refresh_ts"] = now + cfg.need_ts;
        return null;
    }

    /// <summary>gainUserMapRes [id] -> "id|count" of the output; the spot is idle again.</summary>
    public static Reply GainFarm(Profile p, JsonArray a)
    {
        var f = Spot(p, I(a, 0));
        if (f == null || (int)N(f["status"]) != 1 || N(f["finish_ts"]) > Json.Now) return Reply.Fail("nothing to harvest yet");
        var cfg = Row<MapRes>("select * from cfg_user_map_res where resid = ?", (int)N(f["resid"]));
        GiveAll(p, cfg.output);
        f["status"] = 0; f["start_ts"] = 0; f["finish_ts"] = 0; f["refresh_ts"] = Json.Now + 86400;
        return Reply.Of(1, cfg.output);
    }
}
