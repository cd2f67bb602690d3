// The stand-in game server: accounts and their in-memory profiles (a fixed starting city).
using System.Collections.Concurrent;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace P16.GameServer;

public static class Json
{
    /// <summary>Compact, and non-ASCII text written as is: the client strips the quotes of a string
    /// answer without unescaping it.</summary>
    public static readonly JsonSerializerOptions Options = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();
}

/// <summary>
/// One account of the local platform and its game state, kept in memory while the server runs.
/// Fields hold JSON in the shapes of the client's P_* classes, so handlers answer them as they are
/// and change them in place. Lock the profile (lock (profile)) when changing it.
/// </summary>
public sealed partial class Profile
{
    private static readonly ConcurrentDictionary<string, Profile> Accounts = new();
    private static int _nextUid = 1000;

    public readonly string Name;
    public readonly string Password;
    public readonly int Uid;
    public readonly string UidKey;
    public readonly long CreateTs = Json.Now;

    /// <summary>True until createUinfo names the commander (User.IsNewAccount).</summary>
    public bool IsNew = true;

    /// <summary>The connection signed in with this account, for pushes; null when none.</summary>
    public Session Session;

    /// <summary>P_PlayerInfo.</summary>
    public readonly JsonObject Player;
    /// <summary>P_ResInfo.</summary>
    public readonly JsonObject Res;
    /// <summary>List&lt;P_BuildingInfo&gt;.</summary>
    public readonly JsonArray Buildings = new();
    /// <summary>List&lt;P_BuildingTeamInfo&gt;: team 1, free.</summary>
    public readonly JsonArray BuildingTeams;
    /// <summary>P_Bag items (P_ItemInBag) and equipment (P_EquipInBag).</summary>
    public readonly JsonArray Items = new(), Equips = new();
    /// <summary>List&lt;P_ShipInfo&gt;.</summary>
    public readonly JsonArray Ships = new();
    /// <summary>P_AllSoldiers.all_soldiers for the robot factories 21-23.</summary>
    public readonly JsonArray Soldiers = new();
    /// <summary>List&lt;P_Tech&gt; researched.</summary>
    public readonly JsonArray Techs = new();
    /// <summary>List&lt;P_Mail&gt;.</summary>
    public readonly JsonArray Mails = new();
    /// <summary>The ten push switches of getAppPush, all on.</summary>
    public readonly JsonObject AppPush = new();

    /// <summary>Answers pushed to this account's connection, if signed in.</summary>
    public void Push(int opcode, string body) => Session?.Push(opcode, body);

    /// <summary>The account's profile, made on first sign-in; null with a reason when the password differs.</summary>
    public static Profile SignIn(string name, string password, out string refusal)
    {
        var p = Accounts.GetOrAdd(name, n => new Profile(n, password, Interlocked.Increment(ref _nextUid)));
        refusal = p.Password == password ? null : "wrong password";
        return refusal == null ? p : null;
    }

    /// <summary>The account of this name; null when none signed up.</summary>
    public static Profile Named(string name) => Accounts.GetValueOrDefault(name);

    private Profile(string name, string password, int uid)
    {
        Name = name;
        Password = password;
        Uid = uid;
        UidKey = "k" + uid;
        long now = Json.Now;
        Player = new JsonObject
        {
            ["uname"] = "", ["usex"] = 0, ["uphoto"] = 0, ["ustate"] = 1, ["uexp"] = 0, ["ulevel"] = Settings.Current.Level,
            ["u_tili"] = 100, ["uface"] = 0, ["upower"] = 0, ["ugold"] = 1000, ["uoffice_lv"] = 1, ["uchief"] = 0,
            // planet id 1000000 + x*1000 + y (WorldPositionCul), a place per account
            ["castle_id"] = 1000000 + (100 + uid % 100) * 1000 + 100, ["protect_ts"] = now + 3 * 86400,
            ["u_step"] = 0, ["u_tili_buy_need_gold"] = 10, ["u_tili_left_ts"] = 0, ["u_tili_buy_count"] = 0,
            ["uvote"] = 0, ["vip"] = 0, ["vip_exp"] = 0, ["old_power"] = 0, ["daily_priates_limited"] = 0,
        };
        Res = new JsonObject { ["num_metal"] = 50000, ["num_crystal"] = 50000, ["num_energy"] = 50000 };
        // UinfoMock's city (Uinfo.cs): single buildings at the position equal to their type, and
        // types 1-3 at type*100 + 1..8; unlocked at level 1, but metal mine 107 waits for a level 2 command
        // centre (cfg_building_unlock) and 108 is open, not yet built (level 0).
        foreach (int t in new[] { 6, 8, 9, 10, 21, 22, 23, 28, 31, 32, 33 }) AddBuilding(t, t);
        for (int t = 1; t <= 3; t++)
            for (int i = 1; i <= 8; i++) AddBuilding(t, t * 100 + i, t == 1 && i >= 7 ? 0 : 1, t == 1 && i == 7 ? 0 : 1);
        BuildingTeams = new JsonArray(new JsonObject
        {
            ["building_level"] = 0, ["building_pos"] = 0, ["building_type"] = 0, ["do_free"] = false,
            ["other_free"] = 0, ["is_delete"] = 0, ["used"] = 0, ["team_id"] = 1, ["left_time"] = 0,
            ["total_time"] = -1, ["team_left_time"] = 0, ["team_endts"] = -1,
        });
        foreach (int pos in new[] { 21, 22, 23 })
            Soldiers.Add(new JsonObject { ["building_pos"] = pos, ["soldier_count"] = 0 });
        foreach (string k in new[] { "night", "base_attacked_by", "spy_by", "tech_finish", "building_lv_up",
                     "work_shop_finish", "produce_soldier_finish", "tili_full_ts", "tax_full_ts", "res_collect_finish" })
            AppPush[k] = 1;
        MapStep = Settings.Current.MapStep;
        Handlers.CentreTask(this);
        FleetStart();
    }

    private void AddBuilding(int type, int pos, int lv = 1, int unlock = 1) => Buildings.Add(new JsonObject
    {
        ["building_level"] = lv, ["building_pos"] = pos, ["building_type"] = type, ["is_unlock"] = unlock, ["auto_seq"] = 0,
    });
}
