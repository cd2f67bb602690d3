/*
 * Static helpers that turn second counts and server-timestamp deadlines into display strings,
 * either as joined unit words or as zero-padded clock text.
 */
using UnityEngine;

/** 空间战场一些静态工具类 使用中和空间战场有关的  比如时间转换  UI自添加的东西*/
public class SpaceBattleTools
{

    /** 剩余时间格式转换*/
    public static string getLastTime_desc(int dts)
    {
        // These are integer divisions, so each part is already whole. For example, 90061 gives 1
        // day, 1 hour, 1 minute and 1 second. Zero parts are skipped, so 0 returns an empty
        // string.
        float d = Mathf.Floor(dts / 86400);
        float min = Mathf.Floor(dts / 60) % 60;
        float hour = Mathf.Floor(dts / 3600) % 24;
        float sec = (dts % 60);
        string returnStr = string.Empty;
        if (d > 0)
        {
            returnStr += string.Format(Lang.Get("{0}天"), d);
        }
        if (hour > 0)
        {
            returnStr += string.Format(Lang.Get("{0}小时"), hour);
        }
        if (min > 0)
        {
            returnStr += string.Format(Lang.Get("{0}分钟"), min);
        }
        if (sec > 0)
        {
            returnStr += string.Format(Lang.Get("{0}秒"), sec);
        }
        return returnStr;
    }

    /** 剩余时间格式转换  60:00形式*/
    public static string getLastTime(int endTs)
    {
        long _curTs = TimeManager.ServerTimestamp;
        // The remaining seconds are clamped at zero, and only minutes and seconds are shown, so
        // hours wrap away: 3725 seconds left shows 02:05.
        long s = (int)Mathf.Max(0, endTs - _curTs);
        long sec = s % 60;
        long min = ((long)(Mathf.Floor(s / 60))) % 60;
        return string.Format("{0:D2}:{1:D2}", min, sec);
    }

    public static string getLastTime_HMS(long endTs )
    {
        // Hours are not wrapped here, so 90061 seconds left shows 25:01:01.
        endTs = (int)Mathf.Max(0, endTs - TimeManager.ServerTimestamp);
        long sec = endTs % 60;
        long min = ((long)(Mathf.Floor(endTs / 60))) % 60;
        long hour = ((long)(Mathf.Floor(endTs / 3600)));
        return string.Format("{0:D2}:{1:D2}:{2:D2}", hour, min, sec);
    }

}
