/*
 * Holds cfg_act_2003 rows keyed by id after Init. GetData throws KeyNotFoundException for a
 * missing id, and GetMissionsByDay scans all rows to collect those for one day.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DataActivity2003
{
    private Dictionary<int, cfg_act_2003> _data;

    public void Init(Dictionary<int, cfg_act_2003> data)
    {
        _data = data;
    }

    public cfg_act_2003 GetData(int id)
    {
        cfg_act_2003 data = null;
        _data.TryGetValue(id, out data);

        if (data == null)
        {
            throw new KeyNotFoundException("Can't find act2003 data, id = " + id);
        }

        return data;
    }

    public List<cfg_act_2003> GetMissionsByDay(int day)
    {
        // Capacity 9 is only a starting size. No match gives an empty list, in dictionary
        // enumeration order rather than sorted.
        List<cfg_act_2003> missions = new List<cfg_act_2003>(9);
        List<cfg_act_2003> allMissions = _data.Values.ToList();
        for (int i = 0; i < allMissions.Count; i++)
        {
            if (allMissions[i].day == day)
            {
                missions.Add(allMissions[i]);
            }
        }

        return missions;
    }
}
