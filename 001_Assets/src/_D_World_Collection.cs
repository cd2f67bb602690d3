/*
 * Runs a four-tab world search dialog: pirates are tab 0, resource mines 1, planets and bases 2,
 * and bookmarks 3, each with its own ListView of _WorldCollectionListItem. OnShow asks
 * Uinfo.Instance.MapSearch for pirate, resource and bookmark data, fills each list in its
 * callback, and then switches tab. Planet data is requested only when tab 2 is entered or its
 * refresh button is pressed. Visible tab buttons are packed into fixed slots from the left, and
 * the resource tab stays hidden until it is unlocked. NewOpenTag lets the first tab switch after a
 * show run even when the tab index does not change.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Search kinds passed to GetMapSearchInfo; OnTabSwitch builds Planet from tab index 2 plus one.
/// </summary>
public static class MapSearchType
{
    public static int Pirate = 1;
    public static int Res = 2;
    public static int Planet = 3;
}

public class _D_World_Collection : DialogWithTabs
{
    // Tab indexes: 1 is the resource-mine tab, 3 the bookmark tab.
    public enum CollectChildPan { record = 1, collection = 3 }

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void InitRef()
    {
        _listList = new ListView[]{
                    ListView.Create<_WorldCollectionListItem>(UI.Transform("ScrollView_01")),
                    ListView.Create<_WorldCollectionListItem>(UI.Transform("ScrollView_02")),
                    ListView.Create<_WorldCollectionListItem>(UI.Transform("ScrollView_03")),
                    ListView.Create<_WorldCollectionListItem>(UI.Transform("ScrollView_04")),
                };

        // Only three empty-state markers exist, for tabs 0, 1 and 3, so index 2 here belongs to
        // the bookmark tab; the planet tab has none.
        _noneLog = new GameObject[3] { UI["GO_NoneLog1"], UI["GO_NoneLog2"], UI["GO_NoneLog4"] };
        _btnRefreshPirate = UI.Button("Btn_RefreshPirate");
        _btnRefreshRes = UI.Button("Btn_RefreshRes");
        _btnRefreshPlanet = UI.Button("Btn_RefreshPlanet");
        _txt_ResHarvestState = UI.Text("Text_ResHarvestState");

        // Slots for the tab buttons, from left to right; SetTabState hands them out in order to
        // the active buttons only.
        _tabBtnPos = new Vector3[]
        {
            new Vector3(129, -28),
            new Vector3(293, -28),
            new Vector3(457, -28),
            new Vector3(621, -28),
        };

        _tabTitle = new Text[]{
            UI.Text("Text_TabTitle1"),
            UI.Text("Text_TabTitle2"),
            UI.Text("Text_TabTitle3"),
            UI.Text("Text_TabTitle4"),};

        _tabBtns = new Button[]{
            UI.Button("Btn_Tab1"),
            UI.Button("Btn_Tab2"),
            UI.Button("Btn_Tab3"),
            UI.Button("Btn_Tab4"),};

        _tabs = new TabViewBase[]{
            UI.GetGO("Tab01").AddBehaviour<TabViewBase>(),
            UI.GetGO("Tab02").AddBehaviour<TabViewBase>(),
            UI.GetGO("Tab03").AddBehaviour<TabViewBase>(),
            UI.GetGO("Tab04").AddBehaviour<TabViewBase>(),
            };
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        for (int i = 0; i < 4; i++)
        {
            RegisterTab(_tabs[i], _tabBtns[i]);
        }
        _btnRefreshPirate.onClick.AddListener(ReGetPirate);
        _btnRefreshRes.onClick.AddListener(ReGetRes);
        _btnRefreshPlanet.onClick.AddListener(ReGetPlanet);
        // Set at creation; OnTabSwitch replaces it for each tab.
        helpType = HelpType.Rebel;
        _tabTitle[0].text = Lang.Get("海盗");
        _tabTitle[1].text = Lang.Get("资源矿");
        _tabTitle[2].text = Lang.Get("天体&基地");
        _tabTitle[3].text = Lang.Get("我的收藏");
    }

    public static int[] area_list = { 6, 7, 8, 11, 12, 13, 16, 17, 18 };

    private void SetTabState()
    {
        // With tab 1 locked and the others active, buttons 0, 2 and 3 land at x 129, 293 and 457.
        _tabBtns[1].gameObject.SetActive(WorldUtils.Inst.CheckUnlockResPlanet());
        int pos = 0;
        for (int i = 0; i < _tabBtns.Length; i++)
        {
            if (_tabBtns[i].gameObject.activeSelf)
            {
                _tabBtns[i].gameObject.GetComponent<RectTransform>().anchoredPosition3D = _tabBtnPos[pos];
                pos++;
            }
        }
    }

    public void OnShow(int tab = -1)
    {
        // Re-armed so the tab switch that ends OnShow is not skipped when the old and new index
        // are equal.
        NewOpenTag = true;
        SetTabState();
        MapSearchInfo mapSearch = Uinfo.Instance.MapSearch;
        // The pirate search is followed by RefreshPirateInfo, which hands its list to ShowPirate.
        mapSearch.GetMapSearchInfo(MapSearchType.Pirate, () =>
        {
            mapSearch.RefreshPirateInfo(ShowPirate);
        });
        mapSearch.GetMapSearchInfo(MapSearchType.Res, () =>
        {
            ShowRes();
        });

        mapSearch.GetCollectionInfo(
            () =>
            {
                List<P_WorldUnitInfo_sim> mine_list = mapSearch.CollectionList;
                ShowCollect(mine_list);
            }
        );
        if (tab == -1)
        {
            SwitchTab(0);
        }
        else
        {
            SwitchTab(tab);
        }
    }

    public void AddItem(int tab, P_WorldUnitInfo_sim info)
    {
        // The last argument marks entries that belong to the bookmark tab.
        _listList[tab].AddItem<_WorldCollectionListItem>().SetCollectionInfo(info, this, tab == 3);
    }

    /// <summary>
    /// Removes only the first entry in list i whose planet_id matches; if none matches, nothing
    /// changes.
    /// </summary>
    public void RemoveItem(int i, P_WorldUnitInfo_sim info)
    {
        _WorldCollectionListItem item;
        for (int j = 0; j < _listList[i]._listItems.Count; j++)
        {
            item = _listList[i]._listItems[j] as _WorldCollectionListItem;
            if (item.GetCollectionInfo().planet_id == info.planet_id)
            {
                _listList[i].RemoveItem(item);
                return;
            }
        }
    }

    protected override void OnTabSwitch(int oldTabIndex, int newTabIndex)
    {
        // Repeat switches to the same tab are ignored, except the first one after OnShow.
        if (!NewOpenTag && oldTabIndex == newTabIndex)
        {
            return;
        }
        else
        { NewOpenTag = false; }
        // Tabs 0 and 1 use pirate help and tabs 2 and 3 use planet help; any other index keeps the
        // previous help type.
        switch (newTabIndex)
        {
            case 0:
                helpType = HelpType.Pirate;
                break;
            case 1:
                helpType = HelpType.Pirate;
                break;
            case 2:
                helpType = HelpType.Planet;
                break;
            case 3:
                helpType = HelpType.Planet;
                break;
        }
        MapSearchInfo mapSearch = Uinfo.Instance.MapSearch;

        // Only the planet tab fetches on switch; newTabIndex + 1 is 3, the Planet search kind, so
        // the callback reaches case 2.
        if (newTabIndex == 2)
        {
            mapSearch.GetMapSearchInfo(newTabIndex + 1, () =>
            {
                List<P_WorldUnitInfo_sim> list = null;
                switch (newTabIndex)
                {
                    case 0:
                        ReGetPirate();
                        return;
                    case 1:
                        ShowRes();
                        break;
                    case 2:
                        list = mapSearch.PlanetList;
                        ShowPlanet(list);
                        break;
                }
            });
        }
    }

    private void ShowPirate(List<P_WorldUnitInfo_sim> list)
    {
        _listList[0].Clear();

        for (int i = 0; i < list.Count; i++)
        {
            AddItem(0, list[i]);
        }


        if (list.Count == 0)
        {
            _noneLog[0].SetActive(true);
        }
        else
        {
            _noneLog[0].SetActive(false);
        }
    }

    private void ShowPlanet(List<P_WorldUnitInfo_sim> list)
    {
        // Cleared before refilling so that repeated refreshes do not duplicate rows.
        _listList[2].Clear();

        for (int i = 0; i < list.Count; i++)
        {
            AddItem(2, list[i]);
        }
    }

    /// <summary>
    /// For example, cur 2 and left 3 fill the two counts of the harvest message; ShowRes and
    /// ReGetRes reset this text to empty.
    /// </summary>
    public void SetResCount(int cur, int left)
    {
        _txt_ResHarvestState.text = string.Format(Lang.Get("您已占领{0}座资源矿，还可以占领{1}座"), cur, left);
    }

    private void ShowRes()
    {
        _listList[1].Clear();
        // A copy of the list held by MapSearch, so AddRange leaves that stored list as it is; mine
        // entries come first.
        List<P_WorldUnitInfo_sim> list = new List<P_WorldUnitInfo_sim>(Uinfo.Instance.MapSearch.ResListMine);
        list.AddRange(Uinfo.Instance.MapSearch.ResList);
        _txt_ResHarvestState.text = "";
        for (int i = 0; i < list.Count; i++)
        {
            JDDebug.Dump(list[i]);
            AddItem(1, list[i]);
        }

        // In ShowRes, the refresh button is hidden while no mines are listed; ReGetRes never
        // changes its visibility.
        if (list.Count == 0)
        {
            _noneLog[1].SetActive(true);
            _btnRefreshRes.gameObject.SetActive(false);
        }
        else
        {
            _noneLog[1].SetActive(false);
            _btnRefreshRes.gameObject.SetActive(true);
        }
    }

    private void ShowCollect(List<P_WorldUnitInfo_sim> list)
    {
        _listList[3].Clear();

        for (int i = 0; i < list.Count; i++)
        {
            AddItem(3, list[i]);
        }


        if (list.Count == 0)
        {
            _noneLog[2].SetActive(true);
        }
        else
        {
            _noneLog[2].SetActive(false);
        }
    }

    private void ReGetPirate()
    {
        MapSearchInfo mapSearch = Uinfo.Instance.MapSearch;
        mapSearch.RefreshPirateInfo(ShowPirate);
    }

    private void ReGetRes()
    {
        MapSearchInfo mapSearch = Uinfo.Instance.MapSearch;

        // Uses the list handed to the callback as is, without the separate mine-first merge that
        // ShowRes builds.
        mapSearch.RefreshResInfo((list) =>
        {
            _listList[1].Clear();
            _txt_ResHarvestState.text = "";
            for (int i = 0; i < list.Count; i++)
            {
                JDDebug.Dump(list[i]);
                AddItem(1, list[i]);
            }

            if (list.Count == 0)
            {
                _noneLog[1].SetActive(true);
            }
            else
            {
                _noneLog[1].SetActive(false);
            }
        });
    }

    private void ReGetPlanet()
    {
        MapSearchInfo mapSearch = Uinfo.Instance.MapSearch;
        // Issues a new planet search on each press and then redraws tab 2 from PlanetList.
        mapSearch.GetMapSearchInfo(MapSearchType.Planet, () =>
        {
            List<P_WorldUnitInfo_sim> list = mapSearch.PlanetList;
            ShowPlanet(list);
        });
    }

    /// <summary>
    /// Sets the world's next target position to the planet, then closes this dialog.
    /// </summary>
    public void GotoPos(int planet_id)
    {
        WorldTrigger.Inst.SetNextTargetPos(planet_id);
        Close();
    }

    /// <summary>
    /// True from each OnShow until the first OnTabSwitch after it.
    /// </summary>
    private bool NewOpenTag = true;

    private ListView[] _listList;
    private GameObject[] _noneLog;
    private Button _btnRefreshPirate;
    private Button _btnRefreshRes;
    private Button _btnRefreshPlanet;
    private Text _txt_ResHarvestState;
    private Vector3[] _tabBtnPos;
    private Text[] _tabTitle;
    private Button[] _tabBtns;
    private TabViewBase[] _tabs;
}
