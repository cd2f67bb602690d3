/*
 * Shows the command-center resource tab. It lists per-resource base output from unlocked resource
 * fields, the tech-buff and robot-buff additions and their totals, a row of twelve arrows for
 * stored free collections with a refill countdown, and the collect-robot banner. OnCreate finds
 * all widgets and hooks the per-second timer and the construction-finish event. OnShow fetches
 * robot state and redraws output and collections. GetResRobInfo sets buff2 and the banner in its
 * callback and then calls RefreshResProduce, so the robot column follows the latest buff2.
 * UpdateTime runs each server second, redraws the arrows and countdown, and fetches robot info
 * again once the robot's end time passes.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tab view whose widgets are bound by path in OnCreate; each three-element array is indexed 0 to 2
/// for resource types 1 to 3.
/// </summary>
public class CommandCenterTab2 : TabViewBase
{
    Button _btnHarvest;
    Text[] _baseProduce;
    Text[] _techBuffProduce;
    Text[] _totalProdce;
    Text[] _robIncrease;
    Text _harvestCountDown;
    Image[] _sliderList;
    
    /// <summary>
    /// Base output per resource, rebuilt from zero on each RefreshResProduce; the tech and robot
    /// additions are both computed from these base values, not from running totals.
    /// </summary>
    readonly int[] _resBaseOutput = new int[3];
    readonly int[] _resTotalOutput = new int[3];
    Text _robotLv;
    Text _robotIncrease;
    Text _robotLeftTime;
    Text _robotCondition;
    Button _btnStart;
    Button _btnChange;
    
    P_TalentInfo _talent;
    /// <summary>
    /// Robot buff as a whole percent; 0 means no active robot and makes the robot column show
    /// "---".
    /// </summary>
    int buff2;
    /// <summary>
    /// Server timestamp at which the active robot expires, read by UpdateTime for the
    /// remaining-time label.
    /// </summary>
    long _robotTime;
    /// <summary>
    /// Number of arrows last shown as full; SetProgressFullByIndex compares against it to skip
    /// redraws and to choose which arrows play the fade effect.
    /// </summary>
    int _freeCount = 0;
    /// <summary>
    /// True while a robot is active; UpdateTime then ticks the remaining time and, once it reaches
    /// zero, clears this flag and calls GetResRobInfo once.
    /// </summary>
    private bool needRef;

    public override void OnCreate()
    {
        _robotLv = transform.Find<Text>("Banner/TextName", true);
        _robotIncrease = transform.Find<Text>("Banner/TextIncrease", true);
        _robotLeftTime = transform.Find<Text>("Banner/TextTime", true);
        _robotCondition = transform.Find<Text>("Banner/TextCondition",true);
        _btnStart = transform.Find<Button>("Banner/ButtonStart",true);
        _btnChange = transform.Find<Button>("Banner/ButtonChange",true);
        
        _btnHarvest = transform.Find<Button>("Button/ButtonHarvest", true);
        _baseProduce = new[]
        {
            transform.Find<Text>("Main_02/02/Text_Res1", true),
            transform.Find<Text>("Main_02/02/Text_Res2", true),
            transform.Find<Text>("Main_02/02/Text_Res3", true)
        };
        _techBuffProduce = new[]
        {
            transform.Find<Text>("Main_02/03/Text_Res1", true),
            transform.Find<Text>("Main_02/03/Text_Res2", true),
            transform.Find<Text>("Main_02/03/Text_Res3", true)
        };
        _robIncrease = new[]
        {
            transform.Find<Text>("Main_02/04/Text_Res1", true),
            transform.Find<Text>("Main_02/04/Text_Res2", true),
            transform.Find<Text>("Main_02/04/Text_Res3", true)
        };
        _totalProdce = new[]
        {
            transform.Find<Text>("Main_02/05/Text_Res1", true),
            transform.Find<Text>("Main_02/05/Text_Res2", true),
            transform.Find<Text>("Main_02/05/Text_Res3", true)
        };
        _harvestCountDown = transform.Find<Text>("Button/Text/CountDown/Text_CoundDown", true);
        _sliderList = new[]
        {
            transform.Find<Image>("Button/Main/01/Img_Arrow", true),
            transform.Find<Image>("Button/Main/02/Img_Arrow", true),
            transform.Find<Image>("Button/Main/03/Img_Arrow", true),
            transform.Find<Image>("Button/Main/04/Img_Arrow", true),
            transform.Find<Image>("Button/Main/05/Img_Arrow", true),
            transform.Find<Image>("Button/Main/06/Img_Arrow", true),
            transform.Find<Image>("Button/Main/07/Img_Arrow", true),
            transform.Find<Image>("Button/Main/08/Img_Arrow", true),
            transform.Find<Image>("Button/Main/09/Img_Arrow", true),
            transform.Find<Image>("Button/Main/10/Img_Arrow", true),
            transform.Find<Image>("Button/Main/11/Img_Arrow", true),
            transform.Find<Image>("Button/Main/12/Img_Arrow", true),
        };
        InitButtons();
        InitEvent();
    }

    private void InitEvent()
    {
        // UpdateTime receives the server timestamp each second and returns early while the tab is
        // not active in the hierarchy.
        TimeManager.Instance.TimePassSecond += UpdateTime;

        // A finished construction leads to a fresh robot-info fetch, which also recomputes the
        // output table.
        EventCenter.Instance.ConstructingFinish.AddListener(data =>
        {
            GetResRobInfo();
        });
    }

    public override void OnShow()
    {
        // RefreshResProduce runs here with the current buff2, and runs again from GetResRobInfo's
        // callback when the robot feature is open.
        GetResRobInfo();
        RefreshResProduce();
        RefreshCollect();
        ExposedUI.Expose(new S_CollectResBtn(_btnHarvest));

    }

    void RefreshCollect()
    {   
        // free_count minus one is the index of the last full arrow, e.g. free_count 3 fills arrows
        // 0 to 2; UpdateTime then sets the countdown text at once instead of waiting for the next
        // tick.
        SetProgressFullByIndex(Uinfo.Instance.Res.TaxInfo.free_count-1);//次数
        UpdateTime(TimeManager.ServerTimestamp);
    }

    void UpdateTime(long ts)
    {
        //无效化界面
        if (!gameObject.activeInHierarchy)
            return;

        // Redrawn each tick; SetProgressFullByIndex returns at once when free_count has not
        // changed.
        SetProgressFullByIndex(Uinfo.Instance.Res.TaxInfo.free_count-1);//次数

        // At or above the cap no refill is pending, so the countdown is replaced by the ready
        // message.
        if (Uinfo.Instance.Res.TaxInfo.free_count >= Uinfo.Instance.Res.MaxTaxCount)
        {
            _harvestCountDown.text = Lang.Get("资源已满，可征收");
        }
        else
        {
            // A refill comes 3600 seconds after last_ts; e.g. last_ts 1000 and ts 2800 leave 1800
            // seconds, and a negative result clamps to 0.
            long endTime = Uinfo.Instance.Res.TaxInfo.last_ts + 3600 - ts;
            endTime = endTime > 0 ? endTime : 0;
            _harvestCountDown.text = string.Format(Lang.Get("<Color=#99FFFFFF>征收恢复中</Color> {0}"), GLobal.TimeFormat(endTime, true));
        }

        if (needRef)
        {
            if (_robotTime - TimeManager.ServerTimestamp > 0)
            {
                _robotLeftTime.text = Lang.Get("剩余时间") + " " + GLobal.TimeFormat(_robotTime - TimeManager.ServerTimestamp);
            }
            else
            {
                needRef = false;
                GetResRobInfo();
            }
        }
    }

    public void GetResRobInfo()
    {
        // Without the feature, the banner shows idle text and Start leads to a jump-confirm dialog
        // instead of the robot dialog.
        if (Uinfo.Instance.VipShop.IsFuncStart(20))
        {
            // The banner and buff2 are set only inside this callback, after the talent info has
            // been refreshed.
            Uinfo.Instance.Talent.RefreshInfo( () =>
                {
                    _talent = Uinfo.Instance.Talent.GetResInfo();
                    // An end time at or before now means no active robot: buff2 is cleared, the
                    // robot column shows dashes and only the Start button is visible.
                    if (_talent.end_ts - TimeManager.ServerTimestamp <= 0)
                    {
                        _robotLv.text=Lang.Get("征收机器人");
                        _robotIncrease.text = "";
                        _robotLeftTime.text = "";
                        _robotCondition.text = Lang.Get("启用后可提高资源产量");
                        _robIncrease[0].text = "---";
                        _robIncrease[1].text = "---";
                        _robIncrease[2].text = "---";
                        buff2 = 0;
                        RefreshResProduce();
                        _btnStart.gameObject.SetActive(true);
                        _btnChange.gameObject.SetActive(false);

                    }
                    else
                    {
                        needRef = true;
                        var robotCfg = Cfg.Talent.GetData(_talent.id);
                        // Integer division drops the remainder, e.g. a config buff of 2550 gives
                        // 25.
                        buff2 = robotCfg.buff / 100;
                        _robotLv.text = "Lv." + robotCfg.level +" "+ Lang.Get("征收机器人");
                        _robotIncrease.text = string.Format(Lang.Get("资源产量增加{0}%"), buff2);
                        _robotTime = _talent.end_ts;
                        _robotLeftTime.text = Lang.Get("剩余时间") + " " + GLobal.TimeFormat(_robotTime - TimeManager.ServerTimestamp);
                        _robotCondition.text = "";
                        _btnStart.gameObject.SetActive(false);
                        _btnChange.gameObject.SetActive(true);
                        
                        // Output is recomputed here, after buff2 is set; the expired branch
                        // recomputes it after clearing buff2.
                        RefreshResProduce();


                    }

                    
                    
                    // Start and Change open the same robot dialog, passing the _talent field as it
                    // stands when clicked.
                    _btnStart.onClick.SetListener(() =>
                    {
                        DialogManager.Show<_D_BuffBot>().OnShow(_talent);
                    });
                    _btnChange.onClick.SetListener(() =>
                    {
                        DialogManager.Show<_D_BuffBot>().OnShow(_talent);
                    });

                }
            );
        }
        else
        {
            _robotLv.text = Lang.Get("征收机器人");
            _robotIncrease.text = "";
            _robotLeftTime.text = "";
            _robotCondition.text = Lang.Get("启用后可提高资源产量");
            _btnStart.gameObject.SetActive(true);
            _btnChange.gameObject.SetActive(false);
            _btnStart.onClick.SetListener(() =>
            {
                DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.ResRobot, () =>
                {
                    // After the jump, the command-center dialog is closed if it is still shown.
                    if (DialogManager.IsDialogShown("_D_CommandCenter"))
                        DialogManager.CloseDialog<_D_CommandCenter>();
                });
            });
        }
    }
    void InitButtons()
    {
        _btnHarvest.onClick.AddListener(RequestUpDateHarvest);
    }

    /// <summary>
    /// Arrows 0 to index are reset to full; arrows above index that were active and below the
    /// previous count play the collect effect. E.g. previous count 5 and index 1: arrows 0 and 1
    /// reset, 2 to 4 fade, 5 and up are untouched. Index -1 resets none.
    /// </summary>
    void SetProgressFullByIndex(int index)
    {
        // Skips when the count is unchanged; since _freeCount starts at 0, a first free_count of 0
        // leaves the arrows as laid out.
        if (_freeCount == index + 1)
            return;
        for (int i = 0; i < _sliderList.Length; i++)
        {
            if (i <= index)
            {
                ResetArrowState(i);
            }
            else if (_sliderList[i].gameObject.activeSelf && i<_freeCount) //只有当之前满格时执行消失动画
            {
                DoCollectEffect(i);
            }
        }
        _freeCount = index + 1;
    }

    void RequestUpDateHarvest()
    {
        // The server reply carries the rewards and the new tax state; the arrows follow the
        // reply's free_count, so emptied ones fade.
        Uinfo.Instance.Res.Harvest(data =>
        {
            MessageManager.ShowRewards(data.get_res);
            SetProgressFullByIndex(data.u_tax.free_count - 1);
            Game.Instance.AudioManager.PlaySound(AudioType.AS_Operation, (int)SoundType.ID_3009, 1, 0, 1, true);

        });
    }

    private void RefreshResProduce()
    {
        List<P_BuildingInfo> allRes = Uinfo.Instance.Building.Infos;
        DataResBuilding buildingConfig = Cfg.ResBuilding;
        // Cleared first because the loop below adds into it.
        System.Array.Clear(_resBaseOutput, 0, _resBaseOutput.Length);
        for (int i = 0; i < allRes.Count; ++i)
        {
            var data = allRes[i];
            // Locked buildings and buildings not on resource-field positions are skipped.
            if (data.is_unlock == 0 || !Cfg.Building.IsResField(data.building_pos))
            {
                continue;
            }
            int res = buildingConfig.GetResOutput((ResType) data.building_type, data.building_level);

            // building_type is used as a 1-based index, so only types 1 to 3 fit the three slots.
            _resBaseOutput[data.building_type - 1] += res;
        }
        for (int i = 0; i < 3; i++)
        {
            _baseProduce[i].text = GLobal.NumFormat(_resBaseOutput[i]);
            _resTotalOutput[i] = _resBaseOutput[i];
        }

        float buffValue;
        for (int i = 0; i < 3; i++)
        {
            // The tech buff is a fraction applied to base output and truncated, e.g. base 1000 at
            // 0.15 adds 150; a value of 0 shows "---" and adds nothing.
            buffValue = Uinfo.Instance.Buff.GetResProduceBuffByTech((ResType) (i + 1));
            if (buffValue == 0)
            {
                _techBuffProduce[i].text = "---";
                continue;
            }
            int output = (int) (_resBaseOutput[i] * buffValue);
            _techBuffProduce[i].text = GLobal.NumFormat(output);
            _resTotalOutput[i] = _resTotalOutput[i] + output;

        }
        for (int i = 0; i < 3; i++)
        {
            if (buff2 == 0)
            {
                _robIncrease[i].text = "---";
                continue;
            }
            // The robot share is base times the whole percent over 100, e.g. 1000 at 25 adds 250;
            // it is not applied on top of the tech share.
            int output = (_resBaseOutput[i] *buff2)/ 100;
            _robIncrease[i].text = GLobal.NumFormat(output);
            _resTotalOutput[i] = _resTotalOutput[i] + output;
        }
        for (int i = 0; i < 3; i++)
        {
            // Total is base plus tech share plus robot share.
            _totalProdce[i].text = GLobal.NumFormat(_resTotalOutput[i]);
        }
    }

    void DoCollectEffect(int i)
    {
        // The fade and a threefold scale run together over half a second, then the arrow is
        // deactivated, so ResetArrowState has to restore alpha and scale before the arrow shows
        // again.
        _sliderList[i].DOFade(0, 0.5f).SetEase(Ease.OutQuart);
        _sliderList[i].transform.DOScale(new Vector3(3, 3, 3), 0.5f).SetEase(Ease.OutQuart).OnComplete(() =>
        {
            _sliderList[i].gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Undoes DoCollectEffect: reactivates the arrow at scale one in opaque white.
    /// </summary>
    void ResetArrowState(int i)
    {
        _sliderList[i].gameObject.SetActive(true);
        _sliderList[i].transform.localScale = Vector3.one;
        _sliderList[i].color = Color.white;
    }
}
