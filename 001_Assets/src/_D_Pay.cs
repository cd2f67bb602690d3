/*
 * Full-screen payment dialog with two tabs, gold purchase and month card, each bound to its button
 * through the DialogWithTabs base. OnCreate calls the base first and then registers both tabs.
 * OnShow switches to the given tab, the first one by default, and OnClose closes whichever tab is
 * open.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_Pay : DialogWithTabs
{
    _TabPayGold _tab1;
    _TabMonthCard _tab2;

    Button _btnTab1;
    Button _btnTab2;

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void InitRef()
    {
        _tab1 = UI.GetGO("Tab_Gold").AddBehaviour<_TabPayGold>();
        _tab2 = UI.GetGO("Tab_MonthCard").AddBehaviour<_TabMonthCard>();
        _btnTab1 = UI.Button("Btn_Tab1");
        _btnTab2 = UI.Button("Btn_Tab2");
    }

    protected override void OnCreate()
    {
        base.OnCreate();

        RegisterTab(_tab1, _btnTab1);
        RegisterTab(_tab2, _btnTab2);
    }

    public void OnShow(int tabIndex = 0)
    {
        SwitchTab(tabIndex);
    }

    protected override void OnClose()
    {
        TabHelper.CloseCurrentTab();
    }
}
