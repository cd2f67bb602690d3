/// <summary>
/// One slot of the tech research queue, built around a transform that is passed in rather than
/// derived from ListItem. The constructor finds the widgets and attaches the harvest and speed-up
/// handlers once. Refresh stores the team and slot, and DoRefresh switches the Busy/Free panels and
/// buttons by the slot's state. RefreshTime updates the countdown and progress bar and reads the
/// slot stored by the last Refresh. The button handlers read _produce and _info at click time, so
/// they act on whichever slot was last passed to Refresh.
/// </summary>
public class _TechProduceListItem
{
    [UnityEngine.Tooltip("研究阶段")]
    UnityEngine.UI.Text _textStep;
    [UnityEngine.Tooltip("科技icon")]
    UnityEngine.UI.Image _icon;
    [UnityEngine.Tooltip("生产状态的列表项")]
    UnityEngine.GameObject _busy;
    [UnityEngine.Tooltip("空闲状态的列表项")]
    UnityEngine.GameObject _free;
    [UnityEngine.Tooltip("正在生产的产品名称")]
    UnityEngine.UI.Text _name;
    [UnityEngine.Tooltip("生产完成剩余时间")]
    UnityEngine.UI.Text _leftTime;
    [UnityEngine.Tooltip("生产加速按钮")]
    UnityEngine.UI.Button _btnSpeedUp;
    [UnityEngine.Tooltip("免费生产加速按钮")]
    UnityEngine.UI.Button _btnFreeSpeedUp;
    [UnityEngine.Tooltip("生产收获按钮")]
    protected UnityEngine.UI.Button _btnHarvest;
    [UnityEngine.Tooltip("生产进度条")]
    UnityEngine.UI.Slider _slider;

    P_ProduceItem _info;
    ProduceTeamInfo _produce;

    public UnityEngine.Transform transform { get; private set; }

    public _TechProduceListItem(UnityEngine.Transform trans)
    {
        transform = trans;
        _textStep = transform.Find<UnityEngine.UI.Text>("Busy/TextTechStep");
        _icon = transform.Find<UnityEngine.UI.Image>("Busy/Icon/Icon");
        _busy = transform.Find("Busy").gameObject;
        _free = transform.Find("Free").gameObject;
        _name = transform.Find<UnityEngine.UI.Text>("Busy/TextTechName");
        _leftTime = transform.Find<UnityEngine.UI.Text>("Busy/Slider/TextLeftTime");

        _btnSpeedUp = transform.Find<UnityEngine.UI.Button>("Busy/BtnSpeedup");
        _btnHarvest = transform.Find<UnityEngine.UI.Button>("Busy/BtnHarvest");
        _btnFreeSpeedUp = transform.Find<UnityEngine.UI.Button>("Busy/BtnFreeSpeedup");
        _slider = transform.Find<UnityEngine.UI.Slider>("Busy/Slider");

        // Listeners are attached once here; attaching them in Refresh would stack another handler
        // on every refresh.
        InitButtons();
    }

    public void Refresh(ProduceTeamInfo produceList, P_ProduceItem info)
    {
        _produce = produceList;
        _info = info;
        DoRefresh();

        // A finished slot gets the highlight effect on the harvest button, reusing an effect
        // already found on that transform or creating one if none exists. Any other state hides an
        // existing effect.
        if (info.used == ProduceState.Finish)
        {
            var effectUp = EffectManager.FindEffect<RectBtnEffect>(_btnHarvest.transform, 1028);
            if (effectUp == null)
                new RectBtnEffect(_btnHarvest.transform, 12, 1028);
            else
                effectUp.ShowEffect();
        }
        else
        {
            var effectUp = EffectManager.FindEffect<RectBtnEffect>(_btnHarvest.transform, 1028);
            if (effectUp != null) effectUp.HideEffect();
        }

        // Free slots return here, before the tech-specific step text, icon and ExposedUI
        // registration.
        if (info.used == ProduceState.Free) { return; }

        int id = info.pid;
        var cfg = Cfg.Tech.GetTechData(id);
        _textStep.text = Lang.Get("研究进度: ") + Uinfo.Instance.Tech.GetCurrentStep(id) + "/" + cfg.totalstep;
        _icon.sprite = Cfg.Tech.GetTechIcon(id);

        ExposedUI.Expose(new S_HarvestTechBtn(_btnHarvest, id));
    }

    void DoRefresh()
    {
        // Unknown states throw, so a new ProduceState value needs its own case here.
        switch (_info.used)
        {
            case ProduceState.Free:
                SetBusy(false);
                break;

            case ProduceState.Busy:
                SetBusy(true);
                RefreshTime(_info.left_time);
                if (_name)
                    _name.text = GetProductionName(_info);

                var info = Uinfo.Instance.Talent.GetTechInfo();
                // The free speed-up button replaces the paid one while the talent tech end time is
                // still ahead of server time and this slot's talent_id is 0. For example, end_ts
                // 1000 against server time 900 leaves 100, so the free button shows.
                if (info.end_ts - TimeManager.ServerTimestamp > 0 && _info.talent_id == 0)
                {
                    _btnSpeedUp.gameObject.SetActive(false);
                    _btnFreeSpeedUp.gameObject.SetActive(true);
                    // On click, sends the slot id as JSON to techTalentAcc while blocking touches.
                    // It then reloads the tech production data and re-shows _tab2 of the tech
                    // center dialog.
                    UguiExtension.SetListener(_btnFreeSpeedUp.onClick, () =>
                    {
                        string op = "techTalentAcc";
                        string arg = Json.ToJsonString(_info.id);
                        Rpc.SendWithTouchBlocking(op, arg, (data) =>
                        {
                            Uinfo.Instance.Produce.Tech.Refresh(() =>
                            {
                                _D_TechCenter dialog = DialogManager.GetInstanceOfDialog<_D_TechCenter>();
                                dialog._tab2.OnShow();
                            });
                        });
                    });
                }
                else
                {
                    _btnSpeedUp.gameObject.SetActive(true);
                    _btnFreeSpeedUp.gameObject.SetActive(false);
                }
                _btnHarvest.gameObject.SetActive(false);
                break;

            case ProduceState.Wait:
                SetBusy(true);
                _btnSpeedUp.gameObject.SetActive(false);
                _btnFreeSpeedUp.gameObject.SetActive(false);
                _btnHarvest.gameObject.SetActive(false);
                // A waiting slot shows an empty bar and a waiting-for-the-previous-queue label
                // instead of a countdown.
                _leftTime.text = Lang.Get("等待前一队列完成");
                _slider.normalizedValue = 0;
                if (_name)
                    _name.text = GetProductionName(_info);
                break;

            case ProduceState.Finish:
                {
                    SetBusy(true);
                    if (_name)
                        _name.text = GetProductionName(_info);
                    _leftTime.text = Lang.Get("完成");
                    // Zeroes left_time on the stored slot object itself, not only on screen.
                    _info.left_time = 0;
                    _slider.normalizedValue = 1;
                    _btnSpeedUp.gameObject.SetActive(false);
                    _btnFreeSpeedUp.gameObject.SetActive(false);
                    _btnHarvest.gameObject.SetActive(true);
                    if (_name)
                        _name.text = GetProductionName(_info);
                    break;
                }
            default:
                throw new System.Exception("Undefiend produceState: " + _info.used);
        }
    }

    void SetBusy(bool isBusy)
    {
        _busy.SetActive(isBusy);
        _free.SetActive(!isBusy);
    }

    /// <summary>
    /// Label is the tech name and level from config, for example "Laser Lv.3".
    /// </summary>
    string GetProductionName(P_ProduceItem info)
    {
        return string.Format("{0} Lv.{1}",
                                Cfg.Tech.GetTechName(info.pid),
                                Cfg.Tech.GetTechLv(info.pid));
    }

    /// <summary>
    /// 刷新显示的剩余时间
    /// </summary>
    /// <param name="leftTime"></param>
    public void RefreshTime(int leftTime)
    {
        // Negative remaining time is clamped to 0 for the text. The bar fills as 1 minus left over
        // total: 300 left of 1200 gives 0.75.
        int time = System.Math.Max(leftTime, 0);
        string str = GLobal.TimeFormat(time, false, true);
        _slider.normalizedValue = 1 - (float)leftTime / _info.total_time;
        _leftTime.text = str;
    }

    void InitButtons()
    {
        // Harvest passes the id of the slot stored at click time to the team object.
        _btnHarvest.onClick.AddListener(() => _produce.Harvest(_info.id));
        _btnSpeedUp.onClick.AddListener(() =>
        {
            // The gold cost is computed at click time from the team's current remaining time for
            // this slot and the team's production type.
            int gold = DataItem.GetGoldConsumeBuyTime(_produce.GetLeftTime(_info.id), _produce.Type);
            int opcode = 0;
            bool hasPrompt = Uinfo.Instance.Prompt.GetValue(opcode);
            // The purchase skips the confirmation dialog only when the prompt flag for opcode 0 is
            // unset and the cost is under 200. For example, 150 gold buys at once, while 200 or
            // more always asks.
            if (!hasPrompt && gold < 200)
            {
                // Speedup runs only when the gold check passes.
                if (new ItemGold(gold).CheckWithFalseHandle())
                {
                    _produce.Speedup(_info.id);
                }
            }
            else
            {
                // The confirmation shows the cost and the name of item 10, and receives hasPrompt
                // as its initial prompt state.
                var alert = _AlertWithPrompt.YesNo(string.Format(Lang.Get("是否花费{0}{1}进行加速?"), gold, Cfg.Item.GetItemName(10)), gold, hasPrompt);
                alert.SetYesCallback(() =>
                {
                    // The prompt choice is saved before the gold check, so it is kept even when
                    // gold is short.
                    Uinfo.Instance.Prompt.SetPrompt(opcode, alert.setPrompt);
                    if (new ItemGold(gold).CheckWithFalseHandle())
                    {
                        // The alert closes whether or not the gold check passes.
                        alert.Close();
                        _produce.Speedup(_info.id);
                    }
                    else
                    {
                        alert.Close();
                    }
                });
            }
        });
    }
}
