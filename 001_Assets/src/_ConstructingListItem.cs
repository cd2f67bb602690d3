/*
 * Shows one building slot in a construction list in one of two modes. RefreshConstructing fills
 * the busy panel with a countdown, a progress slider and speed-up buttons. RefreshNormal fills the
 * free panel with the next level's build time and exposes the upgrade button. Time events call
 * OnEventConstructingTimeUpdate to advance the countdown. _closeSpeedUp latches once the remaining
 * time drops under _limitTime, and SetSpeedUpBtn keeps the buttons hidden while it is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class _ConstructingListItem : ListItem
{
    GameObject _busy;
    GameObject _free;
    Text _buildingName;

    //busy
    Text _leftTime;
    Slider _slider;
    public Button _btnConstruct;
    public Button _btnSpeedup;
    public Button _btnFreeSpeedup;
    /// <summary>
    /// Remaining-time threshold under which both speed-up buttons are hidden.
    /// </summary>
    int _limitTime = 5;

    //free
    Text _needTime;
    
    Image _buildingIcon;
    int _buildingPos;
    bool _closeSpeedUp;

    public override void OnCreate()
    {
        _busy = transform.Find("Obj_busy").gameObject;
        _free = transform.Find("Obj_free").gameObject;
        _buildingName = transform.Find<Text>("Text_buildingname", true);

        _leftTime = transform.Find<Text>("Obj_busy/Slider/Text_lefttime", true);
        _needTime = transform.Find<Text>("Obj_free/Text_needtime", true);
        _slider = transform.Find<Slider>("Obj_busy/Slider", true);
        _btnConstruct = transform.Find<Button>("Obj_free/Btn_up", true);
        _btnSpeedup = transform.Find<Button>("Obj_busy/Btn_speedup", true);
        _btnFreeSpeedup = transform.Find<Button>("Obj_busy/Btn_freespeedup", true);
        _buildingIcon = transform.Find<Image>("Icon/Img_build", true);
    }

    private void RefreshNameAndLv(int buildingType, int lv)
    {
        _buildingName.text = string.Format("{0} Lv.{1} -> Lv.{2}", Cfg.Building.GetBuildingName(buildingType), lv, lv + 1);
    }

    public void RefreshConstructing(P_BuildingTeamInfo info)
    {
        _buildingPos = info.building_pos;
        RefreshBuildingIcon();
        _busy.SetActive(true);
        _free.SetActive(false);
        _leftTime.text = GLobal.TimeFormat((float)info.GetLeftTime());
        RefreshLeftTime(info);
        SetSpeedUpBtn(info);
        // The team info carries the level being built, so minus one gives the current level, shown
        // as lv -> lv+1.
        RefreshNameAndLv(info.building_type, info.building_level - 1);
        // Moves the busy row to the top of its parent.
        transform.SetAsFirstSibling();
    }

    private void RefreshLeftTime(P_BuildingTeamInfo info)
    {
        int leftTime = info.GetLeftTime();
        _leftTime.text = GLobal.TimeFormat(leftTime);
        // Progress is the fraction elapsed: 30 left of a 120 total gives 1 - 0.25 = 0.75.
        _slider.normalizedValue = 1 - (float)info.GetLeftTime() / (float)info.total_time;
        // Hides the buttons once when time drops below the threshold; going back to or above it
        // only clears the latch, and SetSpeedUpBtn decides when the buttons show again.
        if (leftTime < _limitTime && !_closeSpeedUp)
        {
            _btnSpeedup.gameObject.SetActive(false);
            _btnFreeSpeedup.gameObject.SetActive(false);
            _closeSpeedUp = true;
        }
        else if (leftTime >= _limitTime)
        {
            _closeSpeedUp = false;
        }
    }
    private void RefreshBuildingIcon()
    {
        _buildingIcon.sprite = Cfg.Building.GetBuildingIcon(_buildingPos);
    }

    public void RefreshNormal(int buildingPos, int buildingType, int lv)
    {
        _buildingPos = buildingPos;
        _busy.SetActive(false);
        _free.SetActive(true);
        RefreshNameAndLv(buildingType, lv);
        RefreshBuildingIcon();
        int needTime = _BuildingManager.Instance.GetBuildingNeedTime(buildingType, lv + 1);
        _needTime.text = Lang.Get("建造时间: ") + GLobal.TimeFormat(needTime);

        // Registers the upgrade button with ExposedUI, together with this row's building position
        // and level.
        ExposedUI.Expose(new S_BuildingListUpgradeBtn(_btnConstruct, _buildingPos, lv));
    }

    public void OnEventConstructingTimeUpdate(P_BuildingTeamInfo data)
    {
        if(!gameObject.activeSelf)
            return;
        RefreshLeftTime(data);
    }
    
    public int GetBuildingPos()
    {
        return _buildingPos;
    }

	public void RequestFreeSpeedUp(int buildingPos)
	{
		P_BuildingTeamInfo btinfo = Uinfo.Instance.BuildingTeam.GetInfo(buildingPos);
		if (btinfo == null)
			return;
		// Only teams flagged do_free send the free speed-up request; the reply list refreshes the
		// building team data before this row's buttons are updated.
		if(btinfo.do_free)
		{
			Rpc.SendWithTouchBlocking<List<P_BuildingTeamInfo>>("BuildingLvUpNowFree", Json.ToJsonString(new object[] { btinfo.team_id }), delegate (List<P_BuildingTeamInfo> data)
			{
				Uinfo.Instance.BuildingTeam.OnRefresh(data);
				foreach (P_BuildingTeamInfo info in data)
				{
					if (info.building_pos == buildingPos)
					{
						EventCenter.Instance.ChangeFreeState.Broadcast(btinfo);
						SetSpeedUpBtn(info);
					}
				}
				// The message reports the value of the current tech fetched with the same id 5000
				// that SetSpeedUpBtn checks.
				P_Tech tech = Uinfo.Instance.Tech.GetCurrentTech(5000);
				int speedNum = Cfg.Tech.GetTechData(tech.tid).tvalue;
				MessageManager.Show(Lang.Get("免费加速{0}秒完毕"), speedNum);
			});
		}
	}

    public void SetSpeedUpBtn(P_BuildingTeamInfo info)
    {
        if (info == null)
            return;

        // Hidden while latched or with too little time left, before any tech check.
        if (_closeSpeedUp || info.GetLeftTime() < _limitTime)
        {
            _btnSpeedup.gameObject.SetActive(false);
            _btnFreeSpeedup.gameObject.SetActive(false);
            return;
        }
        P_Tech tech = Uinfo.Instance.Tech.GetCurrentTech(5000);
        bool hasSpeedUp = tech != null;

        // Exactly one of the two buttons shows: the free one needs both the do_free flag and that
        // tech, otherwise the paid one shows.
        _btnFreeSpeedup.gameObject.SetActive(info.do_free && hasSpeedUp);
        _btnSpeedup.gameObject.SetActive(!info.do_free || !hasSpeedUp);
    }
}
