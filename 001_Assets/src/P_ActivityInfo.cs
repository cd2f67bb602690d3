/*
 * Plain public-field record for one activity entry. The avalue and rewards fields hold untyped
 * string-keyed data whose keys are not fixed here.
 */
using System.Collections.Generic;

public class P_ActivityInfo {
    public int aid;
    public long startts;
    public long endts;
    public bool status;
    public bool can_get_reward;
    public bool get_all_reward;
    public Dictionary<string, object> avalue;
    public List<Dictionary<string, string>> rewards;
}
