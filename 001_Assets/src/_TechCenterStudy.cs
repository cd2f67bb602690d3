/*
 * Lists unlocked technologies for the research tab and shows a free page when none qualify. OnShow
 * clears the list and rebuilds it each time. OnCreate registers handlers so that starting or
 * harvesting a tech rebuilds the list; a start also shows a message naming the tech and its level.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class _TechCenterStudy
{
    public Transform transform { get; private set; }

    private ListView _listView;
    private GameObject _freePage;
    public _TechCenterStudy(Transform trans)
    {
        transform = trans;
        var scroll = transform.Find<ScrollRect>("Scroll View", true);
        var content = transform.Find<RectTransform>("Scroll View/Viewport/Content", true);
        _listView = ListView.Create<_TechListItem>(scroll, content);
        _freePage = transform.Find("Free_page").gameObject;
    }

    public void OnCreate()
    {
        EventCenter.Instance.ProduceStart.AddListener((type, data) =>
        {
            if (type == ProduceType.Tech)
            {
                MessageManager.Show(Lang.Get("开始研究{0} Lv.{1}，请耐心等待"), Cfg.Tech.GetTechName(data.pid),
                    Cfg.Tech.GetTechLv(data.pid).ToString());
                OnShow();
            }
        });

        EventCenter.Instance.Harvest.AddListener((type, data) =>
        {
            if (type == ProduceType.Tech)
            {
                OnShow();
            }
        });
    }

    public void OnShow()
    {
        _listView.Clear();
        var techList = Uinfo.Instance.Tech.GetAllUnlockTech();
        // After SetPriorOrder, techs are sorted by order, and ties are broken by the key from
        // GetSecondKey.
        techList = Uinfo.Instance.Tech.SetPriorOrder(techList);
        techList = techList.OrderBy(tech => tech.order).ThenBy(tech => Uinfo.Instance.Tech.GetSecondKey(tech.tid, tech.order)).ToList();
        var cnt = 0;
        for (var i = 0; i < techList.Count; i++)
        {
            var tech = techList[i];
            // Only techs for which IsNotFree returns false are added and counted.
            if (!Uinfo.Instance.Produce.Tech.IsNotFree(tech.tid))
            {
                cnt++;
                var item = _listView.AddItem<_TechListItem>();
                item.Refresh(tech);
            }
        }
        // cnt counts the added items; when it is zero, the free page is shown instead of an empty
        // list.
        if (cnt == 0)
        {
            _freePage.SetActive(true);
        } else
        {
            _freePage.SetActive(false);
        }
    }
}
