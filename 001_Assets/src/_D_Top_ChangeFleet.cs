/*
 * A dialog for choosing the ship that fills a fleet team slot. OnShow stores the team and current
 * ship, fills the top panel, and opens a tab. The tab is either the ship type from an active
 * attack-setup mission mark or the all-types tab. Every tab switch goes through ShipTypeTabs'
 * OnTabSwitch event, which rebuilds the list and then shows the empty page when no row is active.
 * All six tabs share one content transform, and allShips is reused as a scratch buffer for each
 * sorting pass.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class _D_Top_ChangeFleet : Dialog {
    ListView _listView;

    Text _title;
    Image _currentShipIcon;
    Image _currentShipIconBg;
    Text _currentShipLvAndName;
    Text _currentShipRobotNum;
    Text _currentShipBattlePoint;
    GameObject _currentBusy;
    GameObject _currentFree;

    /// <summary>
    /// InitRef overwrites the serialized reference by path lookup.
    /// </summary>
    [SerializeField]
    GameObject _freePage;

    ShipTypeTabs _shipTypeTabs;
    /// <summary>
    /// Index i represents team i + 1.
    /// </summary>
    public GameObject[] ImgTeamID;
    Transform ItemsContent;
    /// <summary>
    /// The ship currently in the slot; null shows the "choose a ship" prompt. It is passed to every
    /// list row.
    /// </summary>
    P_ShipInfo TopShip;
    /// <summary>
    /// 0 lists every ship type; any other value is compared with each ship's type.
    /// </summary>
    int TabIndex;
    /// <summary>
    /// Captured once in OnCreate and restored on each tab switch, which scrolls the shared list
    /// back to its start.
    /// </summary>
    Vector3 OriginPos;

    int _teamid;

    public override bool IsFullScreen() {
        return false;
    }

    /// <summary>
    /// Uses references found in InitRef, so InitRef must run first.
    /// </summary>
    protected override void OnCreate() {
        _title.text = Lang.Get("更换出战战舰");
        allShips = new List<P_ShipInfo>();
        ItemsContent = _listView.ScrollRect.content;
        OriginPos = ItemsContent.localPosition;

        _shipTypeTabs.Create(SwitchTab);
        _shipTypeTabs.TabHelper.OnTabSwitch += OnTabSwitch;
    }

    /// <summary>
    /// Rebuilds the list, then shows the free page only when no child of the shared content is
    /// active.
    /// </summary>
    void OnTabSwitch(int oldTab, int newTab) {
        var cont = ItemsContent;
        cont.gameObject.SetActive(true);
        cont.localPosition = OriginPos;
        SwitchTabContent(newTab);
        int n = cont.childCount;
        for (int i = 0; i < n; ++i) {
            if (cont.GetChild(i).gameObject.activeSelf) {
                _freePage.SetActive(false);
                return;
            }
        }
        _freePage.SetActive(true);
    }

    public void OnShow(P_ShipInfo shipInfo, int teamid, int shipId = -1) {
        _teamid = teamid;
        TopShip = shipInfo;
        RefreshTop(shipInfo);
        {
            var mInfo = MissionUtils.TryGetMark<M_ShipSetAtk>();
            // Called before SwitchTab so the chosen tab can open.
            _shipTypeTabs.TabHelper.SetTabCanSwitch();
            if (mInfo != null && mInfo._shipId > 0)
                SwitchTab(Cfg.Ship.GetShipType(mInfo._shipId));
            else
                SwitchTab(0);
        }
    }

    public void SwitchTab(int type) {
        // Routed through TabHelper so that OnTabSwitch fires and rebuilds the list.
        _shipTypeTabs.TabHelper.SwitchTab(type).OnShow();
    }

    void SwitchTabContent(int type) {
        TabIndex = type;
        RefreshList(TopShip);
    }

    /// <summary>
    /// Fills the list in two passes: attack ships in other teams first, then idle ships. Attack
    /// ships are ordered by team_id ascending (battlePoint descending within a team on the all
    /// tab). Idle ships are ordered by quality, then battlePoint, both descending. For example,
    /// with _teamid 1, ships of team 2 come before team 3. Idle ships are not filtered by team.
    /// </summary>
    private void RefreshList(P_ShipInfo shipInfo) {
        _listView.Clear();
        var idleShips = Uinfo.Instance.ShipYard.IdleShips;
        var attackShips = Uinfo.Instance.ShipYard.AttackShips;
        int c = idleShips.Count;
        allShips.Clear();
        if (TabIndex == 0) {
            for (int i = 0; i < attackShips.Count; i++) {
                var info = attackShips[i];
                if (info.team_id != _teamid)
                    allShips.Add(info);
            }
            var tickets = from info in allShips
                          orderby info.team_id, info.battlePoint descending
                          select info;
            foreach (P_ShipInfo opt in tickets) {

                var slot = _listView.AddItem<_FleetSelectItem>();
                slot.Refresh(shipInfo, opt.ship_id, opt.ship_lv, Cfg.Ship.GetShipName(opt.ship_id), opt.hp, Cfg.Ship.GetShipIcon(opt.ship_id, opt.star_lv), _teamid);
            }
            // The LINQ query is lazy over allShips, so the list can only be cleared after the
            // foreach has enumerated it.
            allShips.Clear();
            for (int i = 0; i < c; i++) {
                var info = idleShips[i];
                allShips.Add(info);
            }
            var q2 = from s in allShips orderby s.qua descending,
                     s.battlePoint descending select s;
            foreach (P_ShipInfo opt in q2) {
                var slot = _listView.AddItem<_FleetSelectItem>();
                slot.Refresh(shipInfo, opt.ship_id, opt.ship_lv, Cfg.Ship.GetShipName(opt.ship_id), opt.hp, Cfg.Ship.GetShipIcon(opt.ship_id, opt.star_lv), _teamid);
            }

        } else {
            for (int i = 0; i < attackShips.Count; i++) {
                var info = attackShips[i];
                if (info.type == TabIndex && info.team_id != _teamid)
                    allShips.Add(info);
            }

            var q2 = from s in allShips
                     orderby s.team_id
                     select s;

            foreach (P_ShipInfo opt in q2) {
                var slot = _listView.AddItem<_FleetSelectItem>();
                slot.Refresh(shipInfo, opt.ship_id, opt.ship_lv, Cfg.Ship.GetShipName(opt.ship_id), opt.hp, Cfg.Ship.GetShipIcon(opt.ship_id, opt.star_lv), _teamid);
            }

            // The same lazy query rule applies here, so this clear must stay after the loop above.
            allShips.Clear();
            for (int i = 0; i < c; i++) {
                var info = idleShips[i];
                if (info.type == TabIndex)
                    allShips.Add(info);
            }
            var q3 = from s in allShips orderby s.qua descending,
                     s.battlePoint descending select s;
            foreach (P_ShipInfo opt in q3) {
                var slot = _listView.AddItem<_FleetSelectItem>();
                slot.Refresh(shipInfo, opt.ship_id, opt.ship_lv, Cfg.Ship.GetShipName(opt.ship_id), opt.hp, Cfg.Ship.GetShipIcon(opt.ship_id, opt.star_lv), _teamid);
            }
        }



    }

    void RefreshTop(P_ShipInfo shipInfo) {
        // With no ship, the busy panel is hidden and the free panel shows a prompt instead of
        // stats.
        if (shipInfo == null) {
            _currentBusy.SetActive(false);
            _currentFree.SetActive(true);
            var text = _currentFree.GetComponentInChildren<Text>();
            text.text = Lang.Get("请选择您的上阵战舰");
            return;
        }
        _currentBusy.SetActive(true);
        _currentFree.SetActive(false);
        _currentShipRobotNum.text = string.Format(Lang.Get("兵力") + ": {0}/{1}", shipInfo.hp, shipInfo.hp_max);
        _currentShipLvAndName.text = string.Format("Lv.{0} {1}", shipInfo.ship_lv, Cfg.Ship.GetShipName(shipInfo.ship_id));
        // The name color and the icon background both follow the ship quality reported by the
        // shipyard.
        _currentShipLvAndName.color = _ColorConfig.GetQuaColor(Uinfo.Instance.ShipYard.GetShipQua(shipInfo.ship_id));
        _currentShipBattlePoint.text = Lang.Get("战力") + ": " + shipInfo.CaculateBattlePoint();
        SetTeamIdImg(shipInfo);
        _currentShipIcon.sprite = Cfg.Ship.GetShipIcon(shipInfo.ship_id, shipInfo.star_lv);
        _currentShipIconBg.sprite = Cfg.Ship.GetShipQuaIcon(Uinfo.Instance.ShipYard.GetShipQua(shipInfo.ship_id));
    }

    void SetTeamIdImg(P_ShipInfo info) {
        // team_id 2 activates only ImgTeamID[1]; 0 or any value above the array length hides all
        // of them.
        for (int i = 0; i < ImgTeamID.Length; i++) {
            if (i + 1 == info.team_id)
                ImgTeamID[i].gameObject.SetActive(true);
            else
                ImgTeamID[i].gameObject.SetActive(false);

        }
    }

    protected override void InitRef() {
        _listView = ListView.Create<_FleetSelectItem>(transform.Find("Main/Main/Busy/Main_02"));

        _title = transform.FindText("Main/Bg/Text_Title");
        _currentShipIcon = transform.Find<Image>("Main/TopInf_02/Icon/Icon");
        _currentShipIconBg = transform.Find<Image>("Main/TopInf_02/Icon/Back");
        _currentShipLvAndName = transform.FindText("Main/TopInf_02/Text_Name");
        _currentShipRobotNum = transform.FindText("Main/TopInf_02/Hp");
        _currentShipBattlePoint = transform.FindText("Main/TopInf_02/Power");
        _currentBusy = transform.Find("Main/TopInf_02").gameObject;
        _currentFree = transform.Find("Main/TopInf_01").gameObject;
        _freePage = transform.Find("Main/Main/Free").gameObject;
        ImgTeamID = new GameObject[] {
            transform.Find("Main/TopInf_02/Image_01").gameObject,
            transform.Find("Main/TopInf_02/Image_02").gameObject,
            transform.Find("Main/TopInf_02/Image_03").gameObject
        };
        var ContentParent = transform.Find<RectTransform>("Main/Main/Busy/Main_02/Viewport/Content_1");
        // Six identical content parents pair with six buttons, so tab index n is the nth button
        // and all tabs draw into the same content.
        _shipTypeTabs = new ShipTypeTabs(
            new RectTransform[] {
            ContentParent,
            ContentParent,
            ContentParent,
            ContentParent,
            ContentParent,
            ContentParent
        }
            , new Button[] {
            transform.FindButton("Main/Menu/Scroll View/Button"),
            transform.FindButton("Main/Menu/Scroll View/Viewport/Content/Button01"),
            transform.FindButton("Main/Menu/Scroll View/Viewport/Content/Button02"),
            transform.FindButton("Main/Menu/Scroll View/Viewport/Content/Button03"),
            transform.FindButton("Main/Menu/Scroll View/Viewport/Content/Button04"),
            transform.FindButton("Main/Menu/Scroll View/Viewport/Content/Button05"),
        }
        );
    }


    /// <summary>
    /// Created in OnCreate and cleared before each pass in RefreshList.
    /// </summary>
    List<P_ShipInfo> allShips;
}
