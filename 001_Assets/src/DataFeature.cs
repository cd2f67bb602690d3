/*
 * Filters the commander-level feature rows given to Init by level. Notice rows match
 * commander_lv_notice exactly. Unlock rows match commander_lv_unlock, and type 3 and type 2 rows
 * also need a building unlocked at a given level, read from the player's building info at call
 * time. Both methods return null instead of an empty list when nothing matches, so callers must
 * check for null.
 */
using System.Collections.Generic;


public class DataFeature
{
    private List<cfg_lv_feature> _data;

    public void Init(List<cfg_lv_feature> data)
    {
        _data = data;
    }

    /// <summary>
    /// 司令官等级提示功能
    /// </summary>
    /// <param name="lv">司令官等级</param>
    /// <returns></returns>
    public List<cfg_lv_feature> GetLvNoticekFeatureInfo(int lv)
    {
        List<cfg_lv_feature> tureList = new List<cfg_lv_feature>();
        var count = _data.Count;
        for (int i = 0; i < count; i++)
        {
            cfg_lv_feature clf = _data[i];
            if (clf.commander_lv_notice == lv)
            {
                tureList.Add(clf);
            }
        }
        //返回特定集合
        if (tureList.Count > 0)
        {
            return tureList;
        }
        return null;
    }

    /// <summary>
    /// 司令官等级解锁功能
    /// </summary>
    /// <param name="lv">司令官等级</param>
    /// <returns></returns>
    public List<cfg_lv_feature> GetLvUnlockFeatureInfo(int lv)
    {
        List<cfg_lv_feature> tureList = new List<cfg_lv_feature>();
        var count = _data.Count;
        for (int i = 0; i < count; i++)
        {
            var clf = _data[i];
            if (clf.commander_lv_unlock == lv)
            {
                if (clf.type == 3)
                {
                    // Type 3 rows are kept only when building 6 is unlocked and its level reaches
                    // the row's research_lab_lv; otherwise a row at the right commander level is
                    // dropped.
                    if (Uinfo.Instance.Building.IsBuildingUnlock(6)
                        && Uinfo.Instance.Building.GetBuildingLv(6) >= clf.research_lab_lv)
                    {
                        tureList.Add(clf);
                    }
                }
                else if (clf.type == 2)
                {
                    // Type 2 rows apply the same test to building 10 and command_center_lv. Every
                    // other type needs only the level match.
                    if (Uinfo.Instance.Building.IsBuildingUnlock(10)
                        && Uinfo.Instance.Building.GetBuildingLv(10) >= clf.command_center_lv)
                    {
                        tureList.Add(clf);
                    }
                }
                else
                {
                    tureList.Add(clf);
                }
            }
        }
        //返回特定集合
        if (tureList.Count > 0)
        {
            return tureList;
        }
        return null;
    }

}
