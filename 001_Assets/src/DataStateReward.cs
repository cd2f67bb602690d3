/*
 * Keeps a list of state reward rows and finds them by linear scan, either by id or by a type and
 * count pair. Init replaces the list reference. Each lookup returns the first match in list order
 * and throws KeyNotFoundException when there is none.
 */
using System.Collections.Generic;

public class DataStateReward
{
    public List<cfg_state_reward> Data = new List<cfg_state_reward>();

    public cfg_state_reward GetData(int type, int count)
    {
        cfg_state_reward ret = null;
        int count2 = Data.Count;
        for (int i = 0; i < count2; i++)
        {
            cfg_state_reward d = Data[i];
            // Both type and count must match. Because of the break, any later row with the same
            // pair is never returned.
            if (d.type == type && d.count == count)
            {
                ret = d;
                break;
            }
        }
        if (ret == null)
            throw new KeyNotFoundException("Can't find the State Reward data, type = " + type + ", count = " + count);
        return ret;
    }

    public cfg_state_reward GetData(int id)
    {
        cfg_state_reward ret = null;
        int count = Data.Count;
        for (int i = 0; i < count; i++)
        {
            cfg_state_reward d = Data[i];
            if (d.id == id)
            {
                ret = d;
                break;
            }
        }
        if (ret == null)
            throw new KeyNotFoundException("Can't find the State Reward data, id = " + id);
        return ret;
    }

    public void Init(List<cfg_state_reward> data)
    {
        this.Data = data;
    }

    /// <summary>
    /// 根据类型和数量获取Id
    /// </summary>
    public int GetId(int type, int count)
    {
        // A missing type and count pair throws through GetData rather than returning a sentinel
        // id.
        return GetData(type, count).id;
    }

    /// <summary>
    /// 获取对应类型的可领奖数量组
    /// </summary>
    public List<int> GetCountSteps(int type)
    {
        // Counts come back in list order with duplicates kept. A type with no rows yields an empty
        // list.
        List<int> result = new List<int>();
        int count = Data.Count;
        for (int i = 0; i < count; i++)
        {
            cfg_state_reward d = Data[i];
            if (d.type == type)
            {
                result.Add(d.count);
            }
        }
        return result;
    }

}
