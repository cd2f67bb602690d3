/*
 * Wraps a dictionary of cfg_act rows keyed by id, stored by reference in Init. GetData returns
 * null for an unknown id. Init must run first, or GetData throws NullReferenceException.
 */
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using UnityEngine;


public class DataAct
{
    private Dictionary<int, cfg_act> _data;
    public void Init(Dictionary<int, cfg_act> data)
    {
        _data = data;
    }
    public Dictionary<int, cfg_act> GetAllData()
    {
        return _data;
    }
    public cfg_act GetData(int aid)
    {
        cfg_act act = null;
        _data.TryGetValue(aid, out act);
        return act;
    }
}
