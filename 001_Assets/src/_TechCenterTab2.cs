/*
 * Research tab that combines the study list, the in-progress slot and a banner for a timed
 * research robot buff. OnCreate wires the child views, plus a per-second handler that counts the
 * robot down while needRef is set and redraws when time runs out. OnShow refreshes both child
 * views and the banner. ShowRob picks one of three banner states: VIP function not open (the start
 * button offers a jump), open but buff expired (the start button opens the buff dialog), or buff
 * active (level, bonus and remaining time, with a change button).
 */
using UnityEngine;
using UnityEngine.UI;

public class _TechCenterTab2 : TabViewBase
{
    [Tooltip("研究")]
    private _TechCenterStudy _study;
    [Tooltip("研究中")]
    private _TechCenterStudying _studying;

    private Text _robotLv;
    private Text _robotIncrease;
    private Text _robotLeftTime;
    private Text _robotCondition;

    private Button _btnStart;
    private Button _btnChange;

    private P_TalentInfo _talent;
    /// <summary>
    /// End timestamp of the active buff, compared against server time every second.
    /// </summary>
    private long _robotTime;
    /// <summary>
    /// Set only while a buff is active, so the countdown handler does nothing otherwise.
    /// </summary>
    private bool needRef = false;
    public override void Awake()
    {
        base.Awake();
        _study = new _TechCenterStudy(transform.Find("Study"));
        _studying = new _TechCenterStudying(transform.Find("Studying"));

        _robotLv = transform.Find<Text>("Banner/TextName", true);
        _robotIncrease = transform.Find<Text>("Banner/TextIncrease", true);
        _robotLeftTime = transform.Find<Text>("Banner/TextTime", true);
        _robotCondition = transform.Find<Text>("Banner/TextCondition", true);

        _btnStart = transform.Find<Button>("Banner/ButtonStart", true);
        _btnChange = transform.Find<Button>("Banner/ButtonChange", true);
    }

    public override void OnCreate()
    {
        // The child views register their own event handlers here, before any OnShow.
        _study.OnCreate();
        _studying.OnCreate();
        TimeManager.Instance.TimePassSecond += (ts)=>
        {
            if(needRef)
            {
                // When the end time is reached, the flag is cleared before ShowRob runs, so the
                // countdown stops and the banner redraws.
                if(_robotTime - TimeManager.ServerTimestamp>0)
                {
                    _robotLeftTime.text = Lang.Get("剩余时间")+" "+GLobal.TimeFormat(_robotTime - TimeManager.ServerTimestamp);
                }
                else
                {
                    needRef = false;
                    ShowRob();
                }
            }
        };
        // Every construction finish redraws the banner, whatever was built.
        EventCenter.Instance.ConstructingFinish.AddListener((info)=>
        {
             ShowRob();
        });
    }
    public override void OnShow()
    {
        _study.OnShow();
        _studying.OnShow();
        ShowRob();
    }

    public void ShowRob()
    {
        if(Uinfo.Instance.VipShop.IsFuncStart((int)VIPPowerList.highRobotRes))
        {
            // Talent data is reloaded first, so the banner and the dialog use fresh values.
            Uinfo.Instance.Talent.RefreshInfo(() =>
            {
                _talent = Uinfo.Instance.Talent.GetTechInfo();
                // A difference of exactly zero still counts as active.
                if (_talent.end_ts - TimeManager.ServerTimestamp < 0)
                {
                    _robotLv.text = Lang.Get("智能机器人");
                    _robotIncrease.text = "";
                    _robotLeftTime.text = "";
                    _robotCondition.text = Lang.Get("启用后可加速科研进程");
                    _btnStart.gameObject.SetActive(true);
                    _btnChange.gameObject.SetActive(false);
                }
                else
                {
                     needRef = true;
                    var data = Cfg.Talent.GetData(_talent.id);
                    _robotLv.text = "Lv."+data.level+" "+Lang.Get("智能机器人");
                    // buff is in seconds: 7200 shows 2 hours, and 5400 shows 1 hour 30 minutes
                    // (5400/3600 = 1 and 1800/60 = 30).
                    if(data.buff%3600==0)
                    {
                        _robotIncrease.text = string.Format(Lang.Get("科技研究进度加快{0}小时"),data.buff/3600);
                    }
                    else{
                         _robotIncrease.text = string.Format(Lang.Get("科技研究进度加快{0}小时{1}分钟"),data.buff/3600,(data.buff%3600)/60);
                    }
                    
                    _robotTime = _talent.end_ts;
                    _robotLeftTime.text = Lang.Get("剩余时间")+" "+GLobal.TimeFormat(_robotTime - TimeManager.ServerTimestamp);
                    _robotCondition.text = "";
                    _btnStart.gameObject.SetActive(false);
                    _btnChange.gameObject.SetActive(true);
                }
                // Both buttons open the same dialog with the loaded talent, whether the buff is
                // being started or changed.
                _btnStart.onClick.SetListener(() =>
                {
                    DialogManager.Show<_D_BuffBot>().OnShow(_talent);                    
                });
                _btnChange.onClick.SetListener(() =>
                {
                    DialogManager.Show<_D_BuffBot>().OnShow(_talent);                    
                });
            });
        }
        else
        {
            _robotLv.text = Lang.Get("智能机器人");
            _robotIncrease.text = "";
            _robotLeftTime.text = "";
            _robotCondition.text = Lang.Get("启用后可加速科研进程");
            _btnStart.gameObject.SetActive(true);
            _btnChange.gameObject.SetActive(false);
            _btnStart.onClick.SetListener(() =>
            {
                // After the jump is confirmed, the tech centre dialog is closed if it is open.
                DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.TechRobot,()=>{
                     if (DialogManager.IsDialogShown(nameof(_D_TechCenter)))
                    {
                        DialogManager.CloseDialog<_D_TechCenter>();
                    }
                });
            });
        }
    }
}
