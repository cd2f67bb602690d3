// The stand-in game server: chat (the star broadcast's item, the kept players' lines) and viewing another player.
using System.Text.Json.Nodes;

namespace P16.GameServer;

public static partial class Handlers
{
    static partial void AddChat()
    {
        // _D_CheckPlayerInfo: an account or a kept player, by uid
        Table["getTargetPlayerInfo"] = (p, a) => TargetPlayer(a.Count > 0 && int.TryParse(a[0]?.ToString(), out int u) ? u : 0);
    }

    /// <summary>The star broadcast's price: one item 14001 (_D_Talk buys one first when the bag has none).</summary>
    public static bool ChatPay(Profile p)
    {
        if (ShopHas(p, 14001) < 1) return false;
        ShopAdd(p, 14001, -1);
        return true;
    }

    /// <summary>The history the server starts with: in each faction's chat a kept player's greeting and
    /// another's call for help (ChatType.Call) with its planet: a card, tapping it jumps there.</summary>
    public static List<JsonObject> ChatSeed() => Profile.KeptPlayers.Where(k => k.Uid % 100 <= 2).Select(k => k.Uid % 100 == 1
        ? Chat.Message(k.Uid, KeptInfo(k), "Welcome to the faction channel, commander!", 1, 1, k.State)
        : Chat.Message(k.Uid, KeptInfo(k), "Pirates at my planet, send help!", 29, 1, k.State, 1, 0, "", KeptCastle(k))).ToList();

    /// <summary>A kept player's planet: row 90 + its faction, column 100 + its number (area 5, the new accounts' own,
    /// which is all a new commander's map may show).</summary>
    public static int KeptCastle(Kept k) => 1000000 + (100 + k.Uid % 100) * 1000 + 90 + k.State;

    /// <summary>A kept player as P_PlayerInfo.</summary>
    public static JsonObject KeptInfo(Kept k) => new()
    {
        ["uname"] = k.Name, ["usex"] = 0, ["uphoto"] = k.Photo, ["ustate"] = k.State, ["ulevel"] = k.Level, ["upower"] = k.Power,
        ["uoffice_lv"] = k.Office, ["uchief"] = k.Chief, ["castle_id"] = KeptCastle(k), ["vip"] = 0,
    };

    /// <summary>getTargetPlayerInfo [uid] -> P_TargetPlayer: the player, its home planet (land_lv: the
    /// command centre's level; a kept player's half its level) and no conquered planets (cqr null).</summary>
    private static Reply TargetPlayer(int uid)
    {
        var o = Profile.ByUid(uid);
        var k = Profile.KeptPlayers.FirstOrDefault(x => x.Uid == uid);
        if (o == null && k == null) return Reply.Fail("no such player");
        var info = o != null ? (JsonObject)o.Player.DeepClone() : KeptInfo(k);
        int castle = int.Parse(info["castle_id"].ToString());
        int lv = o == null ? k.Level / 2
            : o.Buildings.Where(b => b["building_type"].ToString() == "10").Select(b => int.Parse(b["building_level"].ToString())).FirstOrDefault();
        return new JsonObject
        {
            ["uinfo"] = info,
            ["castle"] = new JsonObject { ["world_pos"] = Chat.Area(castle), ["planet_id"] = castle, ["land_type"] = 0, ["land_lv"] = lv },
            ["cqr"] = null,
        };
    }
}
