/*
 * A ship tech project row with translated name and desc, raw attribute numbers, and public state,
 * done and finish fields. GetAttri turns the non-zero attributes into a new dictionary keyed by
 * labels from Lang.Get, built fresh on each call.
 */
using System.Collections.Generic;

public class cfg_ship_tech_clone {
    public string id {get;set;} 

    public int type {get;set;} 

    public int ship_id {get;set;} 

    private string _name;
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }

    public string condition {get;set;} 

    private string _desc;
    public string desc
    {
        get { return Lang.TranslateFromDb(_desc); }
        set { _desc = value; }
    }

    public int pro_id {get;set;} 

    /// <summary>
    /// 工程状态
    /// </summary>
    public TechCloneStateType state;

    public int done;
    public int finish;

    public int cannon { get; set; }
    public int laser { get; set; }
    public int missile { get; set; }
    public int plane { get; set; }
    public int shield { get; set; }
    public int anti_aircraft { get; set; }
    public int hp { get; set; }

    public Dictionary<string, int> GetAttri()
    {
        Dictionary<string, int> data = new Dictionary<string, int>();
        // Only the first non-zero of cannon, laser, missile and plane is added, always under the
        // same firepower label. For example, cannon 0, laser 15 and missile 20 yields just laser
        // 15.
        if (cannon != 0)
        {
            data.Add(Lang.Get("火力强度"), cannon);
        }
        else if (laser != 0)
        {
            data.Add(Lang.Get("火力强度"), laser);
        }
        else if (missile != 0)
        {
            data.Add(Lang.Get("火力强度"), missile);
        }
        else if (plane != 0)
        {
            data.Add(Lang.Get("火力强度"), plane);
        }

        // shield, hp and anti_aircraft are each checked on their own and left out when zero. If
        // every attribute is zero, the result is an empty dictionary.
        if (shield != 0)
        {
            data.Add(Lang.Get("护盾抗性"), shield);
        }

        if (hp != 0)
        {
            data.Add(Lang.Get("士兵载量"), hp);
        }

        if (anti_aircraft != 0)
        {
            data.Add(Lang.Get("防空性能"), anti_aircraft);
        }

        return data;
    }

}
