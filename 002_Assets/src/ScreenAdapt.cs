/*
 * Classifies the screen against the 750:1334 design aspect once and caches the result.
 * HandleBlackBar then adds, at most once, a persistent bar prefab for the axis that has spare
 * space.
 */
using UnityEngine;

public class ScreenAdapt
{
    public const float DesignAspect = 750f / 1334f;
    private static AdaptResolution _resolution = AdaptResolution.Unset;

    private static bool _inited;

    public static float ScreenAspect
    {
        get
        {
            return (float)Screen.width / Screen.height;
        }
    }

    public static AdaptResolution Resolution
    {
        get
        {
            if (_resolution == AdaptResolution.Unset)
            {
                // Within 0.05 of the design aspect, the screen is forced to the design shape. For
                // example, 1080×1920 (0.5625 vs 0.5622) is set to 1080×(1080*1334/750) = 1080×1920
                // with integer division. By contrast, 1125×2436 (0.46) is Vertical and 1536×2048
                // (0.75) is Horizontal.
                if (Mathf.Abs(ScreenAspect - DesignAspect) < 0.05f)
                {
                    int width = Screen.width;
                    Screen.SetResolution(width, width * 1334 / 750, true);
                    _resolution = AdaptResolution.ScreenScale;
                }
                else if (ScreenAspect > DesignAspect)
                {
                    _resolution = AdaptResolution.Horizontal;
                }
                else
                {
                    _resolution = AdaptResolution.Vertical;
                }
            }
            return _resolution;
        }
    }

    public static void HandleBlackBar()
    {
        if (_inited)
        {
            return;
        }
        // ScreenScale and any other value add no bar.
        switch (Resolution)
        {
            case AdaptResolution.Horizontal:
                Object.DontDestroyOnLoad(Object.Instantiate(JDResources.Load<GameObject>("pfb_BlackBarHorizontal")));
                break;
            case AdaptResolution.Vertical:
                Object.DontDestroyOnLoad(Object.Instantiate(JDResources.Load<GameObject>("pfb_BlackBarVertical")));
                break;
        }
        _inited = true;
    }
}
