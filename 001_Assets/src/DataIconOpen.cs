using System.Collections.Generic;
/// <summary>
/// 按钮解锁
/// </summary>
public class DataIconOpen
{
    public Dictionary<int, cfg_icon_open> Data { get; private set; }

    /// <summary>
    /// 当前任务阶段
    /// </summary>
    /// <value>The current mission seq.</value>
    public int CurrentMissionSeq { get; set; }
    /// <summary>
    /// 当前等级
    /// </summary>
    /// <value>The current player lv.</value>
    public int CurrentPlayerLv { get; set; }
    /// <summary>
    /// 解锁列表
    /// </summary>
    public List<int> UnLockList = new List<int>();

    public cfg_icon_open GetData(int mtype)
    {
        cfg_icon_open m;
        Data.TryGetValue(mtype, out m);
        if (m == null)
        {
            throw new KeyNotFoundException("Can't find the icon_open data, type = " + mtype);
        }
        return m;
    }

    public void Init(Dictionary<int, cfg_icon_open> data)
    {
        Data = data;
    }

    /// <summary>
    /// 检查解锁的等级图标
    /// </summary>
    /// <returns>The unlock icon by lv.</returns>
    public List<int> CheckUnlockIconByLv()
    {
        List<int> unLockByLv = new List<int>();
        // Walks keys 1..Count, so keys must run contiguously from 1; a gap throws
        // KeyNotFoundException.
        for (int i = 1, max = Data.Count; i <= max; i++)
        {
            cfg_icon_open icon = Data[i];
            //如果当前司令官的等级写有开放的按钮就开放按钮
            if (CurrentPlayerLv == icon.user_lv)
            {
                // UnLockList gains ids without duplicates, while the returned list holds only
                // icons matching exactly this level.
                if (!UnLockList.Contains(i))
                {
                    //如果没被添加过 将需要解锁的按钮添加到解锁列表中
                    UnLockList.Add(i);
                }
                //返回将要解锁的按钮
                unLockByLv.Add(i);
            }
        }
        return unLockByLv;
    }

    /// <summary>
    /// 检查解锁的任务图标
    /// </summary>
    /// <returns>The unlock icon by mid.</returns>
    public List<int> CheckUnlockIconByMid()
    {
        List<int> unLockByMid = new List<int>();
        for (int i = 1, max = Data.Count; i <= max; i++)
        {
            cfg_icon_open icon = Data[i];
            //如果当前阶段写有开放的按钮就开放按钮
            if (Cfg.Mission.GetMissionShowSeq(icon.mission_id,icon.mission_id) == CurrentMissionSeq)
            {
                if (!UnLockList.Contains(i))
                {
                    //如果没被添加过 将需要解锁的按钮添加到解锁列表中
                    UnLockList.Add(i);
                }
                //返回将要解锁的按钮
                unLockByMid.Add(i);
            }
        }
        return unLockByMid;
    }

    /// <summary>
    /// 检查需要显示的按钮
    /// </summary>
    /// <returns>The all unlock icons.</returns>
    public List<int> CheckAllUnlockIcons()
    {
        //如果当前任务列表为空, 返回空集合
        if (Uinfo.Instance.Mission.MissionList == null)
        {
            return new List<int>();
        }

        CurrentMissionSeq = Uinfo.Instance.Mission.MissionList.CurrentMainSeq;
        CurrentPlayerLv = Uinfo.Instance.Player.Info.ulevel;
        //每次更新需要解锁的图标之前, 把解锁集合清空, 确保res不用频繁改变也可以体现图标的状态
        UnLockList.Clear();
        for (int i = 1, max = Data.Count; i <= max; i++)
        {
            cfg_icon_open icon = Data[i];
            //如果当前等级要求的任务已经完成, 或者当前等级已经达到等级要求, 都表示需要被解锁
            if (Cfg.Mission.GetMissionShowSeq(icon.mission_id,icon.mission_id) < CurrentMissionSeq
                || CurrentPlayerLv >= icon.user_lv)
            {
                UnLockList.Add(i);
            }
        }
        // Returns the shared UnLockList itself, so later Check calls change the list the caller
        // holds.
        return UnLockList;
    }

    /// <summary>
    /// 判断某个功能系统是否被解锁 
    /// 当传入的参数是按钮的时候,是指按钮是否被解锁
    /// </summary>
    /// <returns><c>true</c> if this instance is unlock the specified btnId; otherwise, <c>false</c>.</returns>
    /// <param name="btnId">Button identifier.</param>
    public bool IsUnlock(int btnId)
    {
     	// Only reflects what the most recent Check call put into UnLockList.
     	return UnLockList.Contains(btnId);
    }
}
