/*
 * Builds a full-screen activity browser with a grid of menu buttons, one per current or upcoming
 * activity from ActivityManager, beside a detail panel that hosts one activity view at a time.
 * InitData takes a snapshot of both lists. Each OnShow then calls InitUI, which syncs the menu
 * through InitMenu and opens the selected activity with ShowActivity. Activity views are loaded
 * from prefabs on first use, cached in _actUI by aid, and hidden rather than destroyed when the
 * selection changes. _curAid tracks the open view, and event callbacks rebuild the menu or toggle
 * reminder dots while the dialog is alive.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Linq;

public class _D_Activity: Dialog
{
    /// <summary>
    /// Activities open now; SortOrder sorts this list in place every time InitMenu runs.
    /// </summary>
    private List<ActivityInfo> _activityList = new List<ActivityInfo>();
    /// <summary>
    /// Upcoming activities, shown as locked menu entries whose click only reports their start time.
    /// </summary>
    private List<ActivityInfo> _futureList = new List<ActivityInfo>();
    /// <summary>
    /// One menu button per aid; the ContainsKey checks on this map decide whether an entry is
    /// created or reused.
    /// </summary>
    private Dictionary<int, GameObject> _menuDict = new Dictionary<int, GameObject>();
    /// <summary>
    /// Activity views created so far, keyed by aid; once added, a view stays cached and is only
    /// hidden or shown.
    /// </summary>
    private Dictionary<int, ActivityUI> _actUI = new Dictionary<int, ActivityUI>();
    private Button _helpBtn;
    private GameObject _bannerGoPref;
    private GridLayoutGroup _menuGroup;
    private Transform _activityPanel;
    private ActivityManager _activityMgr;
    private ActivityInfo _activityConfig;
    private GameObject _activityGo;
    private ScrollRect _scrollview;
    /// <summary>
    /// -1 means no view is open yet, so ShowActivity has nothing to close before the first one.
    /// </summary>
    private int _curAid = -1;
    protected override void InitRef()
    {
        _helpBtn = UI.Get<Button>("Btn_Help");
        _bannerGoPref = UI.Get<GameObject>("MenuPref");
        _menuGroup = UI.Get<GridLayoutGroup>("Menu_Group");
        _activityPanel = UI.Get<Transform>("ActivityDetail");
        _scrollview = UI.Get<ScrollRect>("Scrollview");
    }

    #region implemented abstract members of Dialog

    public override bool IsFullScreen()
    {
        return true;
    }

    /// <summary>
    /// Only wires events and takes the list snapshot; nothing is drawn until one of the OnShow
    /// overloads calls InitUI.
    /// </summary>
    protected override void OnCreate()
    {
        InitListener();
        InitData();
    }

    void InitListener()
    {
        _helpBtn.onClick.AddListener(OnClickHelpBtn);

        EventCenter.Instance.UpdateAllActivity.AddListener(UpdateActivityData);
        EventCenter.Instance.RemindActivity.AddListener(UpdateRemindActivity);
    }

    void InitData()
    {
        _menuDict.Clear();
        _actUI.Clear();
        _activityMgr = ActivityManager.Instance;
        _activityList = _activityMgr.GetActivityList();
        _futureList = _activityMgr.GetFutureActivityList();
        // With an empty current list _activityConfig stays unset, and InitUI shows only the menu.
        if (_activityList.Count > 0)
            _activityConfig = _activityList[0];
    }

    public void OnShow()
    {
        InitUI();
    }

    /// <summary>
    /// Preselects the activity whose aid matches. When none matches, _activityConfig keeps its
    /// earlier value (the first activity, or the last one picked), so an unknown aid still opens
    /// something.
    /// </summary>
    public void OnShow(int aid)
    {
        if (_activityList != null)
        {
            for (int i = 0; i < _activityList.Count; i++)
            {
                if (_activityList[i]._aid == aid)
                {
                    _activityConfig = _activityList[i];
                    break;
                }
            }
        }
        InitUI();
    }
    /// <summary>
    /// The menu is built first so that ShowActivity finds the aid in _menuDict, because
    /// ShowActivity does nothing for an aid without a menu entry.
    /// </summary>
    void InitUI()
    {
        InitMenu();
        if (_activityConfig == null)
            return;
        ShowMenuBgEffect(_activityConfig._aid);
        ShowActivity(_activityConfig);
    }

    /// <summary>
    /// Menu entries whose aid is no longer in the current list are dropped first. That check looks
    /// only at the current list, so entries for upcoming activities are destroyed too and then
    /// recreated by the second loop. New buttons are appended to the grid in creation order, so the
    /// priority sort places only newly created entries, and existing ones keep their place.
    /// </summary>
    void InitMenu()
    {
        CheckMenuItem(_activityList);
        int len = _activityList.Count;
        SortOrder(_activityList);
        for (int i = 0; i < len; i++)
        {
            if (!_menuDict.ContainsKey(_activityList[i]._aid))
            {
                CreateMenuItem(_activityList[i]._aid);
            }
            // Current activities are refreshed unlocked on every call, which also resets their
            // selection background and reminder dot.
            SetLock(_activityList[i], false);
        }
        int len1 = _futureList.Count;

        for (int i = 0; i < len1; i++)
        {
            if (!_menuDict.ContainsKey(_futureList[i]._aid))
            {
                CreateMenuItem(_futureList[i]._aid);
            }
            SetLock(_futureList[i], true);
        }
        // Scrolling turns on from 12 entries up: 8 current plus 4 upcoming gives 12 and enables
        // it, while 11 leaves the list fixed.
        _scrollview.vertical = (len + len1) >= 12;
    }

    /// <summary>
    /// Switching views closes the open one first, even when it has the same aid, so a refresh
    /// through UpdateActivityData calls OnClose and then OnShow on the same view.
    /// </summary>
    void ShowActivity(ActivityInfo actInfo)
    {
        if (_menuDict.ContainsKey(actInfo._aid))
        {
            // 释放上个界面
            if (_curAid >= 0)
            {
                _actUI[_curAid].gameObject.SetActive(false);
                _actUI[_curAid].OnClose();
            }
            _curAid = actInfo._aid;
            if (!_actUI.ContainsKey(actInfo._aid))
            {
                GameObject go;
                // Aids 2020 through 2028 share one rank prefab; any other aid loads a prefab named
                // after itself, e.g. aid 1005 loads Activity/_Activity_1005.
                if (actInfo._aid >= 2020 && actInfo._aid <= 2028)
                {
                    go = JDResources.Load<GameObject>("Activity/_Activity_Rank");
                }
                else {
                    go = JDResources.Load<GameObject>("Activity/_Activity_" + actInfo._aid);
                }
             
                if (go != null)
                {
                    _activityGo = UnityEngine.Object.Instantiate(go, _activityPanel) as GameObject;
                    RectTransform rect = _activityGo.GetComponent<RectTransform>();
                    // The view is sized 532 by 1042, anchored at the panel's lower-left corner,
                    // with a centred pivot. The position (265, 521) is about half that size, so
                    // the view's lower-left corner lands near the panel's corner.
                    rect.sizeDelta = new Vector2(532, 1042);
                    rect.anchorMax = Vector2.zero;
                    rect.anchorMin = Vector2.zero;
                    rect.pivot = new Vector2(0.5f, 0.5f);
                    rect.localScale = Vector3.one;
                    rect.anchoredPosition = new Vector3(265, 521, 0);

                    ActivityUI ui;
                    Type type;
                    /** 兼容老版活动直接写类的问题 */
                    string className = ActivityManager.GetClassName(actInfo._aid);
                    // When ActivityManager maps the aid to a class name, the component type is "_"
                    // + name + "_UI" and the view is given its aid. Otherwise the type name is
                    // built from the aid, such as _Activity_1005_UI.
                    if (!string.IsNullOrEmpty(className))
                    {
                        type = Type.GetType(string.Format("_{0}_UI", className));
                        ui = _activityGo.AddBehaviour(type) as ActivityUI;
                        ui.SetAid(actInfo._aid);
                        if (type == null)
                            throw new Exception(string.Format("can't find type named _Activity_{0}_UI", className));
                    }
                    else
                    {
                        type = Type.GetType(string.Format("_Activity_{0}_UI", actInfo._aid));
                        if (type == null)
                            throw new Exception(string.Format("can't find type named _Activity_{0}_UI", actInfo._aid));
                        ui = _activityGo.AddBehaviour(type) as ActivityUI;
                    }
                    // The view is cached before OnCreate so later calls reuse it; OnCreate runs
                    // once per view, while OnShow below runs on every selection.
                    _actUI.Add(actInfo._aid, ui);
                    ui.OnCreate();
                }
            }
            _actUI[actInfo._aid].gameObject.SetActive(true);
            _actUI[actInfo._aid].OnShow();
        }
    }

    /// <summary>
    /// Instantiates the template button under the grid with worldPositionStays false, so it takes
    /// the grid's local space. Label, lock state and click handling are filled in afterwards by
    /// SetLock.
    /// </summary>
    private void CreateMenuItem(int aid)
    {
        GameObject menu = UnityEngine.Object.Instantiate(_bannerGoPref, Vector3.zero, Quaternion.identity) as GameObject;
        RectTransform rect = menu.GetComponent<RectTransform>();
        rect.SetParent(_menuGroup.transform, false);
        rect.localScale = Vector3.one;
        menu.SetActive(true);
        _menuDict.Add(aid, menu);
    }

    /// <summary>
    /// Removals are collected first and applied after the loop, because removing from _menuDict
    /// while enumerating it would throw. A null list removes every entry.
    /// </summary>
    void CheckMenuItem(List<ActivityInfo> list1)
    {
        List<int> removeList = new List<int>(4);
        foreach (KeyValuePair<int, GameObject> KandV in _menuDict)
        {
            // 没有内容的要移出
            ActivityInfo temp = null;
            if (list1 != null)
                temp = list1.FirstOrDefault(x => x._aid == KandV.Key);
            if (temp == null)
            {
                removeList.Add(KandV.Key);
            }
        }
        foreach (int removeItem in removeList)
        {
            Destroy(_menuDict[removeItem]);
            _menuDict.Remove(removeItem);
        }
    }

    /// <summary>
    /// Writes an entry's label, lock look, selection background and reminder dot, and sets its
    /// click action. A locked entry's click only shows the start time converted from
    /// data._data.startts; an unlocked one goes to MenuItemClick.
    /// </summary>
    private void SetLock(ActivityInfo data, bool locked)
    {
        GameObject menu = _menuDict[data._aid];
        menu.name = "" + data._aid;
        Text title = menu.GetComponentInChildren<Text>();
        Transform bg = menu.transform.FindChild("Bg");
        Transform remind = menu.transform.FindChild("Remind");


        title.text = data._name;
        Image lockBg = menu.transform.Find<Image>("Lock",true);
        Transform selectBg = menu.transform.FindChild("SelectBg");
        Button btn = menu.GetComponent<Button>();
        if (locked)
        {
            lockBg.gameObject.SetActive(true);
            title.color = Color.gray;
        }
        else {
            lockBg.gameObject.SetActive(false);
            title.color = Color.white;
        }
        bg.gameObject.SetActive(_curAid != data._aid);
        selectBg.gameObject.SetActive(_curAid == data._aid);
        remind.gameObject.SetActive(_activityMgr.IsActivityAvailable(data));
        btn.onClick.SetListener(() =>
        {
            if (locked)
            {
                DateTime startT = TimeManager.ToServerDateTime(data._data.startts);
                MessageManager.Show(string.Format(Lang.Get("{4}活动将于{0}年{1}月{2}日{3}点开启,敬请期待"), startT.Year, startT.Month, startT.Day, startT.Hour, data._name));
                return;
            }
            MenuItemClick(data);
        });
    }

    /// <summary>
    /// Clicking the entry that is already open does nothing, so its view is not closed and
    /// reopened.
    /// </summary>
    void MenuItemClick(ActivityInfo actInfo)
    {
        if (_curAid == actInfo._aid)
            return;
        ShowMenuBgEffect(actInfo._aid);
        _activityConfig = actInfo;
        ShowActivity(actInfo);
    }

    /// <summary>
    /// Runs on the UpdateAllActivity event. It reloads both lists and rebuilds the menu, then keeps
    /// the open activity if it still exists, falling back to the first one through GetCurAidAct.
    /// With an empty current list, the shown view is left as it was.
    /// </summary>
    private void UpdateActivityData()
    {
        _activityList = _activityMgr.GetActivityList();
        _futureList = _activityMgr.GetFutureActivityList();
        InitMenu();
        if (_activityList.Count > 0)
        {
            if (_curAid == -1)
                _activityConfig = _activityList[0];
            else
                _activityConfig = GetCurAidAct(_curAid);
            ShowActivity(_activityConfig);
        }
    }

    /// <summary>
    /// Linear search by aid that returns the first activity when the aid is gone, so callers need a
    /// non-empty list.
    /// </summary>
    private ActivityInfo GetCurAidAct(int aid)
    {
        foreach (ActivityInfo info in _activityList)
        {
            if (info._aid == aid)
                return info;
        }
        return _activityList[0];
    }

    /// <summary>
    /// 小红点显示
    /// </summary>
    /// <param name="aid"></param>
    private void UpdateRemindActivity(int aid, bool remind)
    {
        // Aids without a menu entry are ignored, so reminders for removed or unknown activities
        // are dropped.
        if (_menuDict.ContainsKey(aid))
        {
            Transform item = _menuDict[aid].transform;
            Transform remindTrans = item.FindChild("Remind");
            Image remindImg = remindTrans.GetComponent<Image>();
            remindImg.gameObject.SetActive(remind);
        }
    }

    /// <summary>
    /// Highlights at most one entry: the matching aid shows SelectBg and every other entry shows
    /// Bg. An id without an entry leaves all of them unselected.
    /// </summary>
    private void ShowMenuBgEffect(int id)
    {
        foreach (KeyValuePair<int, GameObject> KandV in _menuDict)
        {
            Transform bg = KandV.Value.transform.FindChild("Bg");
            Transform selectBg = KandV.Value.transform.FindChild("SelectBg");
            if (KandV.Key == id)
            {
                bg.gameObject.SetActive(false);
                selectBg.gameObject.SetActive(true);
            }
            else {
                bg.gameObject.SetActive(true);
                selectBg.gameObject.SetActive(false);
            }
        }
    }

    void OnClickHelpBtn()
    {
    }

    /// <summary>
    /// Sorts by descending _priority, swapping only on strictly lower priority, so entries with
    /// equal priority keep their relative order. Example: priorities 1, 3, 3 end as 3, 3, 1, with
    /// the two 3s in their earlier order.
    /// </summary>
    private void SortOrder(List<ActivityInfo> actList)
    {
        // 冒泡 选排序
        for (int i = 0; i < actList.Count - 1; i++)
        {
            for (int j = 0; j < actList.Count - 1 - i; j++)
            {
                if (actList[j]._priority < actList[j + 1]._priority)
                {
                    ActivityInfo temp = actList[j];
                    actList[j] = actList[j + 1];
                    actList[j + 1] = temp;
                }
            }
        }
    }
    #endregion
}
