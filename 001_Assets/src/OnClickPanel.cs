/// <summary>
/// Adds button wiring to NamePanel.
/// </summary>
public interface OnClickPanel : NamePanel
{
    void SetButtonFunction();
}
