/*
 * Tracks which tab of a tabbed view is open. On first show, each tab view is created through the
 * ITabViewer and then cached by index for reuse. SwitchTab asks BeforeSwitchTab for permission,
 * closes the current tab, shows the new one, then raises OnTabSwitch with the old and new index.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 切换标签辅助器，提供切换标签时的通用功能(缓存、切换)，针对有标签分类的界面
/// </summary>
public class TabViewHelper
{
    public int CurrentTabIndex
    {
        get
        {
            return _curTabIndex;
        }

        private set
        {
            _curTabIndex = value;
        }
    }

    public Action<int, int> OnTabSwitch { get; set; }       // 切换标签之后的事件回调，用于外部逻辑监听

    public Func<int, int, bool> BeforeSwitchTab;            // 切换标签之前的事件回调，用于外部逻辑监听


    private Dictionary<int, ITabView> TabViews = new Dictionary<int, ITabView>();

    /// <summary>
    /// -1 means no tab is open; ShowCurrentTab and CloseCurrentTab do nothing while it holds.
    /// </summary>
    private int _curTabIndex = -1;
    
    private ITabViewer Viewer;

    public TabViewHelper(ITabViewer viewer)
    {
        Viewer = viewer;
    }

    /// <summary>
    /// 切换标签，若index不存在，则缓存到当前标签上，并返回
    /// </summary>
    public ITabView SwitchTab(int tabIndex)
    {
        // Selecting the current tab again returns its cached view without raising either callback.
        if (tabIndex == CurrentTabIndex)
        {
            return FindTabViewWithIndex(tabIndex);
        }
        bool result = true;
        if (BeforeSwitchTab != null)
        {
            result = BeforeSwitchTab(CurrentTabIndex, tabIndex);
        }

        // A veto returns null and leaves the current tab open.
        if (!result) return null;
        int oldIndex = CurrentTabIndex;
        // CloseCurrentTab resets the index to -1, which is why oldIndex is captured before it.
        CloseCurrentTab();
        CurrentTabIndex = tabIndex;
        ShowCurrentTab();
        if (OnTabSwitch != null)
        {
            OnTabSwitch(oldIndex, CurrentTabIndex);
        }
        return FindTabViewWithIndex(CurrentTabIndex);
    }

    private ITabView CreateTab()
    {
        ITabView view = Viewer.CreateTabView(CurrentTabIndex);
        view.TabId = Viewer.TabIndexToId(CurrentTabIndex);
        view.TabIndex = CurrentTabIndex;
        // Dictionary.Add throws on an index that is already cached; ShowCurrentTab calls this only
        // after the lookup misses.
        TabViews.Add(CurrentTabIndex, view);
        view.OnCreate();
        return view;
    }

    /// <summary>
    /// 打开当前标签，如果没有则创建
    /// </summary>
    public void ShowCurrentTab()
    {
        if (CurrentTabIndex >= 0)
        {
            ITabView view = FindTabViewWithIndex(CurrentTabIndex);
            if (view == null)
            {
                view = CreateTab();
            }
            Viewer.ShowTabView(view);
        }
    }

    /// <summary>
    /// 关闭当前面板,重置标签索引
    /// </summary>
    public void CloseCurrentTab()
    {
        if (CurrentTabIndex >= 0)
        {
            ITabView view = FindTabViewWithIndex(CurrentTabIndex);
            if (view != null)
            {
                Viewer.CloseTabView(view);
                view.OnClose();
            }
            CurrentTabIndex = -1;
        }
    }

    public ITabView FindTabViewWithIndex(int tabIndex)
    {
        ITabView view;
        TabViews.TryGetValue(tabIndex, out view);
        return view;
    }

    /// <summary>
    /// Linear search over the created views; it returns the first match in dictionary order, or
    /// null.
    /// </summary>
    public ITabView FindTabViewWithId(int tabId)
    {
        foreach (var pair in TabViews)
        {
            if (pair.Value.TabId == tabId)
            {
                return pair.Value;
            }
        }
        return null;
    }

    public void ResetTab(ITabView tab)
    {
        Viewer.CloseTabView(tab);
    }

    /// <summary>
    /// 设置标签可以被切换，而不视为重复操作
    /// </summary>
    public void SetTabCanSwitch()
    {
        // Marks no tab as open without closing the shown view, so the next SwitchTab to the same
        // index reopens it and raises both callbacks.
        CurrentTabIndex = -1;
    }
}
