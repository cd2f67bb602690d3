using System.Collections.Generic;
public class DataMission
{
    public Dictionary<int, cfg_mission> Data { get; private set; }

    public void Init(Dictionary<int, cfg_mission> data)
    {
        Data = data;
    }

    public cfg_mission GetData(int tid)
    {
        cfg_mission m;
        Data.TryGetValue(tid, out m);
        if (m == null)
        {
            throw new KeyNotFoundException("Can't find the mission data, tid = " + tid);
        }
        return m;
    }

    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <returns>The name.</returns>
    /// <param name="tid">Tid.</param>
    public string GetName(int tid)
    {
        var name = GetData(tid).name;
        return name;
    }

    /// <summary>
    /// Gets the desc.
    /// </summary>
    /// <returns>The desc.</returns>
    /// <param name="tid">Tid.</param>
    public string GetDesc(int tid)
    {
        var desc = GetData(tid).mission_desc;
        return desc;
    }

    public int GetMissionType(int tid)
    {
        return GetData(tid).gtype;
    }

    /// <summary>
    /// Returns defaultSeq for an unknown tid instead of throwing, unlike the other getters.
    /// </summary>
    public int GetMissionShowSeq(int tid, int defaultSeq = 9999)
    {
        if (!Data.ContainsKey(tid))
        {
            return defaultSeq;
        }

        return GetData(tid).show_seq;
    }

    //获取任务数量
    public int GetMissionValue(int tid)
    {
        return GetData(tid).value;
    }
    /// <summary>
    /// 是否是世界任务
    /// </summary>
    /// <returns><c>true</c> if this instance is world task the specified tid; otherwise, <c>false</c>.</returns>
    /// <param name="tid">Mission identifier.</param>
    public bool isWorldTask(int tid)
    {
        // show_group 1 marks a world task.
        return GetData(tid).show_group == 1;
    }

    /// <summary>
    /// 是否自动点击
    /// </summary>
    /// <returns><c>true</c> if this instance is auto click the specified tid; otherwise, <c>false</c>.</returns>
    /// <param name="tid">Mission identifier.</param>
    public bool IfAutoClick(int tid)
    {
        // auto_click 1 means the mission is clicked automatically.
        return GetData(tid).auto_click == 1;
    }
}
