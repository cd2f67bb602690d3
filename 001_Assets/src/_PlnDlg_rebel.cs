/*
 * Plain data holders for a defending fleet entry and a rebel stage state, plus an empty
 * _PlnDlg_rebel class.
 */
using UnityEngine;
using UnityEngine.UI;


public class P_DefenseFleet
{
    public string uname;
    public int ulevel;
    public int ship_num;
    public int total_soldier;
}

public class P_Rebel_state
{
    public int mid;
    public int win_count;
    public int star;
    public int get_first_ship;
    public int get_second_ship;
    /// <summary>
    /// Resets mid, win_count and star only; get_first_ship and get_second_ship keep their values.
    /// </summary>
    public void SetDefault(int _mid)
    {
        this.mid = _mid;
        this.win_count = 0;
        this.star = 0;
    }
}


public class _PlnDlg_rebel
{

}
