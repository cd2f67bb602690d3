/*
 * A row naming a castle location, with three names translated on each read. GetPos combines the
 * local pos_x and pos_y with the world_pos block into one map coordinate.
 */
using UnityEngine;

public class cfg_npc_castle_name {
    private string _planet_name;
    public string planet_name
    {
        get { return Lang.TranslateFromDb(_planet_name); }
        set { _planet_name = value; }
    }

    private string _area_name;
    public string area_name
    {
        get { return Lang.TranslateFromDb(_area_name); }
        set { _area_name = value; }
    }

    private string _castle_type_name;
    public string castle_type_name
    {
        get { return Lang.TranslateFromDb(_castle_type_name); }
        set { _castle_type_name = value; }
    }

    public int pos_x {get;set;} // x 坐标

    public int pos_y {get;set;} // y 坐标 

    public int world_pos {get;set;} 

    public int castle_level {get;set;} 


    Vector2 pos;
    public Vector2 GetPos()
    {
        // world_pos/5 picks the 100-unit block on x and world_pos%5 the block on y. For example,
        // world_pos 7, pos_x 30 and pos_y 40 give (130, 240).
        pos.x = pos_x + Mathf.Floor(world_pos / 5) * 100;
        pos.y = pos_y + Mathf.Floor(world_pos % 5) * 100;
        return pos;
    }
}
