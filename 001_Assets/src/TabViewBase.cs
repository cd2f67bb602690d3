using UnityEngine;

/// <summary>
/// 二级页面
/// </summary>
public class TabViewBase : JDBehaviour, ITabView
{
    /// <summary>
    /// 二级页面菜单id
    /// </summary>
    public int TabId { get; set; }
    /// <summary>
    /// 二级页面编号
    /// </summary>
    public int TabIndex { get; set; }

    /// <summary>
    /// 二级页面创建
    /// </summary>
    public virtual void OnCreate()
    {
    }

    /// <summary>
    /// 二级页面展示
    /// </summary>
    public virtual void OnShow()
    {
    }

    /// <summary>
    /// 二级页面关闭
    /// </summary>
    public virtual void OnClose()
    {
    }
}
