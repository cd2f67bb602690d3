// The stand-in game server: the mail requests (MailInfo, _MailTab1-4, _D_Tips_SendMail, the chat shares).
using System.Text.Json.Nodes;

namespace P16.GameServer;

public static partial class Handlers
{
    private sealed class MailCfgRow
    {
        public int id { get; set; }
        public int type { get; set; }
    }

    static partial void AddMail()
    {
        Table["getUserMailInfo"] = (p, a) => new JsonObject
        {
            ["total"] = p.MailBox.Count,
            ["sys_unread"] = Unread(p).Count(m => MailClassOf(m) == 1),
            ["report_unread"] = Unread(p).Count(m => MailClassOf(m) != 1),
        };
        Table["getAllMails"] = (p, a) => p.MailBox;
        // [startpos, size]; MailInfo.RefreshNext sends 0, 0 and takes the answer as the whole list.
        Table["getMailsByStartEnd"] = (p, a) => MailArg(a, 1) <= 0 ? p.MailBox
            : new JsonArray(p.MailBox.Skip(MailArg(a, 0)).Take(MailArg(a, 1)).Select(C).ToArray());
        Table["readMail"] = (p, a) => WithMail(p, a, m => m["isread"] = 1);
        Table["lockMail"] = (p, a) => WithMail(p, a, m => m["is_lock"] = 1);
        Table["unlockMail"] = (p, a) => WithMail(p, a, m => m["is_lock"] = 0);
        Table["readAllMail"] = (p, a) =>
        {
            foreach (var m in OfClass(p, MailArg(a, 0))) m["isread"] = 1;
            return null;
        };
        Table["delMail"] = (p, a) => WithMail(p, a, m => DropMail(p, m));
        // As MailInfo.DeleteAll drops them: read, unlocked, no prize left to take.
        Table["delAllMail"] = (p, a) =>
        {
            foreach (var m in OfClass(p, MailArg(a, 0)).ToArray())
                if (Profile.MailNum(m["isread"]) != 0 && Profile.MailNum(m["is_lock"]) != 1 && !HasPrize(m)) DropMail(p, m);
            return null;
        };
        Table["getMailReward"] = GetMailReward;
        Table["getMailDetail"] = (p, a) => C(Profile.FindMailDetail(MailArg(a, 0))) ?? Reply.Fail("mail not found");
        Table["getPrivateMailDetail"] = (p, a) => C(p.MailDetails.GetValueOrDefault(MailArg(a, 0))) ?? Reply.Fail("mail not found");
        Table["sendMailToUser"] = SendMailToUser;
        Table["shareBattleLog"] = (p, a) => ShareMail(p, a, "shareBattleLog", 24);
        Table["shareSpyMail"] = (p, a) => ShareMail(p, a, "shareSpyMail", 25);
        Table["spyEnemy"] = SpyEnemy;
    }

    /// <summary>
    /// spyEnemy [planet_id, levels over the spy tech] -> P_ReconnaissanceBack {energy, gold}: energy by the
    /// target's level and gold by the extra levels, as _D_Reconnaissance shows them; another commander's base
    /// gives a new scout report (171, pushed as 2013) at the spy level chosen: the Scouting tech's (ttype 10000)
    /// level and the extra ones.
    /// </summary>
    private static Reply SpyEnemy(Profile p, JsonArray a)
    {
        var c = World.Find(MailArg(a, 0));
        int extra = MailArg(a, 1);
        if (c == null || extra < 0 || extra > 3) return Reply.Fail("no target there");
        int energy = c.Lv < 10 ? c.Lv * 100 : (int)(1.2 * Math.Pow(c.Lv, 3)), gold = new[] { 0, 10, 30, 100 }[extra];
        if (ShopPay(p, $"3|{energy},10|{gold}", "") is { } shortOf) return Reply.Fail(shortOf);
        int level = extra + p.Techs.Where(t => Profile.MailNum(t["finished"]) == 1).Select(t => Config.Db.ExecuteScalar<int>(
            "select tlv from cfg_tech where tid = ? and ttype = 10000", (int)Profile.MailNum(t["tid"]))).DefaultIfEmpty(0).Max();
        if (c.Type == 10001 && c.Owner != p)
            p.Push(2013, p.AddMail(171, Profile.SpyReport(c, level).ToJsonString(Json.Options), Json.Now).ToJsonString(Json.Options));
        return new JsonObject { ["energy"] = energy, ["gold"] = gold };
    }

    /// <summary>Adds items "id|count,..." (negative counts take) where the client keeps them.</summary>
    private static void MailGive(Profile p, string items)
    {
        foreach (var (id, n) in ShopParse(items)) ShopAdd(p, id, n);
    }

    private static int MailArg(JsonArray a, int i) =>
        i < a.Count && a[i] != null && int.TryParse(a[i].ToString(), out int v) ? v : 0;

    /// <summary>cfg_mail.type of the mail's mtype: 1 system mail, 2 reports and player mail.</summary>
    private static int MailClassOf(JsonObject m) =>
        Config.Db.Query<MailCfgRow>("select id, type from cfg_mail where id = ?", (int)Profile.MailNum(m["mtype"]))
            .FirstOrDefault()?.type ?? 2;

    private static IEnumerable<JsonObject> Unread(Profile p) =>
        p.MailBox.OfType<JsonObject>().Where(m => Profile.MailNum(m["isread"]) == 0);

    private static IEnumerable<JsonObject> OfClass(Profile p, int mailClass) =>
        p.MailBox.OfType<JsonObject>().Where(m => MailClassOf(m) == mailClass);

    private static bool HasPrize(JsonObject m) => Profile.MailNum(m["isget"]) == 0 && m["reward"]?.ToString() is { Length: > 0 };

    private static void DropMail(Profile p, JsonObject m)
    {
        p.MailBox.Remove(m);
        p.MailDetails.Remove((int)Profile.MailNum(m["mid"]));
    }

    /// <summary>[mid]: changes that mail; P_None.</summary>
    private static Reply WithMail(Profile p, JsonArray a, Action<JsonObject> change)
    {
        var m = p.FindMail(MailArg(a, 0));
        if (m == null) return Reply.Fail("mail not found");
        change(m);
        return null;
    }

    /// <summary>getMailReward [mid] -> P_MailReward: the reward goes to the profile, the mail is marked taken.</summary>
    private static Reply GetMailReward(Profile p, JsonArray a)
    {
        var m = p.FindMail(MailArg(a, 0));
        if (m == null || !HasPrize(m)) return Reply.Fail("no reward to take");
        string reward = m["reward"].ToString();
        MailGive(p, reward);
        m["isget"] = 1;
        return new JsonObject { ["get_ships"] = new JsonArray(), ["get_equips"] = new JsonArray(), ["get_items"] = reward };
    }

    /// <summary>
    /// sendMailToUser [uid, text, mid replied to or 0] -> [1, "cost id|-count"]: the same faction pays
    /// 1000 crystal (item 2), another 2 gold (item 10), as _D_Tips_SendMail tells; a kept player or the
    /// pen pal only takes it. An account gets the
    /// mail (type 170, params "name&amp;text&amp;name&amp;text") and, if signed in, push 2013.
    /// </summary>
    private static Reply SendMailToUser(Profile p, JsonArray a)
    {
        string text = a.Count > 1 ? a[1]?.ToString().Replace('&', ' ').Replace('$', ' ').Trim() : null;
        if (string.IsNullOrEmpty(text)) return Reply.Fail("the mail is empty");
        int uid = MailArg(a, 0), replyTo = MailArg(a, 2);
        var target = Profile.ByUid(uid);
        var kept = Profile.KeptPlayers.FirstOrDefault(k => k.Uid == uid);
        if (target == null && kept == null && uid != Profile.PenPalUid) return Reply.Fail("no such commander");
        long state = target != null ? Profile.MailNum(target.Player["ustate"]) : kept?.State ?? Profile.PenPalState;
        bool same = state == Profile.MailNum(p.Player["ustate"]);
        string cost = same ? "2|-1000" : "10|-2";
        if (same ? Profile.MailNum(p.Res["num_crystal"]) < 1000 : Profile.MailNum(p.Player["ugold"]) < 2)
            return Reply.Fail(same ? "not enough crystal" : "not enough gold");
        MailGive(p, cost);
        if (target != null)
        {
            string name = p.Player["uname"].ToString();
            var origin = p.FindMail(replyTo);
            JsonObject m;
            lock (target)
            {
                m = target.AddMail(170, name + "&" + text + "&" + name + "&" + text, Json.Now);
                m["from_uid"] = p.Uid;
                m["reply_mid"] = origin != null ? replyTo : 0;
                target.MailDetails[(int)Profile.MailNum(m["mid"])] = new JsonObject
                {
                    ["uname"] = name, ["ustate"] = C(p.Player["ustate"]), ["uphoto"] = C(p.Player["uphoto"]),
                    ["mail_params"] = origin != null ? C(origin["params"]) : "", ["mail_ts"] = origin != null ? C(origin["ts"]) : 0,
                };
            }
            target.Push(2013, m.ToJsonString(Json.Options));
        }
        return Reply.Of(1, cost);
    }

    /// <summary>
    /// shareBattleLog / shareSpyMail [mid] -> P_MsgShareCount {gold, count}: three a day free, then 5
    /// gold each (InfoForShare). The report goes to the faction chat as a card of chat type
    /// 24 (battle: its mid) or 25 (scout: the spy report).
    /// </summary>
    private static Reply ShareMail(Profile p, JsonArray a, string kind, int chatType)
    {
        var m = p.FindMail(MailArg(a, 0));
        if (m == null) return Reply.Fail("mail not found");
        int gold = p.ShareCounts.GetValueOrDefault(kind) >= 3 ? 5 : 0;
        if (Profile.MailNum(p.Player["ugold"]) < gold) return Reply.Fail("not enough gold");
        ShopAdd(p, 10, -gold);
        int count = p.CountShare(kind);
        string text = chatType == 24 ? "Battle report: " + m["params"].ToString().Split('&')[0]
            : "Scout report: " + JsonNode.Parse(m["params"].ToString())["enemy_info"]["uname"];
        Chat.Post(p.Session?.Server, Chat.Message(p.Uid, p.Player, text, chatType, 1, int.Parse(p.Player["ustate"].ToString()), 1,
            int.Parse(m["mid"].ToString()), chatType == 25 ? m["params"].ToString() : ""));
        return new JsonObject { ["gold"] = gold, ["count"] = count };
    }
}
