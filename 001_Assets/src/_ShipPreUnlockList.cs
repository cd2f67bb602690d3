/*
 * Drives a sliding task list for _ShipPreUnlock. RefreshList filters and sorts the missions,
 * reuses or creates item views, and places the list content at an open or a closed vertical
 * offset. OpenTip, CloseTip and ShowEffect tween the content between those two offsets over 0.6
 * seconds, then call RefreshList again when the tween completes. The static IsOpen flag chooses
 * both the sort rule and the resting offset, and _isMoving makes OpenTip and CloseTip ignore calls
 * while a tween runs. Awake must run first because it finds the child transforms and sets the
 * spacing that every offset uses.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _ShipPreUnlockList : JDBehaviour
{
    [Tooltip("任务item的pfb")]
    [SerializeField] private GameObject _listItemObj;

    [SerializeField, Tooltip("任务列表")]
    private RectTransform _taskContent;

    [Tooltip("任务item的pfb列表")] [SerializeField]
    List<_ShipPreUnlockItem> _listItem;
    [SerializeField, Tooltip("任务描述")]
    private Text _taskDesc;
    [SerializeField]
    private RectTransform _mask;

    public static _ShipPreUnlockList _instance;
    public static bool IsOpen;
    public static bool _isMoving;
    float _yShifting;
    /// <summary>
    /// Awake overwrites this with the item prefab height plus 12, so 136 only holds until then.
    /// </summary>
    int _listImteGap = 136;
    public P_MissionList _missionList;
    public static int _listCount = 1;

    public override void Awake()
    {
        _instance = this;
        _listItemObj = transform.Find("Root_01/List/Content/List_01").gameObject;
        _taskContent = transform.Find<RectTransform>("Root_01/List/Content");
        _taskDesc = transform.Find<Text>("Mask/Main/Image/Text_desc");
        _mask = transform.Find<RectTransform>("Root_01/List");
        IsOpen = false;
        // Every content offset subtracts this half of the mask height; a mask 200 high gives 100.
        _yShifting = _mask.sizeDelta.y / 2;
        var trans = _listItemObj.GetComponent<RectTransform>();
        // Row spacing for the closed offset: an item 124 high gives 136, so with 3 missions and
        // the 100 above the closed y is -(3+1)*136 - 100 = -644.
        _listImteGap = (int) trans.sizeDelta.y + 12;
        _listItem = new List<_ShipPreUnlockItem>(4);
    }

    /// <summary>
    /// 刷新UI
    /// </summary>
    /// <param name="missionList"></param>
    public void RefreshList(P_MissionList missionList)
    {
        //复制一个数组, 防止服务器传上来的missionList和代码备份的一致
        _missionList = missionList.GetDeepClone();
        for (int i = 0; i < missionList.mission.Count; i++)
        {
            // Each slot takes the caller's own element, so the missions here are the caller's
            // objects and the recommend flags set below appear on them too.
            _missionList.mission[i] = missionList.mission[i];
        }

        // Walks backward so RemoveAt never shifts an unvisited element into the current index.
        for (int i = _missionList.mission.Count - 1; i >= 0; i--)
        {
            P_Mission mission = _missionList.mission[i];
            if (Cfg.Mission.isWorldTask(mission.tid))
            {
                _missionList.mission.RemoveAt(i);
            }
        }

        _listCount = _missionList.mission.Count;

        SetRecommendMission(_missionList);
        _ShipPreUnlock.Instance.SetEffect(_missionList.existFinish());
        // ordered is deferred, so Any, First and the foreach below each run the sort again over
        // the current list.
        IOrderedEnumerable<P_Mission> ordered;

        //判断如果存在完成的任务，优先排在前面
        if (_missionList.existFinish() && !IsOpen)
        {
            // Used only when some mission is finished and the list is closed: finished missions
            // come first (descending puts true before false), then ascending gtype.
            ordered = _missionList.mission.OrderByDescending(mission => mission.finished)
                .ThenBy(mission => mission.gtype);
        }
        //否则所有任务队列，依照主线优先为前提，再依照任务批注的重要性进行排序
        else
        {
            // Sorted by IsMainMission ascending (false before true), then by configured mission
            // value, highest first.
            ordered = _missionList.mission.OrderBy(mission => mission.IsMainMission())
                .ThenByDescending(mission => Cfg.Mission.GetMissionValue(mission.tid));
        }

        //当前实例的个数小于missionList任务数量,就新建
        while (_listItem.Count < _listCount)
        {
            var newItemObj = Object.Instantiate(_listItemObj, _taskContent.transform, false);
            _ShipPreUnlockItem taskUnlockItem = newItemObj.AddBehaviour<_ShipPreUnlockItem>();
            _listItem.Add(taskUnlockItem);
        }

        if (ordered.Any())
        {
            // The first sorted mission becomes the one _ShipPreUnlock shows, and its type and name
            // fill the description.
            _ShipPreUnlock.Instance._mission = ordered.First();
            //刷新任务描述
            var tempMission = ordered.First();
            _taskDesc.text = string.Format("[{0}]{1}", MissionType.GetTypeName(tempMission.gtype),
                Cfg.Mission.GetName(tempMission.tid));
        }
        //重用已有的item
        int k = 0;
        foreach (var newList in ordered)
        {
            _listItem[k].Refresh(newList, k);
            _listItem[k].gameObject.SetActive(true);
            k++;
        }

        //既有的任务item数量多于k的，隐藏掉
        for (int i = k; i < _listItem.Count; i++)
        {
            _listItem[i].gameObject.SetActive(false);
        }

        if (IsOpen)
        {
            _taskContent.localPosition = new Vector3(0, -_yShifting, 0);
        }
        else
        {
            //根据让列表已经生成的任务Item个数进行移动
            _taskContent.localPosition = new Vector3(0, -(_listCount + 1) * _listImteGap - _yShifting, 0);
        }
    }

    //关闭动画
    public void CloseTip(System.Action ac)
    {
        if (_isMoving)
        {
            return;
        }

        // Only an open list slides closed; ac runs after the slide, while OnTipClose below runs at
        // once whenever no tween is running.
        if (IsOpen)
        {
            _isMoving = true;
            _taskContent.localPosition = new Vector3(0, -_yShifting, 0);
            _taskContent.DOLocalMove(new Vector3(0, -(_listCount + 1) * _listImteGap - _yShifting, 0), 0.6f)
                .OnComplete(() =>
                {
                    _isMoving = false;
                    IsOpen = false;
                    RefreshList(_missionList);
                    ac?.Invoke();
                });
        }

        _ShipPreUnlock.Instance.OnTipClose();
    }

    //点击打开
    public void OpenTip()
    {
        if (_isMoving)
        {
            return;
        }

        if (!IsOpen)
        {
            _isMoving = true;
            _taskContent.localPosition = new Vector3(0, -(_listCount + 1) * _listImteGap - _yShifting, 0);
            _ShipPreUnlock.Instance._btnOpen.gameObject.SetActive(false);
            _taskContent.DOLocalMove(new Vector3(0, -_yShifting, 0), 0.6f).OnComplete(
                () =>
                {
                    _isMoving = false;
                    IsOpen = true;
                    RefreshList(_missionList);
                });
        }
    }

    //下拉动画
    public void ShowEffect()
    {
        // No _isMoving check is made here, and the final refresh reads the live mission list from
        // Uinfo instead of the cached copy.
        _isMoving = true;
        _taskContent.localPosition = new Vector3(0, -_yShifting, 0);
        _taskContent.gameObject.SetActive(true);
        _taskContent.DOLocalMove(new Vector3(0, -(_listCount + 1) * _listImteGap - _yShifting, 0), 0.6f).OnComplete(
            () =>
            {
                _isMoving = false;
                IsOpen = true;
                RefreshList(Uinfo.Instance.Mission.MissionList);
            });
    }

    public void SetRecommendMission(P_MissionList missionList)
    {
        // The three highest-valued missions get recommend set and every other one is cleared;
        // OrderByDescending is stable, so equal values keep list order.
        var mission = missionList.mission.OrderByDescending(m => Cfg.Mission.GetMissionValue(m.tid));
        var i = 0;
        foreach (var V in mission)
        {
            V.recommend = i < 3;
            i++;
        }
    }
}
