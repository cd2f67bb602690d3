/*
 * GlobalUtils converts item lists between comma-separated "id|count" strings and item arrays. It
 * also formats an activity's time span and replaces ordinary spaces with no-break spaces in
 * Chinese text. ParseItem and the P_Item overload of ToItemStr3 are inverses for ids and counts.
 */
using System;
using System.Collections.Generic;

public static class GlobalUtils
{
    /// <summary>
    /// U+00A0, the no-break space, which keeps a line from breaking at that spot.
    /// </summary>
    private const string no_breaking_space = "\u00A0";

    /// <summary>
    /// Null or empty input gives an empty array. For example, "101|5,102|3" gives (101,5) and
    /// (102,3). An entry with fewer than two parts, or with non-numeric text, throws from indexing
    /// or Convert.ToInt32.
    /// </summary>
    public static P_Item[] ParseItem(string items)
    {
        if (string.IsNullOrEmpty(items))
        {
            return new P_Item[0];
        }
        string[] items2 = items.Split(',');
        P_Item[] result = new P_Item[items2.Length];
        for (int i = 0; i < items2.Length; i++)
        {
            string[] pair = items2[i].Split('|');
            result[i] = new P_Item
            {
                id = Convert.ToInt32(pair[0]),
                count = Convert.ToInt32(pair[1])
            };
        }
        return result;
    }

    /// <summary>
    /// Works like ParseItem but reads a third field, rate, so every entry needs three parts, for
    /// example "7|2|50".
    /// </summary>
    public static P_Item2[] ParseItem2(string items)
    {
        if (string.IsNullOrEmpty(items))
        {
            return new P_Item2[0];
        }
        string[] items2 = items.Split(',');
        P_Item2[] result = new P_Item2[items2.Length];
        for (int i = 0; i < items2.Length; i++)
        {
            string[] pair = items2[i].Split('|');
            result[i] = new P_Item2();
            result[i].id = Convert.ToInt32(pair[0]);
            result[i].count = Convert.ToInt32(pair[1]);
            result[i].rate = Convert.ToInt32(pair[2]);	
        }
        return result;
    }

    /// <summary>
    /// Works like ParseItem but fills itemid instead of id.
    /// </summary>
    public static P_Item3[] ParseItem3(string items) {
        if (string.IsNullOrEmpty(items))
        {
            return new P_Item3[0];
        }
        string[] items2 = items.Split(',');
        P_Item3[] result = new P_Item3[items2.Length];
        for (int i = 0; i < items2.Length; i++)
        {
            string[] pair = items2[i].Split('|');
            result[i] = new P_Item3
            {
                itemid = Convert.ToInt32(pair[0]),
                count = Convert.ToInt32(pair[1])
            };
        }
        return result;
    }

    /// <summary>
    /// Writes items back as "id|count" joined by commas, and null input gives an empty string. Each
    /// piece contains "|" and is never empty, so the check on result puts a comma before every item
    /// after the first.
    /// </summary>
    public static string ToItemStr3(IEnumerable<P_Item> items)
    {
        if (items == null)
        {
            return string.Empty;
        }
        string result = string.Empty;
        foreach (P_Item item in items)
        {
            if (!string.IsNullOrEmpty(result))
            {
                result += ",";
            }
            result += item.id + "|" + item.count;
        }
        return result;
    }

    public static string ToItemStr3(IEnumerable<P_Item3> items)
    {
        if (items == null)
        {
            return string.Empty;
        }
        string result = string.Empty;
        foreach (P_Item3 item in items)
        {
            if (!string.IsNullOrEmpty(result))
            {
                result += ",";
            }
            result += item.itemid + "|" + item.count;
        }
        return result;
    }

    /// <summary>
    /// Both timestamps are converted with TimeManager.ToServerDateTime first. Within one year the
    /// span shows month, day and hour. Across years it shows year, month and day and leaves out the
    /// hour.
    /// </summary>
    public static string ActTimeFormat(long startts,long endts)
    {
        DateTime start = TimeManager.ToServerDateTime(startts);
        DateTime end = TimeManager.ToServerDateTime (endts);
        if (start.Year != end.Year) {
            return string.Format(Lang.Get("活动时间 {0}年{1}月{2}日-{3}年{4}月{5}日"),start.Year,start.Month,start.Day,end.Year,end.Month,end.Day);
        }
        return string.Format(Lang.Get("活动时间 {0}月{1}日{2}时-{3}月{4}日{5}时"),start.Month,start.Day,start.Hour,end.Month,end.Day,end.Hour);
    }

    /// <summary>
    /// Spaces are replaced only when the current language is zh_cn. Every other language gets the
    /// text back unchanged.
    /// </summary>
    public static string SolveLine(string text)
    {
        if (_LangManager.GetCurrentLang() == "zh_cn") {
            text = text.Replace (" ", no_breaking_space);
        }
        return text;
    }
}
