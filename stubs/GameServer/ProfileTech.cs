// The stand-in game server: a profile's research queue in the tech centre (building 6).
using System.Text.Json.Nodes;

namespace P16.GameServer;

/// <summary>One research step running in the tech centre: tech tid until End (unix seconds).</summary>
public sealed class TechTask
{
    public int Id, Tid, TotalTime, TalentId;
    public long End;

    /// <summary>P_ProduceItem as getTechFactoryInfo and produceTech answer it: busy (1) until End, then finished (3).</summary>
    public JsonObject ToJson()
    {
        long left = End - Json.Now;
        return new JsonObject
        {
            ["id"] = Id, ["left_time"] = Math.Max(left, 0), ["total_time"] = TotalTime, ["other_free"] = 0,
            ["used"] = left > 0 ? 1 : 3, ["talent_id"] = TalentId, ["count"] = 1, ["building_pos"] = 6,
            ["pid"] = Tid, ["pre_json_data"] = "", ["out_put_rewards"] = "",
        };
    }
}

public sealed partial class Profile
{
    /// <summary>The tech centre's queue: one slot (TechProduceInfo reads only the first).</summary>
    public readonly List<TechTask> TechTeam = new();
    public int NextTechTaskId = 1;
}
