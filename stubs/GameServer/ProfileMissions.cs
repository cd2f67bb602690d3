// The stand-in game server: a profile's missions (main and branch, daily, faction) and the faction storehouse.
using System.Text.Json.Nodes;

namespace P16.GameServer;

public sealed partial class Profile
{
    /// <summary>List&lt;P_Mission&gt;: the open missions and the finished ones not yet claimed; at first
    /// those of cfg_mission that need no other (tid_need 0).</summary>
    public readonly JsonArray Missions = Handlers.FirstMissions();

    /// <summary>The three daily slots (P_DailyMission), missions done today, paid resets today, the
    /// server day (Handlers.ShopDay) they belong to, and the last slot id given.</summary>
    public readonly JsonArray Daily = new();
    public int DailyDoCount, DailyResets, DailyNextId;
    public long DailyDay = -1;

    /// <summary>Today's faction missions (P_StateMission) and when the next list is drawn.</summary>
    public readonly JsonArray StateMissions = new();
    public long StateMissionsEnd;

    /// <summary>P_StateStore: faction mission rewards kept until drawn.</summary>
    public JsonObject StateStore => _stateStore ??= new JsonObject
    {
        ["uid"] = Uid, ["store_energy"] = 0, ["store_metal"] = 0, ["store_crystal"] = 0,
    };
    private JsonObject _stateStore;
}
