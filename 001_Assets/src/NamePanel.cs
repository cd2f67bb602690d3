/// <summary>
/// Panel contract to show or read a world unit's info and to show or hide the UI.
/// </summary>
public interface NamePanel
{
    void ShowInfo(P_WorldUnitInfo info);
    P_WorldUnitInfo getPlanetInfo();

    void ShowUI();
    void HideUI();
}
