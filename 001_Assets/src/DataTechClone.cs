/*
 * Holds ship tech clone rows in a list and answers lookups by string id, by ship with type and
 * pro_id, and per ship. Init also counts rows per ship and type into MaxProId, a two-level
 * dictionary from ship_id to type to row count. Every lookup is a linear scan over Data in list
 * order, and the single-row finders throw KeyNotFoundException on a miss. GetShowShipTeches takes
 * a caller-supplied set of rows and, going by each row's state, filters it down to the entries to
 * display.
 */
using System.Collections.Generic;
using System.Linq;

#region cfg
public class DataTechClone
{
    public List<cfg_ship_tech_clone> Data { get; private set; }

    public Dictionary<int, Dictionary<int, int>> MaxProId { get; private set; }

    public void Init(List<cfg_ship_tech_clone> data)
    {
        Data = data;
        MaxProId = new Dictionary<int, Dictionary<int, int>>();
        foreach (var info in data)
        {
            if (!MaxProId.ContainsKey(info.ship_id))
            {
                MaxProId.Add(info.ship_id, new Dictionary<int, int>());
            }
            // A type's first row sets the count to 1 and each further row adds one. For example,
            // three rows for ship 5 and type 2 leave MaxProId[5][2] equal to 3.
            if (!MaxProId[info.ship_id].ContainsKey(info.type))
            {
                MaxProId[info.ship_id].Add(info.type,1);
            }
            else
            {
                MaxProId[info.ship_id][info.type]++;
            }
        }
    }

    public cfg_ship_tech_clone GetShipTechClone(string id)
    {
        for (int i = 0, length = Data.Count; i < length; i++)
        {
            cfg_ship_tech_clone t = Data[i];
            if (t.id == id)
                return t;
        }
        throw new KeyNotFoundException("cannot find ship_tech_clone_id " + id);
    }

    public cfg_ship_tech_clone GetShipTechClone(int shipid, int type, int proid)
    {
        foreach (var ship_tech_clone in Data)
        {
            if (ship_tech_clone.ship_id == shipid && ship_tech_clone.type == type && ship_tech_clone.pro_id == proid)
                return ship_tech_clone;
        }

        // The numbers are concatenated without separators, so ship 1, type 2, pro_id 3 appears as
        // "123".
        throw new KeyNotFoundException("cannot find ship_tech_clone " + shipid + type + proid);
    }

    /// <summary>
    /// 根据不同的tech_clone_id得到type
    /// </summary>
    public int GetTechCloneType(string id)
    {
        return GetShipTechClone(id).type;
    }

    public Dictionary<string, cfg_ship_tech_clone> GetShipTeches(int shipid)
    {
        Dictionary<string, cfg_ship_tech_clone> dic = new Dictionary<string, cfg_ship_tech_clone>();

        for (int i = 0, length = Data.Count; i < length; i++)
        {
            cfg_ship_tech_clone t = Data[i];
            if (t.ship_id == shipid)
                dic.Add(t.id, t);
        }
        return dic;
    }

    public List<cfg_ship_tech_clone> GetShipTeches(int shipid, int type)
    {
        List<cfg_ship_tech_clone> list= new List<cfg_ship_tech_clone>();
        for (int i = 0, length = Data.Count; i < length; i++)
        {
            cfg_ship_tech_clone t = Data[i];
            if (t.ship_id == shipid && t.type == type)
                list.Add(t);
        }
        return list;
    }

    /// <summary>
    /// 得到要显示在界面上的科技
    /// </summary>
    public Dictionary<string, cfg_ship_tech_clone> GetShowShipTeches(int shipid, Dictionary<string, cfg_ship_tech_clone> teches)
    {
        //key为tech_clone_id 如id=21411
        //拼装astobool脚本时由于返回的list为无序的list 
        //由于科技有顺序属性，无法将科技按双uid键值对存储成字典进行检索，故存储在list里并检索、排序

        Dictionary<string, cfg_ship_tech_clone> data = new Dictionary<string, cfg_ship_tech_clone>();

        // Keyed by type, so only one active row per type is allowed; a second one throws in Add.
        Dictionary<int, cfg_ship_tech_clone> actived = new Dictionary<int, cfg_ship_tech_clone>();

        // ToList makes a separate list, so the caller's dictionary is untouched. Scanning
        // backwards keeps the remaining lower indices valid after each Remove.
        List<cfg_ship_tech_clone> list = teches.Values.ToList();

        for (int i = list.Count - 1; i >= 0; i--)
        {
            cfg_ship_tech_clone t = list[i];

            // First pass: every Actived row is shown and recorded as its type's active step.
            if (t.state == TechCloneStateType.Actived)
            {
                data.Add(t.id, t);
                list.Remove(t);
                actived.Add(t.type, t);
            }
        }
        // Second pass looks only at Lock rows, after all active rows are known.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            cfg_ship_tech_clone t = list[i];
            // Shows the Lock step right after the active one; for example, active pro_id 2
            // shows pro_id 3. A type with no active step shows its pro_id 0 entry.
            if (actived.ContainsKey(t.type) && actived[t.type].pro_id == t.pro_id - 1  && t.state == TechCloneStateType.Lock)
            {
                data.Add(t.id, t);
                list.Remove(t);
            }
            else if (t.pro_id == 0 && !actived.ContainsKey(t.type) && t.state == TechCloneStateType.Lock)
            {
                data.Add(t.id, t);
                list.Remove(t);
            }
        }
        // Third pass applies the same next-step and pro_id 0 rules to Unlock rows. Rows in any
        // other state, or further along than the next step, are left out of the result.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            cfg_ship_tech_clone t = list[i]; 
            if (actived.ContainsKey(t.type) && actived[t.type].pro_id == t.pro_id - 1 && t.state == TechCloneStateType.Unlock)
            {
                data.Add(t.id, t);
                list.Remove(t);
            }
            else if (t.pro_id == 0 && !actived.ContainsKey(t.type) && t.state == TechCloneStateType.Unlock)
            {
                data.Add(t.id, t);
                list.Remove(t);
            }
        }
        // The result is a fresh dictionary keyed by tech clone id.
        return data;
    }
}

#endregion
