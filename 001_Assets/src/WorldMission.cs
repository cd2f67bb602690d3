/*
 * Drives one world-map mission entry. SetItem and SetMissionId must run before Refresh, which
 * finds the player's record for the id and redraws the icon, description and finish tag. OnUpdate
 * keeps the tag and a progress text current. OnClick opens the reward dialog for a finished but
 * unclaimed mission, or else runs the action from DoMission, going through a pirate dialog for ids
 * outside four direct ones.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class WorldMission : Interface_WorldMission {
    static Dictionary<int, string> _imgList;
    static WorldMission()
    {
        // Maps mission ids to sprite names under World/Button/; ids not listed fall back to
        // btn_215 in RefreshUI.
        Dictionary<int, string> p = new Dictionary<int, string>();
		//pirate
		p.Add(20010 , "btn_213");
		p.Add(20020 , "btn_213");
		//boss
        p.Add(20120, "btn_178");
		p.Add(20220 , "btn_178");
		//galaxy
        p.Add(20240, "btn_214");
		p.Add(20250 , "btn_214");
		p.Add(20260 , "btn_214");
        //move out
        p.Add(20130, "btn_208");
        p.Add(20230, "btn_209");

        _imgList = p;
    }
  
    Image _missionIcon;
    Text _missionDesc;
    GameObject _finishTag;
    P_Mission _missionInfo;
    int _missionId;
    int _mission_require;
    /// <summary>
    /// Format strings read by OnUpdate, in which {0} takes the done count and {1} the required
    /// count.
    /// </summary>
    Dictionary<int, string> _str_missionDesc = new Dictionary<int, string>();

    void RefreshUI()
    {
        string path;

        if (!_imgList.TryGetValue(GetMissionId(), out path))
        {
            path = "btn_215";
        }
        
        _missionIcon.sprite = JDResources.Load<Sprite>("World/Button/" + path);
        SetMissionDesc(Cfg.Mission.GetDesc(GetMissionId()));
        RefreshTag();
    }

    public Interface_WorldMission Refresh()
    {
        RefreshMissionInfo();
        RefreshUI();
        return this;
    }

    /// <summary>
    /// The cache is cleared first, so an id absent from MissionList leaves it null rather than
    /// stale; the first record whose tid matches is used.
    /// </summary>
    P_Mission RefreshMissionInfo()
    {
        _missionInfo = null;
        foreach (P_Mission item in Uinfo.Instance.Mission.MissionList.mission)
        {
            if (item.tid == GetMissionId())
            {
                _missionInfo = item;
                break;
            }
        }
        return _missionInfo;
    }

    public P_Mission GetMissionInfo()
    {
        return _missionInfo;
    }

    /// <summary>
    /// 完成任务且已经领奖为true
    /// </summary>
    /// <returns></returns>
    public virtual bool IsFinish()
    {
        JDDebug.Dump(GetMissionInfo(), "");
        // A missing record counts as finished, and so does a finished mission whose reward is
        // taken; a finished mission with an unclaimed reward does not.
        if (GetMissionInfo() == null)
        {
            return true;
        }
        else if (GetMissionInfo().IsFinished() && GetMissionInfo().HasGetReward())
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void WorldBoss()
    {
        DialogManager.Show<_D_WorldBoss>().OnShow();
    }

    void FindPirate()
    {
        WorldUtils.MoveToRandomPirate();
    }

    void CallCenterGridGuide()
    {
        if (WorldPosition.Inst.GetPlayerAreaIndex() == WorldConfig.CENTER_AREA_INDEX)
        {
            {
                int id = _World_CenterAreaGridsController.Inst.FindHostileGrid();
                if (id > 0)
                {
                    _World_CenterAreaGridsController.Inst.SetGridEffect(GRID_EFFECT.FLASH, id, 0);
                    WorldTrigger.Inst.SetNextTargetPos_scroll(id);
                    // SetNextFocus runs only when this one-second scale tween on the icon
                    // completes, after the flash and scroll target are set.
                    _missionIcon.transform.DOScaleZ(1f, 1f).OnComplete(() =>
                    {
                        WorldTrigger.Inst.SetNextFocus(id, true);
                    });
                }
            }
        }
    }

    /// <summary>
    /// Ids without a case, such as 20020 or 20250, return null.
    /// </summary>
    public virtual System.Action DoMission()
    {
        System.Action a = null;
        switch (GetMissionId())
        {
            case 20010:
                a = FindPirate;
                break;
            case 20130:
                a = WorldUtils.MoveBaseToNextGalaxy;
                break;
            case 20230:
                a = WorldUtils.MoveBaseToCenterArea;
                break;
            case 20120:
                a = WorldBoss;
                break;
            case 20220:
                a = WorldBoss;
                break;
            case 20240:
                a = CallCenterGridGuide;
                break;
        }
        return a;
    }
    
    public virtual void OnClick()
    {
        // Each of these four ids has a DoMission case, so the action is invoked directly;
        // GetMissionInfo must be non-null, meaning Refresh found the record.
        if (GetMissionId() == 20120 || GetMissionId() == 20130|| GetMissionId() == 20220 || GetMissionId() == 20230)
        {
            if (GetMissionInfo().IsFinished() && !GetMissionInfo().HasGetReward())
            {
                DialogManager.Show<_D_MissionAccomplished>().OnShow(GetMissionInfo());
            }
            else
            {
                DoMission()();
            }
        }
        else
        {

            if (GetMissionInfo().IsFinished() && !GetMissionInfo().HasGetReward())
            {
                // For a finished but unclaimed mission, the pirate dialog's callback opens the
                // reward dialog.
                DialogManager.Show<_D_WorldMission_WantedPirate>().OnShow(_missionInfo, () =>
                 {
                     DialogManager.Show<_D_MissionAccomplished>().OnShow(GetMissionInfo());
                 });
            }
            else
            {
                // The DoMission result, which may be null, is handed to the dialog as is.
                DialogManager.Show<_D_WorldMission_WantedPirate>().OnShow(_missionInfo, DoMission());
            }
        }        
    }

    public virtual void SetActive(bool x)
    {
    }
    public virtual void SetItem(Image icon, Text text, GameObject finishTag)
    {
        _missionIcon = icon;
        _missionDesc = text;
        _finishTag = finishTag;
    }
    public void SetMissionDesc(string str)
    {
        _missionDesc.text = str;
    }
    void RefreshTag()
    {
        // The tag is hidden first so that each call resets it; it is shown only when the reward is
        // still unclaimed.
        _finishTag.SetActive(false);
        if (GetMissionInfo() != null && GetMissionInfo().IsFinished() && !GetMissionInfo().HasGetReward())
        {
            _finishTag.SetActive(true);
        }
    }
    public virtual void OnUpdate()
    {
        RefreshTag();
        string str;
        // With a stored "{0}/{1}" and 3 done of 5 required, the text becomes 3/5.
        if (_str_missionDesc.TryGetValue(GetMissionId(), out str))
        {
            SetMissionDesc(string.Format(str, GetMissionInfo().GetMissionDoNumber(), _mission_require));
        }
    }
    public virtual int GetMissionId()
    {
        return _missionId;
    }
    public void SetMissionId(int id)
    {
        _missionId = id;
        // mission_finish holds the required count: "5" gives 5 and empty gives 0; int.Parse throws
        // on non-numeric text.
        var cfg = Cfg.Mission.GetData(_missionId);
        if (string.IsNullOrEmpty(cfg.mission_finish))
        {
            _mission_require = 0;
        }
        else
        {
            _mission_require = int.Parse(cfg.mission_finish);
        }
    }

}
