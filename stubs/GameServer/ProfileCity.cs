// The stand-in game server: an account's city state beyond the building list (build queues, auto-build, raid losses).
using System.Text.Json.Nodes;

namespace P16.GameServer;

public sealed partial class Profile
{
    /// <summary>Server time each busy build team (by team_id) finishes.</summary>
    public readonly Dictionary<int, long> BuildEnds = new();

    /// <summary>P_AutoBuildingInfo: upgrades the auto-build crew may still start, and whether it is on.</summary>
    public readonly JsonObject AutoBuild = new() { ["max_count"] = 0, ["left_count"] = 0, ["status"] = false };

    /// <summary>P_GovInfo_Interior notes (newest first, four kept): finished upgrades.</summary>
    public readonly JsonArray GovNotes = new();

    /// <summary>P_BaseRebuildItem.reward: "id|count,..." won back after a raid on the base, until claimed.</summary>
    public string RobBackReward = "";
    public int SeniorRebuildCount;

    /// <summary>A raid on the base left these resources to win back: held until claimed, and push 2045
    /// tells the client (BaseRebuildInfo).</summary>
    public void RaidRobBack(string reward)
    {
        RobBackReward = reward;
        Push(2045, "");
    }
}
