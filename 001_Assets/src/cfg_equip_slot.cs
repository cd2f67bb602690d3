/// <summary>
/// Pairs an equip_index with a level; the rows are loaded as a list for Equip.
/// </summary>
public class cfg_equip_slot
{
    public int equip_index { get; set; }

    public int lv { get; set; }
}
