/*
 * Contracts for tab pages and their host: a view with id, index and lifecycle hooks, and a viewer
 * mapping tab index to id.
 */
using UnityEngine;
using UnityEngine.UI;

public interface ITabView
{
    int TabId { get; set; }
    int TabIndex { get; set; }
    void OnCreate();
    void OnShow();
    void OnClose();
}

public interface ITabViewer
{
    // 辅助接口, 不用强制实现
    ITabView CreateTabView(int tabIndex);
    void ShowTabView(ITabView tabView);
    void CloseTabView(ITabView tabView);
    int TabIndexToId(int tabIndex);
    int TabIdToIndex(int tabId);
}
