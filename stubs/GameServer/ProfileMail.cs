// The stand-in game server: an account's mail box, the readers' details beside it, and its share counts.
using System.Text.Json.Nodes;

namespace P16.GameServer;

public sealed partial class Profile
{
    /// <summary>The stand-in's one player who is not an account: she writes to every new commander.</summary>
    public const int PenPalUid = 999, PenPalState = 2, PenPalPhoto = 1;
    public const string PenPalName = "Alice";

    private static int _nextMid;
    private bool _mailSeeded;
    private long _shareDay;

    /// <summary>What a mail's reader asks for beside its P_Mail, by mid: P_MailDetail for a battle
    /// report (getMailDetail), P_PrivateMailDetial for a player's mail (getPrivateMailDetail).</summary>
    public readonly Dictionary<int, JsonObject> MailDetails = new();

    /// <summary>Chat shares today (shareBattleLog, shareSpyMail), by request name.</summary>
    public readonly Dictionary<string, int> ShareCounts = new();

    /// <summary>The mails (P_Mail), newest first. A new account finds a welcome mail with a gift, a
    /// player's mail, a battle report and two scout reports.</summary>
    public JsonArray MailBox
    {
        get
        {
            if (_mailSeeded) return Mails;
            _mailSeeded = true;
            long t = Json.Now;
            // both scout reports are of the nearest other commander's base on the map (re-scouting finds it there)
            var spied = World.Neighbour(this);
            var (sx, sy) = WorldArea.XY(spied.Id);
            AddMail(172, $"{spied.Name}&{spied.Name}&{spied.Name}&{spied.Name}[{sx},{sy}]", t - 4000);
            AddMail(171, SpyReport(spied).ToJsonString(Json.Options), t - 3000);
            var battle = AddMail(200, "Pirates&Pirates&Pirates&Pirates", t - 2000);
            battle["battle_get"] = "1|5000,2|3000,13002|1";
            // The report replays a fight of the starting fleet with a raider (three columns east of home, in the same
            // area: the report's coordinates jump there); the fleet is left as it was.
            var ships = Ships.Select(x => x.DeepClone()).ToList();
            var (fight, reportId) = Handlers.FightPirate(this, "3001|2", "");
            Ships.Clear();
            foreach (var x in ships) Ships.Add(x);
            MailDetails[(int)battle["mid"]] = new JsonObject
            {
                ["mtype"] = 200, ["win"] = 1, ["ts"] = t - 2000, ["night"] = 0, ["report_id"] = reportId, ["btype"] = 0,
                ["fight_type"] = "", ["battle_type"] = "", ["atk_state"] = Player["ustate"].DeepClone(), ["def_state"] = 3,
                ["atk_photo"] = Player["uphoto"].DeepClone(), ["def_photo"] = 2, ["atk_total_hp"] = 1200, ["atk_loss_hp"] = 150,
                ["def_total_hp"] = 800, ["def_loss_hp"] = 800, ["castle_id_atk"] = Player["castle_id"].DeepClone(),
                ["castle_id_def"] = MailNum(Player["castle_id"]) + 3000, ["uid_atk"] = Uid, ["uid_def"] = 0, ["uname_atk"] = Player["uname"].DeepClone(),
                ["uname_def"] = "Pirates", ["gain_lost"] = 0, ["owner"] = Uid, ["rob_info"] = new JsonArray(),
                ["lost_info"] = new JsonArray(), ["ship_info"] = fight?["ship_info"]?.DeepClone() ?? new JsonArray(),
                ["relate_uinfo"] = fight?["relate_uinfo"]?.DeepClone() ?? new JsonObject(),
                ["mail_params"] = "Pirates&Pirates&Pirates&Pirates", ["is_first"] = 0,
            };
            var letter = AddMail(170, PenPalName + "&Hello, neighbour! Shall we trade?&" + PenPalName + "&Hello, neighbour! Shall we trade?", t - 1000);
            letter["from_uid"] = PenPalUid;
            MailDetails[(int)letter["mid"]] = new JsonObject
                { ["uname"] = PenPalName, ["ustate"] = PenPalState, ["uphoto"] = PenPalPhoto, ["mail_params"] = "", ["mail_ts"] = 0 };
            AddMail(101, "", t)["reward"] = "10|100,13001|5,10001|2";
            return Mails;
        }
    }

    /// <summary>The report of a kept commander's raid on this base at its place then (230 it fell, 220 it held), pushed
    /// as 2013: the fight's ships on their sides (the raider's first), what was lost.</summary>
    public void RaidMail(Cell c, int at, JsonObject fight, int reportId, bool held, string lost)
    {
        string prms = string.Join("&", Enumerable.Repeat(c.Name, 4));
        var m = AddMail(held ? 220 : 230, prms, Json.Now);
        m["battle_lost"] = lost;
        var ships = new JsonArray(fight?["ship_info"]?.AsArray().Select(s => s.DeepClone()).ToArray() ?? []);
        foreach (var s in ships) s["ship_uuid"] = (int)s["ship_uuid"] % 10000 + ((int)s["uid"] == 0 ? 10000 : 20000);
        int Hp(int uid, string k) => ships.Where(s => (int)s["uid"] == uid).Sum(s => (int)s[k]);
        MailDetails[(int)m["mid"]] = new JsonObject
        {
            ["mtype"] = m["mtype"].DeepClone(), ["win"] = held ? 0 : 1, ["ts"] = m["ts"].DeepClone(), ["night"] = 0, ["report_id"] = reportId,
            ["btype"] = 0, ["fight_type"] = "", ["battle_type"] = "", ["atk_state"] = c.State, ["def_state"] = Player["ustate"].DeepClone(),
            ["atk_photo"] = 2, ["def_photo"] = Player["uphoto"].DeepClone(), ["atk_total_hp"] = Hp(0, "hp_before"),
            ["atk_loss_hp"] = Hp(0, "hp_before") - Hp(0, "hp"), ["def_total_hp"] = Hp(Uid, "hp_before"),
            ["def_loss_hp"] = Hp(Uid, "hp_before") - Hp(Uid, "hp"), ["castle_id_atk"] = c.Id, ["castle_id_def"] = at,
            ["uid_atk"] = c.FakeUid, ["uid_def"] = Uid, ["uname_atk"] = c.Name, ["uname_def"] = Player["uname"].DeepClone(),
            ["gain_lost"] = 0, ["owner"] = Uid, ["rob_info"] = new JsonArray(),
            ["lost_info"] = new JsonArray(new JsonObject { ["uid"] = Uid.ToString(), ["item"] = lost, ["get_ships"] = new JsonArray() }),
            ["ship_info"] = ships, ["relate_uinfo"] = fight?["relate_uinfo"]?.DeepClone() ?? new JsonObject(), ["mail_params"] = prms, ["is_first"] = 0,
        };
        Push(2013, m.ToJsonString(Json.Options));
    }

    /// <summary>A spy report (P_SpyMail) of a commander's base that is not an account's.</summary>
    public static JsonObject SpyReport(Cell c) => new()
    {
        ["res"] = new JsonObject { ["num_metal"] = 12000, ["num_crystal"] = 8000, ["num_energy"] = 3000 },
        ["enemy_info"] = new JsonObject { ["uname"] = c.Name, ["ulevel"] = c.Lv, ["ustate"] = c.State, ["castle_id"] = c.Id },
        ["soldier"] = 300,
    };

    /// <summary>A new unread mail at the top of the box (P_Mail); the caller pushes it (2013) if the
    /// account is signed in.</summary>
    public JsonObject AddMail(int mtype, string prms, long ts)
    {
        var m = new JsonObject
        {
            ["mtype"] = mtype, ["reward"] = "", ["isread"] = 0, ["mid"] = Interlocked.Increment(ref _nextMid), ["is_lock"] = 0,
            ["params"] = prms, ["ts"] = ts, ["isget"] = 0, ["from_uid"] = 0, ["battle_get"] = "", ["battle_lost"] = "",
            ["reply_mid"] = 0,
        };
        MailBox.Insert(0, m);
        return m;
    }

    /// <summary>The mail with this mid in this box; null when none.</summary>
    public JsonObject FindMail(int mid) => MailBox.OfType<JsonObject>().FirstOrDefault(m => MailNum(m["mid"]) == mid);

    /// <summary>A mail's detail from any account's box (a report shared in chat is read by others).</summary>
    public static JsonObject FindMailDetail(int mid) =>
        Accounts.Values.Select(a => a.MailDetails.GetValueOrDefault(mid)).FirstOrDefault(d => d != null);

    /// <summary>The signed-up account with this uid; null when none.</summary>
    public static Profile ByUid(int uid) => Accounts.Values.FirstOrDefault(a => a.Uid == uid);

    /// <summary>Today's count of a share kind, counted up by one.</summary>
    public int CountShare(string kind)
    {
        long day = Json.Now / 86400;
        if (day != _shareDay) { ShareCounts.Clear(); _shareDay = day; }
        return ShareCounts[kind] = ShareCounts.GetValueOrDefault(kind) + 1;
    }

    /// <summary>A JSON number, whichever integer type holds it.</summary>
    public static long MailNum(JsonNode n) => long.Parse(n.ToJsonString());
}
