/*
 * Full-screen mall dialog with three tabs backed by TabViewHelper. The helper is built in OnCreate
 * and works through this class's ITabViewer members. CreateTabView builds a tab from a prefab, and
 * ShowTabView and CloseTabView toggle the tab object and its button highlight. _listIndexToTabId
 * maps button positions to tab ids; with the current order both are 0, 1, 2. A remind marker on
 * the daily-reward button refreshes on OnShow and whenever UpdateLeftTimes fires.
 */
using UnityEngine;
using System.Collections.Generic;

public class _D_Mall : Dialog, ITabViewer
{
    private Transform _mallPanel;
    private GameObject[] _menus;
    private GameObject[] _remind;

    /// <summary>
    /// Tab ids. RefreshRemind uses Id_DailyReward directly as an index into _remind, which holds
    /// only while each id equals its position in _listIndexToTabId.
    /// </summary>
    public static int Id_ShipFactory = 0;
    public static int Id_Shop = 1;
    public static int Id_DailyReward = 2;



    List<int> _listIndexToTabId;

    /// <summary>
    /// Fixes the index-to-id order and puts every button in its unselected look. This needs _menus,
    /// so it runs after InitRef.
    /// </summary>
    private void InitMenuOrder()
    {
        _listIndexToTabId = new List<int>
        {
            Id_ShipFactory, Id_Shop, Id_DailyReward
        };

        for (int i = 0; i < _listIndexToTabId.Count; i++)
        {
            MenuUnselected(i);
        }
    }

    public override bool IsFullScreen()
    {
        return true;
    }

    TabViewHelper tabHelper;
    protected override void InitRef()
    {
        _mallPanel = UI.Transform("MallDetail");

        // Buttons and their Remind children must line up, index by index, with _listIndexToTabId.
        _menus = new GameObject[]{UI["Btn_Menu1"], UI["Btn_Menu2"], UI["Btn_Menu3"]};

        _remind = new GameObject[] {_menus[0].transform.Find("Remind").gameObject,
            _menus[1].transform.Find("Remind").gameObject, _menus[2].transform.Find("Remind").gameObject};
    }

    protected override void OnCreate()
    {
        tabHelper = new TabViewHelper(this);
        InitMenuOrder();
        for (int i = 0; i < _menus.Length; i++)
        {
            // Copies the loop variable so each lambda captures its own index rather than the final
            // value.
            int __i = i;
            _menus[i].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>OnClickTab(__i));
        }

        EventCenter.Instance.UpdateLeftTimes.AddListener(RefreshRemind);
    }

    private void OnClickTab(int tabIndex)
    {
        tabHelper.SwitchTab(tabIndex).OnShow();
    }



    /// <summary>
    /// An id that is not in the list, including the default -1, falls back to index 0. Example:
    /// OnShow(Id_Shop) gives IndexOf(1) = 1, the second tab.
    /// </summary>
    public void OnShow(int tabId = -1)
    {
        RefreshRemind();
        int tabIndex = _listIndexToTabId.IndexOf(tabId);

        if (tabIndex >= 0)
        {
            tabHelper.SwitchTab(tabIndex).OnShow();
        }
        else
        {
            tabHelper.SwitchTab(0).OnShow();
        }
    }

    protected override void OnClose()
    {
        tabHelper.CloseCurrentTab();
    }


    private void MenuSelected(int tabIndex)
    {
        GameObject menu = _menus[tabIndex];
        Transform bg = menu.transform.FindChild("Bg");
        Transform selectBg = menu.transform.FindChild("SelectBg");

        bg.gameObject.SetActive(false);
        selectBg.gameObject.SetActive(true);
    }

    private void MenuUnselected(int tabIndex)
    {
        GameObject menu = _menus[tabIndex];
        Transform bg = menu.transform.FindChild("Bg");
        Transform selectBg = menu.transform.FindChild("SelectBg");

        bg.gameObject.SetActive(true);
        selectBg.gameObject.SetActive(false);
    }

    public ITabView CreateTabView(int tabIndex)
    {
        // The prefab name is the 1-based index in three digits: index 0 gives "_Mall_001".
        string tabName = string.Format("_Mall_{0:D3}", tabIndex + 1);
        GameObject prefab = JDResources.Load<GameObject>(tabName);
        GameObject tabInstance = GameObject.Instantiate(prefab, _mallPanel) as GameObject;
        RectTransform tabTrans = tabInstance.GetComponent<RectTransform>();
        // Fixed size 532x1042, anchored to the panel's bottom-left corner and centred at (265,
        // 521).
        tabTrans.sizeDelta = new Vector2(532, 1042);
        tabTrans.anchorMax = Vector2.zero;
        tabTrans.anchorMin = Vector2.zero;
        tabTrans.pivot = new Vector2(0.5f,0.5f);
        tabTrans.localScale = Vector3.one;
        tabTrans.anchoredPosition = new Vector3(265, 521, 0);
        tabInstance.SetActive(true);
        tabInstance.name = tabName;
        // The behaviour is chosen by tab id, and any unmatched id falls back to _MallShipTab.
        switch (_listIndexToTabId[tabIndex])
        {
            case 0:
                return _mallPanel.Find(tabName).gameObject.AddBehaviour<_MallShipTab>();
            case 1:
                return _mallPanel.Find(tabName).gameObject.AddBehaviour<_MallShopTab>();
            case 2:
                return _mallPanel.Find(tabName).gameObject.AddBehaviour<_MallDailyRewardTab>();
        }

        return _mallPanel.Find(tabName).gameObject.AddBehaviour<_MallShipTab>();
    }

    public void ShowTabView(ITabView tabView)
    {
        MenuSelected(tabView.TabIndex);
        var tabViewBase = tabView as TabViewBase;
        if (tabViewBase != null)
            tabViewBase.gameObject.SetActive(true);
    }

    public void CloseTabView(ITabView tabView)
    {
        MenuUnselected(tabView.TabIndex);
        var tabViewBase = tabView as TabViewBase;
        if (tabViewBase != null)
            tabViewBase.gameObject.SetActive(false);
    }

    public int TabIndexToId(int tabIndex)
    {
        return _listIndexToTabId[tabIndex];
    }

    /// <summary>
    /// Unlike OnShow, which uses IndexOf and falls back to 0, this throws for an unknown id.
    /// </summary>
    public int TabIdToIndex(int tabId)
    {
        for (int i = 0; i < _listIndexToTabId.Count; i++)
        {
            if (_listIndexToTabId[i] == tabId)
                return i;
        }

        throw new System.Exception("can't find tabIndex tabId = " + tabId);
    }

    public void RefreshRemind()
    {
        _remind[Id_DailyReward].SetActive(Uinfo.Instance.DailyReward.IsAvaliable());
    }
}
