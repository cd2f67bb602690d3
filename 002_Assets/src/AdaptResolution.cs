/// <summary>
/// How the screen is fitted to the 750x1334 design: not decided yet, black bars at the sides
/// (wider screen), black bars top and bottom (taller screen), or scaled to the exact design ratio.
/// </summary>
public enum AdaptResolution
{
    Unset,
    Horizontal,
    Vertical,
    ScreenScale
}
