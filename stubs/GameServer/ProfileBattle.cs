// The stand-in game server: an account's battle state (stage stars, the world boss) and the battle reports.
using System.Collections.Concurrent;
using System.Text.Json.Nodes;

namespace P16.GameServer;

public sealed partial class Profile
{
    /// <summary>P_Rebel_state by stage mid, for the stages played.</summary>
    public readonly Dictionary<int, JsonObject> RebelStates = new();

    /// <summary>The world boss's troops left (-1 until first asked) and the attacks made on it.</summary>
    public int BossHp = -1, BossAtkCount;

    private static readonly ConcurrentDictionary<int, string> Reports = new();
    private static int _nextReport;

    /// <summary>The highest stage won (getUserRebelInfo.cur_rebel).</summary>
    public int CurRebel => RebelStates.Values.Where(s => (int)s["win_count"] > 0).Select(s => (int)s["mid"]).DefaultIfEmpty(0).Max();

    /// <summary>A stage's P_Rebel_state, a blank one for a stage not played.</summary>
    public JsonObject RebelState(int mid)
    {
        if (!RebelStates.TryGetValue(mid, out var s))
            RebelStates[mid] = s = new JsonObject
                { ["mid"] = mid, ["win_count"] = 0, ["star"] = 0, ["get_first_ship"] = 0, ["get_second_ship"] = 0 };
        return s;
    }

    /// <summary>Keeps a battle report (P_Battle JSON) for getBattleLog; answers its id.</summary>
    public static int KeepReport(JsonObject battle)
    {
        int id = Interlocked.Increment(ref _nextReport);
        Reports[id] = battle.ToJsonString(Json.Options);
        return id;
    }

    public static string Report(int id) => Reports.GetValueOrDefault(id);
}
