/*
 * Soldier recruiting tab of a robot factory building, built on ProduceTab, that shows the camp's
 * current soldier count, its capacity and the number of added production queues. Capacity is the
 * level cap plus a bonus for the number of added queues, and the count turns red once it reaches
 * capacity. The figures are recomputed when the tab is shown, when a queue is added, on harvest,
 * on soldier count updates and when certain constructions finish.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tab3的招募标签
/// </summary>
public class _RobotFactoryTab3: ProduceTab
{
	/// <summary>
	/// 当前士兵数量
	/// </summary>
	[TooltipAttribute("当前士兵数量")]
	private Text _texRobotNum;
	
	/// <summary>
	/// 当前士兵总和
	/// </summary>
	[TooltipAttribute("当前士兵总和")]
	private Text _texRobotSum;

	/// <summary>
	/// 扩建队列
	/// </summary>
	[TooltipAttribute("扩建队列")]
	private Text _textExtend;

    public override void OnCreate()
    {
        base.OnCreate();

        _texRobotNum = transform.Find<Text>("Menu/List_01/Text_RobotNum", true);
        _texRobotSum = transform.Find<Text>("Menu/List_01/Text_RobotSum", true);
        _textExtend = transform.Find<Text>("Menu/List_01/Text_Extend", true);

        // Listeners are registered after the text fields are found, because every handler ends in
        // RefreshSoldierNum, which writes to them.
        InitListener();
     }

    public override void OnShow(int buildingPos)
    {
        base.OnShow(buildingPos);
        MoveToCenter();

        int lv = Uinfo.Instance.Building.GetBuildingLv(buildingPos);
        // The queue expansion button appears only when the config allows another queue at this
        // building level.
        _buttonIncreaseTeam.gameObject.SetActive(Cfg.RobotFactory.CanAddProduceTeam(lv));
        RefreshSoldierNum();
    }

   #region Listening

    void InitListener()
    {
        EventCenter.Instance.ConstructingFinish.AddListener((P_BuildingTeamInfo buildingInfo) =>
        {
            // Skips the refresh while the tab is hidden; the handler stays registered.
            if(!gameObject.activeInHierarchy)   return;
            if (Cfg.Building.IsRobotFactory(buildingInfo.building_pos))
            {
                RefreshSoldierNum();
            }
        });

        EventCenter.Instance.UpdateSoldierNum.AddListener(RefreshSoldierNum);
        EventCenter.Instance.ConstructingFinish.AddListener(OnConstructingFinish);
    }
    #endregion

   #region 通知
    public override void OnTeamIncreased()
    {
        base.OnTeamIncreased();
        RefreshSoldierNum();
    }

   #endregion


    protected override void OnHarvest(P_ProduceItem data)
    {
        base.OnHarvest(data);
        RefreshSoldierNum();
    }

    #region Notify

    void RefreshSoldierNum()
    {
        int num = Uinfo.Instance.Soldier.GetInfo(_buildingPos).soldier_count;
        int lv = Uinfo.Instance.Building.GetBuildingLv(_buildingPos);
        // Capacity adds the level cap and the queue bonus, e.g. a cap of 100 plus a bonus of 20
        // gives 120, and a count of 120 then shows red.
        int cap = Cfg.RobotFactory.GetRobotCap(lv);
        cap += Cfg.RobotFactory.GetRobotCapByTeamNum(_produce.AddedProduceListNum);

        _texRobotNum.text = Lang.Get("本营现有兵力：") + num;
        _texRobotSum.text = Lang.Get("本营容量上限：") + cap;

        // Below capacity the count uses a light cyan.
        _texRobotNum.color = num >= cap ? Color.red : new Color(0.6f, 1f, 1f, 1f);

        _textExtend.text = Lang.Get("扩建队列") + "：" + _produce.AddedProduceListNum;
    }

    void OnConstructingFinish(P_BuildingTeamInfo info)
    {
        // Only building types 21, 22 and 23 trigger a refresh, and unlike the earlier lambda this
        // handler runs even while the tab is inactive.
        if(info.building_type == 21
        || info.building_type == 22
        || info.building_type == 23 
        )
            RefreshSoldierNum();
    }

    #endregion
}
