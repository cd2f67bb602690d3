// The stand-in game server: a profile's activity state (activity 2019's missions).
namespace P16.GameServer;

/// <summary>One mission of activity 2019 (cfg_act_2019 tid): actions counted toward mission_finish, the
/// reward dealt to it, and whether that was claimed.</summary>
public sealed class Act2019Mission
{
    public int Tid, Need, Done;
    public string Reward;
    public bool Claimed;
    public bool Finished => Done >= Need;
}

public sealed partial class Profile
{
    /// <summary>Activity 2019's missions, dealt on first use (Handlers.Act2019Missions).</summary>
    public readonly List<Act2019Mission> Act2019 = new();
}
