/*
 * Shows the bag as three tabbed lists, one per item type, each rebuilt from the player's bag items
 * sorted by quality. A flag per tab records whether its list matches the bag. On an item update
 * only the visible tab is rebuilt and the others are marked stale; a stale tab is rebuilt with the
 * row effect when switched to. OnShow selects a tab, marks only that tab fresh and fills it.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using System;
using UnityEngine.Events;

public class _D_Bag : DialogWithTabs
{
    private ScrollRect _scrollRect;
    private Transform _listItemModel;
    private ListView[] _listViews;
    private RectTransform[] _listContents;
    private Button[] _tabBtns;
    // openlist
    private _OpenlistEffect[] _openlistEffects;
    // tabs flag
    private bool[] _tabsFlag;

    protected override void InitRef()
    {
        // The arrays are index-aligned: the content, tab button, list view and open effect at
        // index i all belong to tab i.
        _listContents = new RectTransform[3];
        _tabBtns = new Button[3];

        _scrollRect = transform.Find<ScrollRect>("Tap_T1/Scroll_root");
        var prefix = "Tap_T1/Scroll_root/Viewport/ContentsAll";
        _listItemModel = transform.Find<Transform>(prefix + "/Content_1/List_01");
        _listContents[0] = transform.Find<RectTransform>(prefix + "/Content_1");
        _listContents[1] = transform.Find<RectTransform>(prefix + "/Content_2");
        _listContents[2] = transform.Find<RectTransform>(prefix + "/Content_3");

        _tabBtns[0] = transform.Find<Button>("Btn_Tap/Btn_01");
        _tabBtns[1] = transform.Find<Button>("Btn_Tap/Btn_02");
        _tabBtns[2] = transform.Find<Button>("Btn_Tap/Btn_03");
        _openlistEffects = new _OpenlistEffect[] { new _OpenlistEffect(transform.Find<Transform>("Tap_T1/Scroll_root/Viewport/ContentsAll/Content_1")), new _OpenlistEffect(transform.Find<Transform>("Tap_T1/Scroll_root/Viewport/ContentsAll/Content_2")), new _OpenlistEffect(transform.Find<Transform>("Tap_T1/Scroll_root/Viewport/ContentsAll/Content_3")) };
        // All tabs start flagged fresh. OnShow resets the flags before any tab is drawn.
        _tabsFlag = new bool[3] { true, true, true };
    }

    protected override void OnCreate()
    {
        helpType = HelpType.Bag;
        base.OnCreate();
        int length = _listContents.Length;
        _listViews = new ListView[length];

        for (int i = 0; i < length; ++i)
        {
            var parent = _listContents[i].parent.parent;
            // Every list view clones the same row template, taken from Content_1.
            _listViews[i] = ListView.Create<_BagItem>(parent.GetComponent<ScrollRect>(), _listContents[i], _listItemModel.gameObject);
        }
        for (int i = 0; i < _tabBtns.Length; i++)
        {
            RegisterTab(_listContents[i].gameObject.AddBehaviour<TabViewBase>(), _tabBtns[i]);
        }
        InitListener();
    }

    protected override void OnTabSwitch(int oldTabIndex, int newTabIndex)
    {
        // Switching resets the scroll to the top and points the shared ScrollRect at the new tab's
        // content before the effect starts.
        _scrollRect.verticalNormalizedPosition = 1;
        _scrollRect.content = _listContents[newTabIndex];
        _openlistEffects[newTabIndex].StartEff();
        // A stale tab is rebuilt with the row effect and then marked fresh. A fresh tab keeps its
        // existing rows.
        if (!_tabsFlag[newTabIndex])
        {
            RefreshTab(newTabIndex, true);
            _tabsFlag[newTabIndex] = true;
        }
    }

    private void InitListener()
    {
        EventCenter.Instance.UpdatePlayerItem.AddListener(() =>
        {
            // Updates that arrive while the dialog is hidden are ignored here; OnShow rebuilds the
            // chosen tab anyway.
            if (this.IsShowing)
            {
                for (int i = 0; i < _tabsFlag.Length; i++)
                {
                    if (i == TabHelper.CurrentTabIndex)
                    {
                        _tabsFlag[i] = true;
                    }
                    else
                    {
                        _tabsFlag[i] = false;
                    }
                }
                // The visible tab is rebuilt without the row scale effect.
                RefreshTab(TabHelper.CurrentTabIndex, false);
            }
        });
    }

    public void OnShow(int tab = 0)
    {
        // After switching, every other tab is marked stale so it gets rebuilt when next opened.
        SwitchTab(tab);

        for (int i = 0; i < _tabsFlag.Length; i++)
        {
            if (i == tab)
            {
                _tabsFlag[i] = true;
            }
            else
            {
                _tabsFlag[i] = false;
            }
        }
        RefreshTab(tab, true);

        _openlistEffects[tab].StartEff();
        _scrollRect.verticalNormalizedPosition = 1;
    }

    /// <summary>
    /// The sort key is the configured quality for the item's id.
    /// </summary>
    private static Func<P_ItemInBag, int> func = (P_ItemInBag item) => { return Cfg.Item.GetItemQua(item.itemid); };
    private void RefreshTab(int index, bool showEffect)
    {
        // Only tab indices 0, 1 and 2 exist; any other index throws.
        if (index < 0 || index > 2)
        {
            throw new System.Exception("index should in [0,2]");
        }
        _listViews[index].Clear();
        var listView = _listViews[index];
        var items = Uinfo.Instance.Bag.Infos.item;
        // order by qua
        items = items.OrderByDescending(func).ToList();

        for (int i = 0; i < items.Count; ++i)
        {
            var item = items[i];
            // check should show or not
            if (Cfg.Item.GetItemData(item.itemid).show_in_bag == 1)
            {
                // item types start at 1, tab index at 0
                int itemType = ((int)item.type) - 1;
                // Types 1, 2 and 3 map to tabs 0, 1 and 2. A shown item of any other type throws
                // and aborts the rebuild.
                if (itemType < 0 || itemType > 2)
                {
                    throw new System.Exception(string.Format("Udefiend item type, item={0}, type={1} ", item.itemid, item.type));
                }
                if (itemType == index)
                {
                    var cmp = listView.AddItem<_BagItem>();
                    cmp.Refresh(item.itemid, item.count);
                    if (showEffect)
                    {
                        // When showEffect is set, each new row starts with an x scale of 0.
                        cmp.transform.localScale = new Vector3(0, 1, 1);
                    }
                }
            }
        }
    }

    public override bool IsFullScreen()
    {
        return true;
    }
}
