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
            // The report replays a fight of the starting fleet with a raider (three columns east of home, in the same
            // area: the report's coordinates jump there); the fleet is left as it was.
            var ships = Ships.Select(x => x.DeepClone()).ToList();
            var (fight, reportId) = Handlers.FightPirate(this, "3001|2", "");
            Ships.Clear();
            foreach (var x in ships) Ships.Add(x);
            AddReport("Pirates", 0, 3, 2, MailNum(Player["castle_id"]) + 3000, fight, reportId, t - 2000)["battle_get"] = "1|5000,2|3000,13002|1";
            var letter = AddMail(170, PenPalName + "&Hello, neighbour! Shall we trade?&" + PenPalName + "&Hello, neighbour! Shall we trade?", t - 1000);
            letter["from_uid"] = PenPalUid;
            MailDetails[(int)letter["mid"]] = new JsonObject
                { ["uname"] = PenPalName, ["ustate"] = PenPalState, ["uphoto"] = PenPalPhoto, ["mail_params"] = "", ["mail_ts"] = 0 };
            AddMail(101, "", t)["reward"] = "10|100,13001|5,10001|2";
            return Mails;
        }
    }

    /// <summary>A battle report of the account's attack fleets (P_Mail 200 won, 210 lost; the caller pushes it, 2013) with
    /// its P_MailDetail: the fight (P_Battle, kept for getBattleLog as reportId) and each side's troops before and lost.</summary>
    public JsonObject AddReport(string enemy, int defUid, int defState, int defPhoto, long defCastle, JsonObject fight, int reportId, long ts)
    {
        int win = (int?)fight?["win"] ?? 0;
        string prms = $"{enemy}&{enemy}&{enemy}&{enemy}";
        var mail = AddMail(win == 1 ? 200 : 210, prms, ts);
        var all = fight?["ship_info"]?.AsArray().OfType<JsonObject>().ToList() ?? new List<JsonObject>();
        int Hp(bool atk, string k) => all.Where(s => (int)s["uid"] == Uid == atk).Sum(s => (int)s[k]);
        MailDetails[(int)mail["mid"]] = new JsonObject
        {
            ["mtype"] = mail["mtype"].DeepClone(), ["win"] = win, ["ts"] = ts, ["night"] = 0, ["report_id"] = reportId, ["btype"] = 0,
            ["fight_type"] = "", ["battle_type"] = "", ["atk_state"] = Player["ustate"].DeepClone(), ["def_state"] = defState,
            ["atk_photo"] = Player["uphoto"].DeepClone(), ["def_photo"] = defPhoto, ["atk_total_hp"] = Hp(true, "hp_before"),
            ["atk_loss_hp"] = Hp(true, "hp_before") - Hp(true, "hp"), ["def_total_hp"] = Hp(false, "hp_before"),
            ["def_loss_hp"] = Hp(false, "hp_before") - Hp(false, "hp"), ["castle_id_atk"] = Player["castle_id"].DeepClone(),
            ["castle_id_def"] = defCastle, ["uid_atk"] = Uid, ["uid_def"] = defUid, ["uname_atk"] = Player["uname"].DeepClone(),
            ["uname_def"] = enemy, ["gain_lost"] = 0, ["owner"] = Uid, ["rob_info"] = new JsonArray(),
            ["lost_info"] = new JsonArray(), ["ship_info"] = fight?["ship_info"]?.DeepClone() ?? new JsonArray(),
            ["relate_uinfo"] = fight?["relate_uinfo"]?.DeepClone() ?? new JsonObject(), ["mail_params"] = prms, ["is_first"] = 0,
        };
        return mail;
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
