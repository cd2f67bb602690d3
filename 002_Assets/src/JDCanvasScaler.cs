/*
 * Forces scale-with-screen-size against a 750×1334 reference. It matches height on screens wider
 * than that aspect and width on narrower ones; ScreenScale screens keep the serialized match
 * value.
 */
using UnityEngine.UI;
using UnityEngine;

public class JDCanvasScaler : CanvasScaler
{
    protected override void Awake()
    {
        base.Awake();

        uiScaleMode = ScaleMode.ScaleWithScreenSize;
        referenceResolution = new Vector2(750f, 1334f);
        switch (ScreenAdapt.Resolution)
        {
            case AdaptResolution.Horizontal:
                matchWidthOrHeight = 1f;
                break;
            case AdaptResolution.Vertical:
                matchWidthOrHeight = 0f;
                break;
        }
    }
}
