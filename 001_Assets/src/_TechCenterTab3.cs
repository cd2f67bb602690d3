/*
 * Research tree tab. OnCreate fills the list with one item per base technology, four to a row.
 * OnShow refreshes every item and sizes the scroll content by row count. When a tech production
 * starts, only the item whose type matches the started tech is refreshed. Clicking an item shows
 * the tips panel for it.
 */
using UnityEngine;
using UnityEngine.UI;

public class _TechCenterTab3 : TabViewBase
{
    /// <summary>
    /// Height per row of the tree content.
    /// </summary>
    private const int SpacingY = 222;

    private ListView _listView;

    private _TechTips _tip;

    private RectTransform MainContent;

    public override void Awake()
    {
        base.Awake();
        ObjectGroup param = ObjectGroup.AddOrGet(gameObject);
        var scroll = transform.Find<ScrollRect>("Main", true);
        var content = transform.Find<RectTransform>("Main/Viewport/ContentAll/Content", true);
        _listView = ListView.Create<_TechTreeItem>(scroll, content);

        _tip = new _TechTips(param.Transform("Tips"));

        MainContent = param.Get<RectTransform>("ContentAll");
    }

    public override void OnCreate()
    {
        var techList = Cfg.Tech.GetAllBaseTech();
        for (var i = 0; i < techList.Count; ++i)
        {
            var item = _listView.AddItem<_TechTreeItem>();
            // The last two arguments come from the index, four per row: index 5 gives 2 and 2, and
            // index 3 gives 1 and 4.
            item.Init(this, techList[i], i / 4 + 1, i % 4 + 1);
        }

        EventCenter.Instance.ProduceStart.AddListener((type, item) =>
        {
            if (type == ProduceType.Tech)
            {
                var tId = item.pid;
                var ttype = Cfg.Tech.GetTechType(tId);
                FindItem(ttype).Refresh();
            }
        });
    }

    public override void OnShow()
    {
        var items = _listView._listItems;
        for (var i = 0; i < items.Count; i++)
        {
            var item = items[i] as _TechTreeItem;
            if (item != null)
            {
                item.Refresh();
            }
        }

        //主容器高度
        var lineCnt = items.Count / 4 + 1 + (items.Count % 4 == 0?0:1);
        MainContent.sizeDelta = new Vector2(0, SpacingY * lineCnt);
    }

    /// <summary>
    /// Returns the first item with the given type, or null when none matches.
    /// </summary>
    private _TechTreeItem FindItem(int techType)
    {
        var items = _listView._listItems;
        for (var i = 0; i < items.Count; i++)
        {
            var item = (_TechTreeItem)items[i];
            if (item.Ttype == techType)
            {
                return item;
            }
        }

        return null;
    }

    public void OnClickItem(_TechTreeItem item)
    {
        _tip.Show(item);
    }
}
