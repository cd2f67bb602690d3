// The stand-in game server: an account's fleet state (starting ships, auto refill, defence copy, shares).
using System.Text.Json.Nodes;

namespace P16.GameServer;

public sealed partial class Profile
{
    /// <summary>getAutoGiveSoldier / openAutoGiveSoldier: 1 when fleets refill their soldiers on their own.</summary>
    public int AutoGiveSoldier;
    /// <summary>getYardCopyShipInfo.do_free: 0 while the next defence copy is free, then 1 (20 gold).</summary>
    public int CopyDoFree;
    /// <summary>List&lt;P_CopyShip&gt;: the defence line-up copied from the fleets.</summary>
    public readonly JsonArray CopyShips = new();
    /// <summary>Ships shared to chat today (getDayCount.share_ship_count).</summary>
    public int ShareShipCount;
    /// <summary>The next equipment instance id (P_ShipEquip.ue_id).</summary>
    public int NextUeId = 1;

    /// <summary>
    /// The starting fleet: a Guard in team 1 with half its soldiers aboard, an idle Cruiser, soldiers
    /// in store, one unfitted cannon and missile, and the items the ship jobs spend (blueprints, exp
    /// books, parts).
    /// </summary>
    private void FleetStart()
    {
        var guard = FleetRules.NewShip(this, 10000101);
        guard["status"] = 1; guard["team_id"] = 1; guard["seq"] = 1;
        guard["hp"] = (int)guard["hp_max"] / 2;
        Ships.Add(guard);
        Ships.Add(FleetRules.NewShip(this, 10000102));
        Soldiers[0]["soldier_count"] = 5000;
        foreach (int type in new[] { 1, 2 })
            Equips.Add(new JsonObject
            {
                ["e_id"] = type, ["model"] = 1, ["star"] = 1, ["ue_id"] = NextUeId++, ["uship_id"] = 0, ["uship_slot"] = 0,
            });
        foreach (var (id, count) in new[] { (1001, 5), (14007, 5), (100101, 40), (100103, 30) })
            FleetRules.AddItem(this, id, count);
    }
}
