/*
 * Two-tab dialog for a ship's equipment slot, with a modify tab and a change tab. It serves as the
 * ITabViewer for a TabViewHelper. OnCreate hides both views, sets the unselected sprites, wires
 * the tab buttons and adds a guard that refuses the modify tab when no equipment is set. OnShow
 * stores equipment, ship id and slot, then opens the change tab when the slot is empty or the
 * player owns the same e_id at a higher model, and the modify tab otherwise. The helper calls
 * CreateTabView, ShowTabView and CloseTabView to build the views, swap the button sprites and
 * toggle the view objects.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class _D_Top_Airship_Equip : Dialog, ITabViewer{
    /// <summary>
    /// These indexes double as tab ids and as positions in the button, view and sprite arrays.
    /// </summary>
    public const int TabIndexModify = 0;
    public const int TabIndexChange = 1;

    /// <summary>
    /// InitRef replaces these arrays, so serialized values do not survive it.
    /// </summary>
    [SerializeField]
    private Button[] _btnTabs;
    [SerializeField]
    private GameObject[] _tabViews;
    [SerializeField]
    private Sprite[] _btnSprite;

    private TabViewHelper _tabHelper;

    private P_ShipEquip _equipInfo;
    private int _shipId;
    private int _pos;

    public override bool IsFullScreen(){
        return false;
    }

    protected override void OnCreate(){
        _tabHelper = new TabViewHelper(this);

        for(int i = 0;i < _tabViews.Length;i++){
            _tabViews[i].SetActive(false);
        }

        for(int i = 0;i < _btnTabs.Length;i++){
            // A per-iteration copy. The lambda would otherwise capture the shared loop variable
            // and see its final value of 2.
            int index = i;
            TabUnselected(index);

            _btnTabs[i].onClick.AddListener(() => {
                // A click on the tab already open does nothing.
                if(_tabHelper.CurrentTabIndex != index){
                    ModifySwitchTab(index);
                }
            });
        }
        // Returns false only when moving to the modify tab while _equipInfo is null; every other
        // switch is allowed.
        _tabHelper.BeforeSwitchTab += ((from, to) => {
            if(to == TabIndexModify){
                if(_equipInfo == null){
                    return false;
                } else{
                    return true;
                }
            } else{
                return true;
            }
        });
    }

    public void ModifySwitchTab(int index){
        // When the requested tab is already current, nothing is re-shown, so the tab keeps the
        // data it was last given.
        if (_tabHelper.CurrentTabIndex != index){
            var tab = _tabHelper.SwitchTab(index);
            if(tab == null){
                return;
            }

            switch (index){
            case TabIndexModify:
                ((_TabEquipModify)tab).OnShow(_equipInfo,_shipId);
                break;
            case TabIndexChange:
                ((_TabEquipChange)tab).OnShow(_equipInfo,_shipId,_pos);
                break;
            default:
                break;
            }
        }
    }

    // 入口
    public void OnShow(P_ShipEquip equip, int shipId, int pos){

        // Stored before any switch, because the guard and the tab OnShow calls read these fields.
        _equipInfo = equip;
        _shipId = shipId;
        _pos = pos;

        if (equip == null){
            ModifySwitchTab(TabIndexChange);
            return;
        }
        
        // Example: for a slot with model 2, an owned copy with the same e_id at model 3 sends the
        // player to the change tab.
        var myEquips = Uinfo.Instance.ShipYard.GetShipEquip(0);
        for(int i = 0,l = myEquips.Count;i < l;i++){
            var myEquip = myEquips[i];
            if (myEquip.e_id == equip.e_id && myEquip.model > equip.model){
                ModifySwitchTab(TabIndexChange);
                return;
            }
        }

        ModifySwitchTab(TabIndexModify);
    }

    protected override void OnClose(){
        // Lets the helper close the open tab, which clears its button sprite and view.
        _tabHelper.CloseCurrentTab();
    }

    private void TabSelected(int tabIndex){
        // Sprite 0 marks the selected tab and sprite 1 an unselected one.
        _btnTabs[tabIndex].GetComponent<Image>().sprite = _btnSprite[0];
    }

    private void TabUnselected(int tabIndex){
        _btnTabs[tabIndex].GetComponent<Image>().sprite = _btnSprite[1];
    }

    public ITabView CreateTabView(int tabIndex) {
        switch (tabIndex) {
        case TabIndexModify:
            return _tabViews[tabIndex].AddBehaviour<_TabEquipModify>();
        case TabIndexChange:
            return _tabViews[tabIndex].AddBehaviour<_TabEquipChange>();
        default:
            // Only indexes 0 and 1 have views; any other index throws.
            throw new MissingReferenceException("cannot create table, tab index = " + tabIndex);
        }
    }

    public void ShowTabView(ITabView tabView) {
        TabSelected(tabView.TabIndex);
        var tabViewBase = tabView as TabViewBase;
        if (tabViewBase != null) {
            var transform = tabViewBase.transform;
            if (transform != null) {
                // Only the view whose GameObject matches the tab's transform is shown; every other
                // view is hidden.
                foreach (var gameObject in _tabViews) {
                    if (gameObject == transform.gameObject) {
                        gameObject.SetActive(true);
                    } else {
                        gameObject.SetActive(false);
                    }
                }
            }
        }
    }
    public void CloseTabView(ITabView tabView) {
        TabUnselected(tabView.TabIndex);
        // A tab view that is not a Component gets its button reset but its object is not hidden.
        var tar = tabView as Component;
        if (tar != null){
            tar.gameObject.SetActive(false);
        }
    }

    public int TabIndexToId(int tabIndex){
        return tabIndex;
    }

    public int TabIdToIndex(int tabId){
        return tabId;
    }

    protected override void InitRef() {
        _btnTabs = new Button[2];
        _tabViews = new GameObject[2];
        _btnSprite = new Sprite[2];

        // Index 0 uses Btn_01, Main_01 and btn_12; index 1 uses Btn_02, Main_02 and btn_13.
        for(int i = 0; i < 2; ++i) {
            _btnTabs[i] = transform.FindButton("ScaleRoot/Bg/Btn_Tab/Btn_0" + (i + 1));
            _tabViews[i] = transform.Find("ScaleRoot/Main_0" + (i + 1)).gameObject;
            _btnSprite[i] = JDResources.Load<Sprite>("Button/btn_1" + (2 + i));
        }
    }
}
