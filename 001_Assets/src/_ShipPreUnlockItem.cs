/*
 * One row of the mission list: it shows a mission's type and name, its progress and a recommend
 * marker, and forwards clicks to the mission flow through _ShipPreUnlock.Instance. Both buttons
 * ignore clicks while _ShipPreUnlockList reports it is moving, and only the row with seq 0 shows a
 * close button.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ShipPreUnlockItem : JDBehaviour
{
    [Tooltip("是否显示推荐")]private GameObject _recommend;
    [Tooltip("任务名称")]private Text _missionName;
    
    [Tooltip("关闭 任务 button")]private Button _btnClose;
    [Tooltip("点击任务按钮")]private Button _touch;
    [Tooltip("任务进度")]private Text _taskProgress;
    private P_Mission _mission;

    public override void Awake()
    {
        _recommend = transform.Find("TaskBar_01/Obj_rec").gameObject;
        _missionName = transform.Find<Text>("TaskBar_01/Text_name");

        _btnClose = transform.Find<Button>("Btn_close");
        _touch = transform.Find<Button>("TaskBar_01/Btn_touch");
        _taskProgress = transform.Find<Text>("TaskBar_01/Text_progress");

        _touch.onClick.AddListener(() =>
        {
            if (_ShipPreUnlockList._isMoving)
                return;
            // Finished missions open the accomplished dialog and refresh the panel; others run
            // their click action and close the list when it is open.
            if (_mission.IsFinished())
            {
                DialogManager.Show<_D_MissionAccomplished>().OnShow(_mission);
                _ShipPreUnlock.Instance.UpdateUI();
            }
            else
            {
                MissionUtils.OnClickMission(_mission.tid);
                if (_ShipPreUnlockList.IsOpen)
                {
                    _ShipPreUnlock.Instance.CloseTip();
                }
            }
        });
        _btnClose.onClick.AddListener(() =>
        {
            if (_ShipPreUnlockList._isMoving)
                return;
            _ShipPreUnlock.Instance.CloseTip();
        });
    }
    private int _seq = -1;
    public void Refresh(P_Mission mission, int seq)
    {
        _mission = mission;
        _seq = seq;
        // The name reads as the type name in brackets followed by the mission name.
        _missionName.text = string.Format("[{0}]{1}", MissionType.GetTypeName(mission.gtype), Cfg.Mission.GetName(mission.tid));
        var cfg_mission = Cfg.Mission.GetData(mission.tid);
        // Progress is shown only when the config needs a count: do_number 2 and need_count 5 give
        // the localized label, then 2/5 with the 2 colored.
        if(cfg_mission.need_count > 0)
        {
            _taskProgress.text = string.Format(Lang.Get("完成进度:") + "<Color=#ffff7dff>{0}</Color>/{1}", mission.do_number, cfg_mission.need_count);
        }
        _taskProgress.gameObject.SetActive(cfg_mission.need_count > 0);
        // A non-recommended mission always hides the marker; a recommended one shows it only while
        // the list is open, otherwise the marker keeps its previous state.
        if(!_mission.recommend)
        {
            _recommend.SetActive(false);
        }
        if(_ShipPreUnlockList.IsOpen)
        {
            _recommend.SetActive(_mission.recommend);
        }
        SetState();


    }

    /// <summary>
    /// The close button appears only on the row with seq 0; any other seq hides it.
    /// </summary>
    public void SetState()
    {
        if(_seq != 0)
        {
            _btnClose.gameObject.SetActive(false);
        }
        else
        {
            _btnClose.gameObject.SetActive(true);
        }
    }
}
