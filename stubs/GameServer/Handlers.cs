// The stand-in game server: the RPC handlers, one per request name.
using System.Text.Json.Nodes;

namespace P16.GameServer;

/// <summary>
/// A handler's answer: the whole JSON array the client reads. A handler returns its data (a JsonNode,
/// sent as [1,data]; null gives [1]) or, for the flat shapes and failures, Reply.Of(code, ...).
/// </summary>
public sealed class Reply(JsonArray array)
{
    public readonly JsonArray Array = array;

    /// <summary>The array [items...]; an item that belongs to a profile is copied.</summary>
    public static Reply Of(params JsonNode[] items) =>
        new(new JsonArray(items.Select(i => i?.Parent != null ? i.DeepClone() : i).ToArray()));
    public static Reply Fail(string msg) => Of(0, msg);

    public static implicit operator Reply(JsonNode data) => data == null ? Of(1) : Of(1, data);
    public static implicit operator Reply(int data) => Of(1, data);
    public static implicit operator Reply(long data) => Of(1, data);
}

/// <summary>
/// name -> handler(profile, args). args is the params array the client sent. To add a request, add
/// a line to Table; an unknown name answers [0,"not implemented: name"] and is logged.
/// A profile node returned as data is copied; one put inside a new object must be copied with C(node).
/// </summary>
public static partial class Handlers
{
    // Each job area adds its requests to Table in its own file (Handlers<Area>.cs).
    static Handlers()
    {
        AddCity(); AddProduction(); AddFleet(); AddTech(); AddWorld(); AddBattle(); AddMail();
        AddChat(); AddMissions(); AddShop(); AddActivities(); AddPlayer(); AddGuide();
    }
    static partial void AddCity(); static partial void AddProduction(); static partial void AddFleet();
    static partial void AddTech(); static partial void AddWorld(); static partial void AddBattle();
    static partial void AddMail(); static partial void AddChat(); static partial void AddMissions();
    static partial void AddShop(); static partial void AddActivities(); static partial void AddPlayer();
    static partial void AddGuide(); static partial void Done(Profile p, string func, Reply r);

    public static readonly Dictionary<string, Func<Profile, JsonArray, Reply>> Table = new()
    {
        // account, start-up (_Login, P_Recomend, _NewAccount, TimeManager)
        ["updateDeviceInfo"] = (p, a) => null,
        ["getUnixTimeStamp"] = (p, a) => Reply.Of(1, Json.Now, 8),
        // [1, recommended state 1-3, crystal reward for taking it, suggested commander name]
        ["getRecommendState"] = (p, a) => Reply.Of(1, 1, 0, RandName()),
        ["getRandName"] = (p, a) => Reply.Of(1, RandName()),
        ["createUinfo"] = CreateUinfo,
        ["getServerInfoOpen"] = (p, a) => new JsonObject { ["cdkey_open"] = 1, ["rank_open"] = 0, ["qq"] = "" },
        ["getAppPush"] = (p, a) => p.AppPush,
        ["setAppPush"] = SetAppPush,
        ["switchToCityOrWorld"] = (p, a) => null,

        // player, resources, buildings (Uinfo.InitInfo steps)
        ["getPlayerInfo"] = (p, a) => { World.Ensure(p); return PlayerNow(p); },
        ["getUserResource"] = (p, a) => p.Res,
        ["getGovTaxInfo"] = (p, a) => new JsonObject { ["free_count"] = 0, ["left_time"] = 0, ["last_ts"] = Json.Now },
        ["getBuildingTeamInfo"] = (p, a) => p.BuildingTeams,
        ["getBuildingInfo"] = (p, a) => p.Buildings,
        ["getAutoBuildingLvUpInfo"] = (p, a) => new JsonObject { ["max_count"] = 0, ["left_count"] = 0, ["status"] = false },
        ["getBaseBattleRobBackInfo"] = (p, a) => new JsonObject { ["reward"] = "", ["senior_rebuild_count"] = 0, ["type"] = 0 },
        ["getUserBuffList"] = (p, a) => new JsonArray(),
        ["getDayCount"] = (p, a) => Zeros("share_battle_log_count", "share_spy_count", "share_ship_count", "day_book",
            "state_build", "tili_buy", "mission_reset", "day_rebulid_castle_free"),
        ["getGovRecentMsg"] = (p, a) => new JsonArray(),
        ["getCastleProtectTs"] = (p, a) => p.Player["protect_ts"],

        // missions
        ["getUserMission"] = (p, a) => new JsonObject { ["mission"] = C(p.Missions), ["unlock_value"] = 0, ["min_reward_progress"] = 0 },
        ["getUserStateMission"] = (p, a) => new JsonObject { ["refresh_ts"] = Json.Now, ["state_mission"] = new JsonArray() },

        // production queues: robot factories 21-23, tech centre 6, workshop 28
        ["getSoldierFactoryInfo"] = (p, a) => EmptyProduceTeam(),
        ["getTechFactoryInfo"] = (p, a) => EmptyProduceTeam(),
        ["getWorkShopInfo"] = (p, a) => EmptyProduceTeam(),
        ["getAllSoldiers"] = (p, a) => new JsonObject { ["all_soldiers"] = C(p.Soldiers) },
        ["getUserTalentInfo"] = (p, a) => new JsonArray(),
        ["getTechResearchInfo"] = (p, a) => new JsonObject { ["u_tech"] = C(p.Techs) },

        // bag, ships
        ["getBagAllInfo"] = (p, a) => new JsonObject { ["item"] = C(p.Items), ["equip"] = C(p.Equips), ["max_cell"] = 200 },
        ["getShipYardInfo"] = (p, a) => new JsonObject { ["all_ships"] = C(p.Ships), ["max_ships"] = 20, ["max_fleetCount"] = 1 },
        ["getAllShipEquipInfo"] = (p, a) => p.Equips,
        ["getShipEquipInfo"] = (p, a) => p.Equips,
        ["getShipShopInfo"] = (p, a) => new JsonArray(ShipShop(1), ShipShop(2)),

        // mail
        ["getUserMailInfo"] = (p, a) => new JsonObject
        {
            ["total"] = p.Mails.Count, ["report_unread"] = 0,
            ["sys_unread"] = p.Mails.Count(m => (int)m["isread"] == 0),
        },
        ["getAllMails"] = (p, a) => p.Mails,

        // stages, state, world
        ["getUserRebelInfo"] = (p, a) => new JsonObject { ["cur_rebel"] = 0, ["next_rebel"] = 1 },
        ["getUserRebelStarInfo"] = (p, a) => new JsonArray(),
        ["getStateInfo"] = (p, a) => new JsonObject
        {
            ["auth_name"] = "", ["state_desc"] = "", ["state_lv"] = 1, ["state_rank"] = 1,
            ["state"] = C(p.Player["ustate"]), ["state_exp"] = 0, ["exchange_res"] = "",
        },
        ["getStateStoreInfo"] = (p, a) => new JsonObject
        {
            ["store_info"] = new JsonObject { ["uid"] = p.Uid, ["store_energy"] = 0, ["store_metal"] = 0, ["store_crystal"] = 0 },
            ["exchange_res"] = "", ["exchanger_count"] = 0,
        },
        ["getUserTerrain"] = (p, a) => new JsonArray(),
        ["getMapCollection"] = (p, a) => new JsonArray(),
        ["searchEnableGroupBattle"] = (p, a) => new JsonArray(),
        ["getMyShipBattleInfo"] = (p, a) => new JsonArray(),
        ["getAutoGiveSoldier"] = (p, a) => 0,
        // the World and Galaxy scenes at start: no other planets stand on this server
        ["getLocalMapByPos"] = (p, a) => new JsonArray(),
        ["getAreaMap"] = (p, a) => new JsonArray(),
        ["getMapStep"] = (p, a) => 0,
        ["getWildBattleWinLv"] = (p, a) => 0,
        ["canFreeGotoInner"] = (p, a) => 0,

        // shop, month card, activities, sign-in; payment is not possible here
        ["getUserGiftInfo"] = (p, a) => new JsonObject
        {
            ["gold"] = "0,0", ["cfg_charge"] = 0, ["recharge"] = 0, ["end_ts"] = 0, ["card_end_ts"] = 0,
            ["discount"] = 0, ["rewards"] = "", ["gift_id"] = 0,
        },
        ["getVipShopInfo"] = (p, a) => new JsonObject
        {
            ["shop_info"] = new JsonObject
            {
                ["uid"] = p.Uid, ["refresh_ts"] = NextDay(), ["shop_level"] = 1, ["shop_exp"] = 0, ["need_refresh"] = 0,
                ["buy_gift"] = "", ["buy_rmb_gift"] = "", ["shop_func"] = "",
            },
            ["sell_info"] = new JsonArray(),
        },
        ["getVipShopRefreshTs"] = (p, a) => NextDay(),
        ["getActList"] = (p, a) => new JsonObject { ["in_act"] = new JsonArray(), ["future_act"] = new JsonArray() },
        ["getActDetail"] = (p, a) => Reply.Fail("no such activity"),
        ["getSignInfo"] = (p, a) => new JsonObject { ["left_times"] = 0 },
        ["getTradeCode"] = (p, a) => Reply.Fail("payment unavailable"),
        ["buyVipShopRMBGift"] = (p, a) => Reply.Fail("payment unavailable"),
        ["buyMonthGift"] = (p, a) => Reply.Fail("no month card"),
        ["getCdkeyGift"] = (p, a) => Reply.Fail("invalid code"),
    };

    /// <summary>The answer text for one request: [code, data...], compact JSON ending in ']'.</summary>
    public static string Call(Profile p, string func, JsonArray args)
    {
        Reply r;
        if (!Table.TryGetValue(func, out var h))
        {
            Program.Log($"rpc {func} {args.ToJsonString()} -> not implemented");
            r = Reply.Fail("not implemented: " + func);
        }
        else
        {
            try
            {
                lock (p) { r = h(p, args) ?? Reply.Of(1); Done(p, func, r); FleetRules.Power(p); }
            }
            catch (Exception e)
            {
                Program.Log($"rpc {func} failed: {e}");
                r = Reply.Of(-9, "server exception: " + func);
            }
        }
        return r.Array.ToJsonString(Json.Options);
    }

    /// <summary>createUinfo [name, 1, state 1-3, head 0-4] -> [1, role_create_ts] (_NewAccount).</summary>
    private static Reply CreateUinfo(Profile p, JsonArray a)
    {
        string name = a.Count > 0 ? a[0]?.ToString().Trim() : null;
        if (string.IsNullOrEmpty(name)) return Reply.Fail("name is empty");
        p.Player["uname"] = name;
        if (a.Count > 2 && int.TryParse(a[2]?.ToString(), out int state) && state is >= 1 and <= 3) p.Player["ustate"] = state;
        if (a.Count > 3 && int.TryParse(a[3]?.ToString(), out int head)) p.Player["uphoto"] = head;
        p.IsNew = false;
        return Reply.Of(1, p.CreateTs);
    }

    /// <summary>setAppPush: the ten switches in getAppPush's key order (_GameSetting_Push).</summary>
    private static Reply SetAppPush(Profile p, JsonArray a)
    {
        var keys = p.AppPush.Select(kv => kv.Key).ToArray();
        for (int i = 0; i < keys.Length && i < a.Count; i++)
            if (int.TryParse(a[i]?.ToString(), out int v)) p.AppPush[keys[i]] = v;
        return null;
    }

    /// <summary>A copy of a profile node, to put inside a new answer object.</summary>
    public static JsonNode C(JsonNode n) => n?.DeepClone();

    private static JsonObject EmptyProduceTeam() =>
        new() { ["promote_lv"] = 0, ["barr_time_lv"] = 0, ["produce_team"] = new JsonArray() };

    /// <summary>P_ShipShopInfo; the first entry is the lower draw, the second the senior one.</summary>
    private static JsonObject ShipShop(int id) => new()
    {
        ["uid"] = 0, ["id"] = id, ["free_count"] = false, ["next_free_ts"] = 0, ["draw_count"] = 0,
        ["draw_free_count"] = 0, ["show_next"] = false, ["lv_up_unlock_pro"] = 0, ["next_ship_unlock_pro"] = 0,
    };

    private static JsonObject Zeros(params string[] keys)
    {
        var o = new JsonObject();
        foreach (var k in keys) o[k] = 0;
        return o;
    }

    private static string RandName() => "Commander" + Random.Shared.Next(1000, 10000);

    private static long NextDay() => (Json.Now / 86400 + 1) * 86400;
}
