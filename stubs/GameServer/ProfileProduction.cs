// The stand-in game server: an account's resource and production state (tax, robots, queues, farm spots).
using System.Text.Json.Nodes;

namespace P16.GameServer;

/// <summary>One production entry (P_ProduceItem): a soldier batch (21-23) or a workshop material (28).</summary>
public sealed class ProduceEntry
{
    public int Id, Pos, Pid, Count, Total;
    /// <summary>Server time the running production ends.</summary>
    public long End;
    /// <summary>out_put_rewards: what a finished run left when a pre-order took the slot.</summary>
    public string Out = "";
    /// <summary>A pre-order (P_PreProduceItem: out_put_type, out_put_count, total_time), or null.</summary>
    public JsonObject Pre;

    /// <summary>Moves a booked pre-order into the slot once the run before it ends.</summary>
    public void Advance(long now)
    {
        if (Pre == null || now < End) return;
        Out = (Out.Length > 0 ? Out + "," : "") + Pid + "|" + Count;
        Pid = Pre["out_put_type"].GetValue<int>();
        Count = Pre["out_put_count"].GetValue<int>();
        Total = Pre["total_time"].GetValue<int>();
        End += Total;
        Pre = null;
    }

    public bool Finished(long now) => now >= End;

    public JsonObject ToJson(long now)
    {
        Advance(now);
        return new JsonObject
        {
            ["id"] = Id, ["left_time"] = (int)Math.Max(0, End - now), ["total_time"] = Total, ["other_free"] = 0,
            ["used"] = Finished(now) ? 3 : 1, ["talent_id"] = 0, ["count"] = Count, ["building_pos"] = Pos,
            ["pid"] = Pid, ["pre_json_data"] = Pre?.ToJsonString() ?? "", ["out_put_rewards"] = Out,
        };
    }
}

/// <summary>The queues of one building: its entries and the queues bought with gold (promote_lv).</summary>
public sealed class ProduceQueue
{
    public int Promote;
    public readonly List<ProduceEntry> Entries = new();
}

public sealed partial class Profile
{
    /// <summary>Production queues by building position: robot factories 21-23, workshop 28.</summary>
    public readonly Dictionary<int, ProduceQueue> Produce = new() { [21] = new(), [22] = new(), [23] = new(), [28] = new() };
    private int _nextProduceId;
    public int NextProduceId() => ++_nextProduceId;

    /// <summary>Robot factory time level (barr_time_lv, cfg_lv_barr_upgrade), shared by the three factories.</summary>
    public int BarrTimeLv;

    /// <summary>Tax charges held (at most 12) and the time the next one started earning.</summary>
    public int TaxCount = 3;
    public long TaxTs = Json.Now;

    /// <summary>List&lt;P_TalentInfo&gt;: the hired resource (talent 1) and research (talent 2) robots.</summary>
    public readonly JsonArray Talents = new();

    /// <summary>List&lt;P_FarmRes&gt;: resource spots near the base (status 0 idle, 1 gathering).</summary>
    public JsonArray FarmRes;
}
