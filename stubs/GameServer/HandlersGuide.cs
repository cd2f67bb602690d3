// The stand-in game server: the tutorial guide's requests (the city's fake raid and rescue ship).
using System.Text.Json.Nodes;

namespace P16.GameServer;

public static partial class Handlers
{
    /// <summary>The raid of the guide's fake battle: this many of the first cfg_monst ship.</summary>
    private const int GuideRaiders = 2;

    static partial void AddGuide()
    {
        // doMissionBattle [] -> [1, {battle_report: P_Battle}] (_FakeBattleShipItem): the attack fleets
        // meet the raid over the city; the report is kept for getBattleLog.
        Table["doMissionBattle"] = (p, a) =>
        {
            var (battle, _) = FightPirate(p, $"{BossRow().ship_id}|{GuideRaiders}", "");
            return battle == null ? Reply.Fail("no ships in the attack fleets") : new JsonObject { ["battle_report"] = battle };
        };
        // rescueMissionShip [] -> [1] (_RescueShipItem, its answer unread): the drifting ship is towed in;
        // like switchToCityOrWorld (G_EnterScene), it counts for the missions whose mission_finish names it.
        Table["rescueMissionShip"] = (p, a) => null;
    }
}
