/// <summary>
/// Fleet dialog: only the members its callers use so far; the content is still to be written.
/// </summary>
public class _D_Fleet : Dialog
{
    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void InitRef()
    {
    }

    protected override void OnCreate()
    {
    }

    /// <summary>
    /// tabIndex -1 keeps the current tab.
    /// </summary>
    public void OnShow(int tabIndex = -1)
    {
    }

    public void Refresh()
    {
    }

    public void CallHealFleet(int teamId)
    {
    }
}

/// <summary>
/// Tab indexes of _D_Fleet.
/// </summary>
public static class _FleetTabIndex
{
    public const int Fleet = 0;
}
