/// <summary>
/// Text whose coordinates (">30,10") are clickable links to the world map, as in Text4Coord.
/// </summary>
public class TextUnderLine : Text4Coord
{
}
