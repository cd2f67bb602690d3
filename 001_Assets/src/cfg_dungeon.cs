/// <summary>
/// Dungeon row made of ids, a chapter and raw string columns. Cfg's load sequence does not read
/// this type.
/// </summary>
public class cfg_dungeon
{
    public int mid { get; set; }

    public string mname { get; set; }

    public string monst { get; set; }

    public string m_get_first { get; set; }

    public string m_get_second { get; set; }

    public int ship_exp { get; set; }

    public int chapter { get; set; }

    public string index { get; set; }

    public int mid_need { get; set; }
}
