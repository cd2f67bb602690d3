/*
 * Serializable record of one planet from the area-map request; the galaxy view reads its position,
 * state, level, protection and attack fields.
 */
using System;

[Serializable]
internal class ClassPlanet
{
    public int pos_x;
    public int pos_y;
    public string uname;
    public int world_pos;
    public int ulevel;
    public int cqr_uid;
    public int land_type;
    public int land_lv;
    public string planet_name;
    public int ustate;
    public int open;
    public int in_protect;
    public string atk_states;
    public int produce_left_ts;
}
