/*
 * Adapts a set of content panels and filter buttons to a tab viewer. Each panel gets a
 * TabViewBase. Create builds the TabViewHelper and passes each button click's tab index to the
 * callback. ShowTabView and CloseTabView swap the button sprite, icon and text color and toggle
 * the panel. Tab index and id are the same value, so buttons, panels and tabs must line up one to
 * one by position.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class ShipTypeTabs : ITabViewer
{
    [TooltipAttribute("空容器，用于页面切换时显示/隐藏,无实际意义")]
    [SerializeField]
    RectTransform[] _listContents;
    public RectTransform[] ListContents { get { return _listContents; } }
    TabViewBase[] _tabs;

    //filter tab
    [SerializeField]
    Button[] _tabBtns;

    Transform transform;

    [TooltipAttribute("高亮按钮背景")]
    [SerializeField]
    Sprite _highlightBtnBg;
    [TooltipAttribute("普通按钮背景")]
    [SerializeField]
    Sprite _normalBtnBg;

    public TabViewHelper TabHelper { get; private set; }

    public ShipTypeTabs(RectTransform[] contents, Button[] btns)
    {
        _listContents = contents;
        // One tab view per panel, indexed like _listContents; CreateTabView returns these rather
        // than making new ones.
        _tabs = new TabViewBase[contents.Length];
        for (int i = 0; i < contents.Length; i++)
			_tabs[i] = contents[i].gameObject.AddBehaviour<TabViewBase>();
        _tabBtns = btns;

        _highlightBtnBg = JDResources.Load<Sprite>("Button/btn_49");
        _normalBtnBg = JDResources.Load<Sprite>("Button/btn_48");
    }

	public virtual void Create(Action<int> callback)
    {
        TabHelper = new TabViewHelper(this);
        for (int i = 0; i < _tabBtns.Length; i++)
        {
			Button lb = _tabBtns[i];
            // Copied per iteration so each listener reports its own index instead of the loop
            // variable's final value.
            int tabIndex = i;
			lb.onClick.AddListener(delegate()
            {
                if (callback != null)
                    callback(tabIndex);
            });
        }

    }

	public virtual ITabView CreateTabView(int tabIndex)
    {

        return _tabs[tabIndex];
    }

    public virtual void ShowTabView(ITabView tabView)
    {    
        int tabIndex = tabView.TabIndex;
        Button selectedBtn = _tabBtns[tabIndex];
		selectedBtn.image.sprite = _highlightBtnBg;
		// Index 0 gets no ship type icon lookup; other indexes use the highlighted icon for that
		// type.
		if (tabIndex > 0)
		{
			Image icon = selectedBtn.transform.Find<Image>("Image", true);
            icon.sprite = Cfg.Ship.GetShipTypeIcon(tabIndex, true);
		}

        _tabBtns[tabIndex].GetComponentInChildren<Text>().color = Color.white;

        // The panel is toggled through the Component cast when that succeeds, otherwise through
        // the TabViewBase transform.
        Component component = tabView as Component;
        if (component != null)
        {
            component.gameObject.SetActive(true);
            return;
        }
        TabViewBase listTabView = tabView as TabViewBase;
        listTabView.transform.gameObject.SetActive(true);
    }

    public virtual void CloseTabView(ITabView tabView)
    {
        int tabIndex = tabView.TabIndex;
		Button selectedBtn = _tabBtns[tabIndex];
		selectedBtn.image.sprite = _normalBtnBg;
        if (tabIndex > 0)
		{
			Image icon = selectedBtn.transform.Find<Image>("Image", true);
			icon.sprite = Cfg.Ship.GetShipTypeIcon(tabIndex);
		}
        
        // Normal text color, restoring what ShowTabView turned white.
        _tabBtns[tabIndex].GetComponentInChildren<Text>().color = new Color(0.2627451f, 0.88235295f, 0.93333334f, 1f);
        Component component = tabView as Component;
        if (component != null)
        {
            component.gameObject.SetActive(false);
            return;
        }
        TabViewBase listTabView = tabView as TabViewBase;
        listTabView.transform.gameObject.SetActive(false);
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
