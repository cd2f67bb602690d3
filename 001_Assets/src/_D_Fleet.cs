using UnityEngine.UI;

/// <summary>
/// Fleet dialog: one tab per team (1-3), each a _FleetTab1 with its six ship slots. The tabs sit
/// beside the team buttons Btn_Tab/Btn_Tab1..3 and the auto-repair switch AutoRepair, which the
/// tabs find through their parent.
/// </summary>
public class _D_Fleet : DialogWithTabs
{
    private readonly _FleetTab1[] _tabs = new _FleetTab1[3];

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void InitRef()
    {
        for (int i = 0; i < _tabs.Length; i++)
        {
            _tabs[i] = transform.Find("Main/Fleet" + (i + 1)).gameObject.AddBehaviour<_FleetTab1>();
        }
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        for (int i = 0; i < _tabs.Length; i++)
        {
            _tabs[i].Init(i + 1);
            RegisterTab(_tabs[i], transform.FindButton("Main/Btn_Tab/Btn_Tab" + (i + 1)));
        }
    }

    /// <summary>
    /// tabIndex -1 keeps the current tab (the first one on the first show) and shows it again.
    /// </summary>
    public void OnShow(int tabIndex = -1)
    {
        if (tabIndex == -1)
        {
            tabIndex = TabHelper.CurrentTabIndex < 0 ? 0 : TabHelper.CurrentTabIndex;
        }
        SwitchTab(tabIndex);
    }

    /// <summary>
    /// Redraws every team from the shipyard data, so the red dots on all team buttons follow it.
    /// </summary>
    public void Refresh()
    {
        for (int i = 0; i < _tabs.Length; i++)
        {
            _tabs[i].Refresh();
        }
    }

    /// <summary>
    /// Refills the team's ships from the soldiers in store; with none, the jump dialog for soldiers
    /// opens.
    /// </summary>
    public void CallHealFleet(int teamId)
    {
        WorldNetwork.Inst.HealOneFleet(teamId, () =>
        {
            Refresh();
            MessageManager.Show(Lang.Get("士兵补充完毕"));
        });
    }
}

/// <summary>
/// Tab indexes of _D_Fleet: tab i shows team i + 1.
/// </summary>
public static class _FleetTabIndex
{
    public const int Fleet = 0;
}
