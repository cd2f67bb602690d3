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
            AddMail(171, SpyReport(spied, 1).ToJsonString(Json.Options), t - 3000);
            // The report replays a fight of the starting fleet with a raider (three columns east of home, in the same
            // area: the report's coordinates jump there); the fleet is left as it was.
            var ships = Ships.Select(x => x.DeepClone()).ToList();
            var (fight, reportId) = Handlers.FightPirate(this, "3001|2", "");
            Ships.Clear();
            foreach (var x in ships) Ships.Add(x);
            AddBattleMail(200, new Cell { Id = (int)MailNum(Player["castle_id"]) + 3000, Name = "Pirates", State = 3 }, true, fight, reportId,
                "1|5000,2|3000,13002|1", "", t - 2000);
            var letter = AddMail(170, PenPalName + "&Hello, neighbour! Shall we trade?&" + PenPalName + "&Hello, neighbour! Shall we trade?", t - 1000);
            letter["from_uid"] = PenPalUid;
            MailDetails[(int)letter["mid"]] = new JsonObject
                { ["uname"] = PenPalName, ["ustate"] = PenPalState, ["uphoto"] = PenPalPhoto, ["mail_params"] = "", ["mail_ts"] = 0 };
            AddMail(101, "", t)["reward"] = "10|100,13001|5,10001|2";
            return Mails;
        }
    }

    /// <summary>The report of a kept commander's raid on this base at its place then (230 it fell, 220 it held), pushed
    /// as 2013: the fight's ships on their sides (the raider's first, alone when the base had none to fight), what was lost.</summary>
    public void RaidMail(Cell c, int at, JsonObject fight, int reportId, bool held, string lost)
    {
        var b = fight.DeepClone().AsObject();
        b["win"] = held ? 0 : 1;
        b["btype"] = 0;
        foreach (var s in b["ship_info"].AsArray()) s["ship_uuid"] = (int)s["ship_uuid"] % 10000 + ((int)s["uid"] == 0 ? 10000 : 20000);
        var m = AddBattleMail(held ? 220 : 230, c, false, b, reportId, "", lost, Json.Now);
        MailDetails[(int)m["mid"]]["castle_id_def"] = at;
        Push(2013, m.ToJsonString(Json.Options));
    }

    /// <summary>
    /// A spy report (P_SpyMail) of a commander's base from its own state (an account's profile, or what a kept
    /// commander's base holds); the spy level shows more: the resources, from 1 the soldiers in store, from 2 the
    /// yard's defence copy, from 3 the fleets' ships (P_MailShipInfo, count the soldiers aboard).
    /// </summary>
    public static JsonObject SpyReport(Cell c, int level)
    {
        var o = c.Owner;
        var r = new JsonObject
        {
            ["res"] = (o?.Res ?? c.Stock).DeepClone(),
            ["enemy_info"] = new JsonObject
            {
                ["uname"] = o?.Player["uname"].DeepClone() ?? c.Name, ["ulevel"] = o?.Player["ulevel"].DeepClone() ?? c.Lv,
                ["ustate"] = o?.Player["ustate"].DeepClone() ?? c.State, ["castle_id"] = c.Id,
            },
        };
        static JsonArray Lines(IEnumerable<JsonNode> copies) => new(copies.Select(x =>
        {
            var l = x.DeepClone();
            l["count"] = l["hp"].DeepClone();
            return l;
        }).ToArray());
        if (level >= 1) r["soldier"] = o?.Soldiers.Sum(x => MailNum(x["soldier_count"])) ?? c.Soldiers;
        if (level >= 2) r["yard"] = Lines(o?.CopyShips ?? c.Fleet);
        if (level >= 3) r["ship"] = Lines(o?.Ships.Where(x => MailNum(x["status"]) == 1).Select(x => (JsonNode)FleetRules.Copy(x, (int)MailNum(x["hp"]))) ?? c.Fleet);
        return r;
    }

    /// <summary>
    /// A battle report of a fight the server computed (P_Battle, kept for getBattleLog as reportId): the mail (params the
    /// foe's name; battle_get and battle_lost what the account won and lost, "id|count,...") and its P_MailDetail
    /// beside it, the account attacking the foe's cell or (attacking false) the foe attacking the account's base.
    /// Each side's soldiers are its ships' in the fight (ship_uuid below 20000 the attacker's, as _MailFightInfo
    /// reads them). The caller pushes the mail (2013), as AddMail's.
    /// </summary>
    public JsonObject AddBattleMail(int mtype, Cell foe, bool attacking, JsonObject battle, int reportId, string got, string lost, long ts)
    {
        string prms = string.Join("&", Enumerable.Repeat(foe.Name, 4));
        var m = AddMail(mtype, prms, ts);
        m["battle_get"] = got;
        m["battle_lost"] = lost;
        var fought = battle["ship_info"].AsArray();
        int Hp(bool atk, string k) => fought.Where(x => MailNum(x["ship_uuid"]) < 20000 == atk).Sum(x => (int)MailNum(x[k]));
        JsonNode[] me = { Uid, Player["uname"].DeepClone(), Player["ustate"].DeepClone(), Player["uphoto"].DeepClone(), Player["castle_id"].DeepClone() };
        JsonNode[] them = { foe.FakeUid, foe.Name, foe.State, 0, foe.Id };
        var (a, d) = attacking ? (me, them) : (them, me);
        JsonArray Items(string items) => new(new JsonObject { ["uid"] = Uid.ToString(), ["item"] = items, ["get_ships"] = new JsonArray() });
        MailDetails[(int)MailNum(m["mid"])] = new JsonObject
        {
            ["mtype"] = mtype, ["win"] = battle["win"].DeepClone(), ["ts"] = ts, ["night"] = 0, ["report_id"] = reportId,
            ["btype"] = battle["btype"].DeepClone(), ["fight_type"] = "", ["battle_type"] = "", ["atk_state"] = a[2], ["def_state"] = d[2],
            ["atk_photo"] = a[3], ["def_photo"] = d[3], ["atk_total_hp"] = Hp(true, "hp_before"), ["atk_loss_hp"] = Hp(true, "hp_before") - Hp(true, "hp"),
            ["def_total_hp"] = Hp(false, "hp_before"), ["def_loss_hp"] = Hp(false, "hp_before") - Hp(false, "hp"), ["castle_id_atk"] = a[4],
            ["castle_id_def"] = d[4], ["uid_atk"] = a[0], ["uid_def"] = d[0], ["uname_atk"] = a[1], ["uname_def"] = d[1], ["gain_lost"] = 0,
            ["owner"] = Uid, ["rob_info"] = Items(got), ["lost_info"] = Items(lost), ["ship_info"] = fought.DeepClone(),
            ["relate_uinfo"] = battle["relate_uinfo"].DeepClone(), ["mail_params"] = prms, ["is_first"] = 0,
        };
        return m;
    }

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
