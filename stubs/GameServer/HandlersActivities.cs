// The stand-in game server: the activity centre, activity 2019's mission rewards, commander exp and level-up.
using System.Text.Json.Nodes;

namespace P16.GameServer;

public static partial class Handlers
{
    /// <summary>
    /// The activities run here: only those whose ActInfo_ and page classes the client holds (ActivityManager,
    /// _D_Activity), and that cfg_act names. Each runs for days from `from` days after today's start (server
    /// day); from 0 is running now (in_act), later ones are coming (future_act). 2019: missions; 2006: gold
    /// bought comes doubled (nothing can be bought here); 2014: the workshop at half time; 2012: battle speed-up.
    /// </summary>
    private static readonly (int aid, int from, int days)[] ActPlan = { (2019, 0, 7), (2006, 0, 7), (2014, 0, 7), (2012, 7, 7) };

    static partial void AddActivities()
    {
        Table["getActList"] = (p, a) => new JsonObject { ["in_act"] = ActList(p, false), ["future_act"] = ActList(p, true) };
        Table["getActDetail"] = (p, a) => ActRunning(ShopN(a[0])) ? ActInfo(p, ShopN(a[0])) : Reply.Fail("no such activity");
        Table["getAct2019Reward"] = Act2019Reward;
        // activity 2019's mission kinds (cfg_act_2019.mission_group): 1 building upgrades started, 2 taxes collected, 3 shop goods bought
        ActCount("doBuildingLvUp", 1);
        ActCount("gainTax", 2);
        ActCount("buyVipShopItem", 3);
    }

    private sealed class ActMissionRow
    {
        public int tid { get; set; }
        public int mission_group { get; set; }
        public string mission_finish { get; set; }
        public string reward_0 { get; set; }
        public string reward_1 { get; set; }
        public string reward_2 { get; set; }
    }

    private sealed class ActRoleRow
    {
        public int role_exp { get; set; }
        public int remind { get; set; }
        public string reward { get; set; }
    }

    private static bool ActNamed(int aid) => Config.Db.ExecuteScalar<int>("select count(*) from cfg_act where aid = ?", aid) > 0;

    /// <summary>Whether an activity is running now (the double activities' rules test this).</summary>
    public static bool ActRunning(int aid) => ActPlan.Any(x => x.aid == aid && x.from == 0) && ActNamed(aid);

    private static JsonArray ActList(Profile p, bool coming) => new(ActPlan
        .Where(x => (x.from > 0) == coming && ActNamed(x.aid)).Select(x => (JsonNode)ActInfo(p, x.aid)).ToArray());

    /// <summary>P_ActivityInfo; avalue values are scalar (2019's missions and 2006's data as JSON text).</summary>
    private static JsonObject ActInfo(Profile p, int aid)
    {
        var x = ActPlan.First(e => e.aid == aid);
        long start = ShopDay() * 86400 - 8 * 3600 + x.from * 86400L;
        var avalue = new JsonObject();
        bool claimable = false;
        if (aid == 2019 && x.from == 0)
        {
            var ms = Act2019Missions(p);
            claimable = ms.Any(m => m.Finished && !m.Claimed);
            avalue["mission_info"] = new JsonArray(ms.Select(m => (JsonNode)new JsonObject
            {
                ["tid"] = m.Tid, ["finished"] = m.Finished ? 1 : 0, ["do_number"] = m.Finished ? 1 : 0,
                ["get_reward"] = m.Claimed ? 1 : 0, ["mission_desc"] = "", ["reward_item"] = m.Reward,
            }).ToArray()).ToJsonString(Json.Options);
        }
        if (aid == 2006 && x.from == 0)
            avalue["data"] = new JsonObject { ["pay_gold"] = 0, ["pay_rate"] = 100 }.ToJsonString(Json.Options);
        return new JsonObject
        {
            ["aid"] = aid, ["startts"] = start, ["endts"] = start + x.days * 86400L - 1, ["status"] = x.from == 0,
            ["can_get_reward"] = claimable, ["get_all_reward"] = false, ["avalue"] = avalue, ["rewards"] = new JsonArray(),
        };
    }

    /// <summary>The profile's 2019 missions, dealt once from cfg_act_2019: each gets one of its three rewards at random.</summary>
    private static List<Act2019Mission> Act2019Missions(Profile p)
    {
        if (p.Act2019.Count == 0)
            foreach (var r in Config.Db.Query<ActMissionRow>("select * from cfg_act_2019 order by tid"))
            {
                var rewards = new[] { r.reward_0, r.reward_1, r.reward_2 }.Where(s => !string.IsNullOrEmpty(s)).ToArray();
                p.Act2019.Add(new Act2019Mission
                {
                    Tid = r.tid, Need = int.Parse(r.mission_finish), Reward = rewards.Length == 0 ? "" : rewards[Random.Shared.Next(rewards.Length)],
                });
            }
        return p.Act2019;
    }

    /// <summary>Counts a request's successes toward the 2019 missions of a group; a mission that gets
    /// finished is told by push ActUpdate (2043) with the aid, which makes the client fetch getActDetail.</summary>
    private static void ActCount(string name, int group)
    {
        var inner = Table[name];
        var tids = Config.Db.Query<ActMissionRow>("select tid from cfg_act_2019 where mission_group = ?", group).Select(r => r.tid).ToHashSet();
        Table[name] = (p, a) =>
        {
            var r = inner(p, a);
            if ((r == null || r.Array[0]?.GetValue<int>() == 1) && ActRunning(2019))
            {
                bool done = false;
                foreach (var m in Act2019Missions(p).Where(m => tids.Contains(m.Tid) && !m.Finished))
                    done |= ++m.Done >= m.Need;
                if (done) p.Push(2043, "2019");
            }
            return r;
        };
    }

    /// <summary>getAct2019Reward [tid] -> P_ActCommonReward: a finished mission's reward, once; push ActAward
    /// (2047) makes the client fetch the activity again.</summary>
    private static Reply Act2019Reward(Profile p, JsonArray a)
    {
        int tid = ShopN(a[0]);
        var m = ActRunning(2019) ? Act2019Missions(p).FirstOrDefault(e => e.Tid == tid) : null;
        if (m == null) return Reply.Fail("no such mission");
        if (!m.Finished) return Reply.Fail("mission not finished");
        if (m.Claimed) return Reply.Fail("reward already claimed");
        m.Claimed = true;
        ShopPay(p, "", m.Reward);
        p.Push(2047, "2019");
        return new JsonObject
        {
            ["get_items"] = new JsonArray(ShopParse(m.Reward).Select(i => (JsonNode)new JsonObject { ["itemid"] = i.id, ["count"] = i.count }).ToArray()),
            ["get_ships"] = new JsonArray(), ["get_equips"] = new JsonArray(),
        };
    }

    /// <summary>
    /// Commander exp (item 11): role_exp of cfg_lv_role is the exp from a level to the next, and the top row's
    /// level keeps what is over. The new level's reward is given when it reminds (the client adds it too,
    /// PlayerInfo.CompareLv). Push 2024 "level,exp" tells the client, which shows the level-up dialogs.
    /// </summary>
    public static void CommanderExp(Profile p, int n)
    {
        int lv0 = ShopN(p.Player["ulevel"]), lv = lv0, exp = ShopN(p.Player["uexp"]) + n;
        ActRoleRow Role(int l) => Config.Db.Query<ActRoleRow>("select * from cfg_lv_role where role_lv = ?", l).FirstOrDefault();
        for (var row = Role(lv); row != null && exp >= row.role_exp && Role(lv + 1) is { } next; row = next)
        {
            exp -= row.role_exp;
            lv++;
        }
        p.Player["ulevel"] = lv;
        p.Player["uexp"] = exp;
        if (lv != lv0 && Role(lv) is { remind: 1 } top) ShopPay(p, "", top.reward);
        p.Push(2024, $"{lv},{exp}");
    }
}
