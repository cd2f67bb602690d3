using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Dialog with tabs. Each RegisterTab pairs a view with its button; the tab index is the
/// registration order and equals the tab id. A button click switches to its tab.
/// </summary>
public abstract class DialogWithTabs : Dialog, ITabViewer
{
    protected TabViewHelper TabHelper;
    protected List<Button> tabBtns = new List<Button>();
    private readonly List<ITabView> _tabViews = new List<ITabView>();

    protected override void OnCreate()
    {
        TabHelper = new TabViewHelper(this);
    }

    /// <summary>
    /// The view starts hidden, with its button in the unselected look.
    /// </summary>
    protected void RegisterTab(ITabView tabView, Button tabBtn)
    {
        int tabIndex = _tabViews.Count;
        tabView.TabIndex = tabIndex;
        tabView.TabId = TabIndexToId(tabIndex);
        _tabViews.Add(tabView);
        tabBtns.Add(tabBtn);
        tabBtn.onClick.AddListener(() => SwitchTab(tabIndex));
        CloseTabView(tabView);
    }

    /// <summary>
    /// Shows the tab and refreshes it with OnShow, even when it is already the current one;
    /// OnTabSwitch then follows, with the old index equal to the new one on a reselect.
    /// </summary>
    public virtual void SwitchTab(int tabIndex)
    {
        int oldTabIndex = TabHelper.CurrentTabIndex;
        ITabView view = TabHelper.SwitchTab(tabIndex);
        if (view == null)
        {
            return;
        }
        view.OnShow();
        OnTabSwitch(oldTabIndex, tabIndex);
    }

    protected virtual void OnTabSwitch(int oldTabIndex, int newTabIndex)
    {
    }

    public virtual ITabView CreateTabView(int tabIndex)
    {
        return _tabViews[tabIndex];
    }

    public virtual void ShowTabView(ITabView tabView)
    {
        SetTabActive(tabView, true);
    }

    public virtual void CloseTabView(ITabView tabView)
    {
        SetTabActive(tabView, false);
    }

    private void SetTabActive(ITabView tabView, bool active)
    {
        var view = tabView as JDBehaviour;
        if (view != null)
        {
            view.gameObject.SetActive(active);
        }
    }

    public int TabIndexToId(int tabIndex)
    {
        return tabIndex;
    }

    public int TabIdToIndex(int tabId)
    {
        return tabId;
    }
}
