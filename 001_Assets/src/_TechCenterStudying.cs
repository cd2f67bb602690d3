/*
 * Shows the tech centre's research slot. OnShow looks up the produce team for the building and
 * refreshes the item with the team's first entry, or with a free-state item when nothing is busy.
 * OnCreate must run first because it sets _buildingPos, which OnShow uses. Timer and finish events
 * refresh the item with the event's data, and a harvest runs OnShow again.
 */
using UnityEngine;

public class _TechCenterStudying
{
    public Transform transform { get; set; }
    private _TechProduceListItem _techItem;

    private ProduceTeamInfo _produce;
    private int _buildingPos;
    public _TechCenterStudying(Transform trans)
    {
        transform = trans;
        _techItem = new _TechProduceListItem(transform.Find("TopInf"));
    }

    public void OnShow()
    {
        _produce = Uinfo.Instance.Produce.GetProduceTeam(_buildingPos);
        if (_produce.GetBusyTeamNum() > 0)
        {
            // Only the first entry is displayed, even if more teams are busy.
            var item = _produce.Infos[0];
            _techItem.Refresh(_produce, item);
        }
        else
        {
            SetFree();
        }
    }

    public void OnCreate()
    {
        _produce = Uinfo.Instance.Produce.Tech;
        _buildingPos = BuildingTypes.TechCenter;

        InitEvent();
    }

    private void InitEvent()
    {
        EventCenter.Instance.ProduceTimeUpdate.AddListener((type, data) =>
        {
            if (type == ProduceType.Tech)
            {
                _techItem.Refresh(_produce, data);
            }
        });
        EventCenter.Instance.ProduceFinish.AddListener((type, data) =>
        {
            if (type == ProduceType.Tech)
            {
                _techItem.Refresh(_produce, data);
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

    private void SetFree()
    {
        // A new item with only used set to Free lets the idle case go through the same Refresh
        // path.
        _techItem.Refresh(_produce, new P_ProduceItem {used = ProduceState.Free});
    }
}
