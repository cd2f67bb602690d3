/*
 * Turns a map step into its localized era name. Steps 40 and 50 share one name, as do 80 and 90.
 * Any value not listed, such as 10 or 45, returns null, so callers must handle null.
 */
using UnityEngine;

public static class MapStep
{
    public static string GetMapStepString(int step)
    {
        switch (step)
        {
            case 20:
                return Lang.Get("行星纪元");
            case 30:
                return Lang.Get("恒星纪元");
            case 40:
                return Lang.Get("星座纪元");
            case 50:
                return Lang.Get("星座纪元");
            case 60:
                return Lang.Get("星系纪元");
            case 70:
                return Lang.Get("星簇纪元");
            case 80:
                return Lang.Get("星域纪元");
            case 90:
                return Lang.Get("星域纪元");
            case 100:
                return Lang.Get("中心纪元");
        }
        return null;
    }
}
