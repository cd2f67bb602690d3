/*
 * Tech center building dialog. InitRef attaches tab components to the Tab_2 and Tab_3 objects, and
 * OnCreate registers them with their buttons. OnShow picks which tab index to open from the
 * building level, the tabIndex argument, research and construction state.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_TechCenter: BuildingDialog {
#pragma warning disable 649
    private Button _btnTab2;
    public _TechCenterTab2 _tab2;
    private Button _btnTab3;
    private _TechCenterTab3 _tab3;
#pragma warning restore 649

    public override bool IsFullScreen(){
        return true;
    }

    protected override void InitRef() {
        _btnTab2 = UI.Button("Btn_Tab2");
        _tab2 = UI.Transform("Tab_2").gameObject.AddBehaviour<_TechCenterTab2>();
        _btnTab3 = UI.Button("Btn_Tab3");
        _tab3 = UI.Transform("Tab_3").gameObject.AddBehaviour<_TechCenterTab3>();
    }
	
    protected override void OnCreate() {
        base.OnCreate();
        RegisterTab(_tab2, _btnTab2);
        RegisterTab(_tab3, _btnTab3);
        UpdateBuildingTitleLv();
        helpType = HelpType.TechCenter;
    }

    public override int GetBuildingType(){
        return 6;
    }

    // 入口，tabIndex为-1则优先展示研究中的页面
    // 如果没有研究中的页面，优先展示可研究的页面
    // 如果到这里，基本上只剩下了升级
    public void OnShow(int tabIndex=-1){
        // Building type 6, the same value GetBuildingType returns.
        int building_type = 6;
        int techCenterLevel = Uinfo.Instance.Building.GetBuildingLv(building_type);
        // Checks run in order. Level 0 or lower forces tab 0 even when tabIndex is given. After
        // that come an explicit index, busy research teams (1), construction (0), unlocked techs
        // (1), and tab 0 otherwise.
        if (techCenterLevel <= 0){
            SwitchTab(0);// 无科技中心
        } else if(tabIndex != -1) {// 有传入tabIndex，展示指定页面
            SwitchTab(tabIndex);
        }else if(Uinfo.Instance.Produce
            .GetProduceTeam(building_type)
            .GetBusyTeamNum() > 0){// 研究中
            SwitchTab(1);
        } else if(Uinfo.Instance.BuildingTeam.IsConstructing(building_type)){
            SwitchTab(0);
        } else if (Uinfo.Instance.Tech.GetAllUnlockTech().Count>0){//可研究的科技
            SwitchTab(1);
        }else{//指显示升级页面
            SwitchTab(0);
        }

        // Reached after every branch, so the show step is always finished.
        EndOnShow();
    }
}
