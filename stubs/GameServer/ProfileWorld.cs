// The stand-in game server: an account's world state (bookmarks, marches, map progress, summons).
using System.Text.Json.Nodes;

namespace P16.GameServer;

public sealed partial class Profile
{
    /// <summary>getMapCollection: List&lt;P_WorldUnitInfo_sim&gt; bookmarked.</summary>
    public readonly JsonArray Collections = new();
    /// <summary>getMyShipBattleInfo: List&lt;P_FleetAction_common&gt; of this account's fleets under way.</summary>
    public readonly JsonArray Marches = new();
    public int NextMarchId = 1;
    /// <summary>getMapStep (world mission progress) and getWildBattleWinLv (highest pirate level beaten).</summary>
    public int MapStep, WildWinLv;
    /// <summary>Summons made today and the day they were counted on (getSummonsInfo.do_count).</summary>
    public int SummonCount;
    public long SummonDay;
    /// <summary>Free lordships a chief took today and the day they were counted on (getDayCount.day_rebulid_castle_free).</summary>
    public int FreeLordCount;
    public long FreeLordDay;
}
