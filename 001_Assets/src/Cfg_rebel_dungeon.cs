/*
 * A stage row with translated mname and sign. GetPos parses the "x,y" pos string into a fresh
 * StagePos, a mutable pair of ints, so callers never share one instance.
 */
using System;
[System.Serializable]
public class cfg_rebel_dungeon {
    public int mid {get;set;} 

    private string _mname;
    public string mname
    {
        get { return Lang.TranslateFromDb(_mname); }
        set { _mname = value; }
    }

    public string pos {get;set;} 

    private string _sign;
    public string sign
    {
        get { return Lang.TranslateFromDb(_sign); }
        set { _sign = value; }
    }

    public string monst {get;set;} 

    public string m_get_first {get;set;} 

    public string m_get_second {get;set;} 

    public int type {get;set;} 

    public int chapter {get;set;} 

    public string ship_reward {get;set;} 

    public string guide {get;set;} 

    public StagePos GetPos() {
        // "12,5" gives StagePos(12,5). Entries past the second are ignored, and fewer than two
        // entries, or a non-integer entry, throws.
        string[] strs = pos.Split(',');
        return new StagePos(int.Parse(strs[0]), int.Parse(strs[1]));
    }
}

public class StagePos
{
    public int x;
    public int y;
    public StagePos(int _x, int _y)
    {
        x = _x;
        y = _y;
    }
}
