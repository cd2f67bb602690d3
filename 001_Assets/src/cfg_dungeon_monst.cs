/// <summary>
/// Shared stat columns for non-player ships on top of the ship base. cfg_dungeon_monst adds nothing
/// and is loaded by Cfg keyed by ship_id for Ship. Its timing fields are ints, unlike the float
/// ones on cfg_battle_ship.
/// </summary>
public class cfg_npc_ship : cfg_ship_base
{
    public int qua { get; set; }

    public int cannon { get; set; }

    public int laser { get; set; }

    public int missile { get; set; }

    public int plane { get; set; }

    public int armor { get; set; }

    public int shield { get; set; }

    public int anti_aircraft { get; set; }

    public int hp_max { get; set; }

    public int miss { get; set; }

    public int atk_interval { get; set; }

    public int first_atk_ts { get; set; }
}

public class cfg_dungeon_monst : cfg_npc_ship
{
}
