/*
 * Full-screen commander info dialog with two tabs, which also sets the help topic the dialog uses.
 * The tabs are registered after base.OnCreate, and helpType starts as Commander. OnTabSwitch then
 * sets it to Commander for tab 0 and QuickBuild for tab 1, so the help always matches the visible
 * tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_PlayerInfo : DialogWithTabs
{
    Button        _btnTab1;
    _PlayerInfoTab1 _tab1;

    Button        _btnTab2;
    _PlayerInfoTab3 _tab2;

    public override bool IsFullScreen()   { return true; }

    protected override void InitRef()
    {
        _btnTab1 = UI.Button("Btn_Tab1");
        _btnTab2 = UI.Button("Btn_Tab2");
        _tab1 = transform.Find("Tab_1").gameObject.AddBehaviour<_PlayerInfoTab1>();
        _tab2 = transform.Find("Tab_2").gameObject.AddBehaviour<_PlayerInfoTab3>();
    }

    protected override void OnCreate()
    {
        base.OnCreate();

        RegisterTab(_tab1, _btnTab1);
        RegisterTab(_tab2, _btnTab2);

        this.helpType = HelpType.Commander;
    }

    /// <summary>
    /// -1, the default, opens tab 0; any other value is passed straight to SwitchTab.
    /// </summary>
    public void OnShow(int tabIndex = -1)
    {
        if (tabIndex == -1)
            SwitchTab(0);
        else
            SwitchTab(tabIndex);
    }

    protected override void OnTabSwitch(int oldTab, int newTab)
    {
        // Any other tab index leaves helpType unchanged.
        switch (newTab)
        {
            case 0:
                this.helpType = HelpType.Commander;
                break;
            case 1:
                this.helpType = HelpType.QuickBuild;
                break;
        }
    }
}
