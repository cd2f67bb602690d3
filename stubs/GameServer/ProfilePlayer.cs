// The stand-in game server: the factions' halls, the other players it keeps, and an account's faction counters.
namespace P16.GameServer;

/// <summary>One faction's hall (P_State), shared by the faction's accounts: level, exp (counted from 0) and notice.</summary>
public sealed class StateHall
{
    public int Lv = 1;
    public int Exp;
    public string Desc = "";
}

/// <summary>A player the server keeps besides the accounts, for ranks, elections and rows; counts are this week's.</summary>
public sealed record Kept(int Uid, string Name, int State, int Level, int Power, int Office, int Chief, int Photo,
    int CityBattle, int StateBattle, int Build);

public sealed partial class Profile
{
    /// <summary>The halls of factions 1-3 (index 0 unused); lock Halls to change one.</summary>
    public static readonly StateHall[] Halls = { null, new(), new(), new() };

    /// <summary>Four kept players a faction, holding its offices below the commander-in-chief (2-4) and a member's place.</summary>
    public static readonly Kept[] KeptPlayers = Enumerable.Range(1, 3).SelectMany(s => new[]
    {
        new Kept(100 * s + 1, "Vega-" + s, s, 12, 9000, 4, 2, 1, 6, 3, 9),
        new Kept(100 * s + 2, "Orion-" + s, s, 10, 7000, 3, 3, 2, 4, 2, 7),
        new Kept(100 * s + 3, "Lyra-" + s, s, 8, 5000, 2, 4, 3, 2, 1, 4),
        new Kept(100 * s + 4, "Draco-" + s, s, 5, 2000, 1, 0, 4, 1, 0, 2),
    }).ToArray();

    /// <summary>Every account, for ranks and elections.</summary>
    public static IEnumerable<Profile> All => Accounts.Values;

    /// <summary>Nation builds today (on StateDay) and this week (on StateWeek), and the week's count rewards taken (cfg_state_reward ids as the client numbers them).</summary>
    public int StateBuildsToday, StateBuildsWeek;
    public long StateDay, StateWeek;
    public readonly HashSet<int> StateRewardsTaken = new();
}
