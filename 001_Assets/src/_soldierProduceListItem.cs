/*
 * Soldier entry in a production list, letting the player pick a recruiting time with a slider and
 * start production. OnCreate finds the widgets, and Refresh re-exposes the buttons and rebinds the
 * produce button and the energy listener. InitUse reads the production team, the barracks level
 * and the buffs, then derives time, soldier count and energy cost from the slider. The produce
 * button checks energy against the current cost and sends the chosen time in minutes.
 */
using UnityEngine;
using UnityEngine.UI;

public class _soldierProduceListItem : ProduceListItem
{
    private const int MinProduceTime = 60;
    /// <summary>
    /// The slider time is rounded down to multiples of 60 seconds, and 60 seconds is also the
    /// shortest choice.
    /// </summary>
    private const int ProduceTimeInter = 60;

    [Tooltip("生产所需能源")]
    private Text _needEnergy;
    [Tooltip("征召数量")]
    private Text _produceNum;
    [Tooltip("生产士兵")]
    protected Button _produceRobot;
    [Tooltip("募兵量")]
    private Slider _sliderProduce;
    private Text _needTime;

    private int MaxProduceTime;

    private float _energyConsume;

    private int _time;
    private int _speed;
    private int _num;
    private int needEnergy;

    public override void OnCreate()
    {
        base.OnCreate();
        _needEnergy = transform.Find<Text>("normal/Text");
        _produceNum = transform.Find<Text>("normal/Nub/Text");
        _produceRobot = transform.Find<Button>("normal/Btn_02");
        _sliderProduce = transform.Find<Slider>("normal/Slider");
        _needTime = transform.Find<Text>("normal/TextNeedTime");
    }

    protected override string GetProductionName(P_ProduceItem info)
    {
        return Lang.Get("士兵");
    }

    public override void Refresh(ProduceTeamInfo produceList, P_ProduceItem info)
    {
        base.Refresh(produceList, info);

        ExposedUI.Expose(new S_SolderEmployHarvestBtn(_btnHarvest));
        ExposedUI.Expose(new S_SolderEmployBtn(_produceRobot));

        InitButton();
    }

    public void InitUse()
    {
        // Must run before the slider or the button is used, since both read _soldierProduce,
        // _speed and MaxProduceTime set here.
        _soldierProduce = Uinfo.Instance.Produce.GetProduceTeam(_info.building_pos) as SoldierProduceInfo;

        int barr_lv = Uinfo.Instance.Building.GetBuildingLv(_info.building_pos);
        MaxProduceTime = Cfg.RobotFactoryUpgrade.GetMaxProduceTime(_soldierProduce.barr_time_lv);
        cfg_lv_barr data = Cfg.RobotFactory.GetData(barr_lv);
        // Rounded up per minute, e.g. a barr_speed of 5 with a 1.1 buff gives 6 soldiers per
        // minute.
        _speed = Mathf.CeilToInt(data.barr_speed * Uinfo.Instance.Buff.GetSoldierProduceSpeedBuff());
        _energyConsume = Cfg.Soldier.EnergyCost;
        // The slider starts at full, so the longest time is preselected.
        _sliderProduce.normalizedValue = 1;
        _slider.interactable = data.barr_lv > 1;

        _sliderProduce.onValueChanged.AddListener(delegate(float value)
            {
                RefreshBySlider();
            });

        RefreshBySlider();
        RefreshEnergy(null);
    }

    private void RefreshBySlider()
    {
        // E.g. MaxProduceTime 600 and slider 0.5: 60 + 540 * 0.5 = 330, floored to 300, then 5
        // minutes, so _num = 5 * _speed.
        _time = (int)(MinProduceTime + (MaxProduceTime - MinProduceTime) * _sliderProduce.normalizedValue);
        _time = _time / MinProduceTime * MinProduceTime;
        _time = _time / 60;
        _num = _time * _speed;
        _produceNum.text = "" + _num;
        _needTime.text = Lang.Get("消耗时间") + "：" + GLobal.TimeFormat(_time * 60);

        RefreshEnergy(null);
    }

    private void RefreshEnergy(P_ResInfo info)
    {
        long resEnergy = Uinfo.Instance.Res.Info.num_energy;
        // The cost is truncated to an int, and the text turns to the lack color when it exceeds
        // stored energy.
        needEnergy = (int)(_energyConsume * _num);
        _needEnergy.text = Lang.Get("能源") + "：" + needEnergy + "/" + GLobal.NumFormat(resEnergy);
        _needEnergy.color = needEnergy > resEnergy ? _colorResLack : _colorOk;
    }

    private void InitButton()
    {
        _produceRobot.SetListener(delegate()
        {
            long resEnergy = Uinfo.Instance.Res.Info.num_energy;
            // Cost is worked out again at click time, so it matches the current slider position.
            needEnergy = (int)(_energyConsume * _num);
            if (resEnergy < needEnergy)
            {
                // Not enough energy opens the energy jump dialog instead of producing.
                DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Energy);
                return;
            }

            _soldierProduce.Produce(_time, delegate()
            {
                Game.Instance.AudioManager.PlaySound(AudioType.AS_Operation, (int)SoundType.ID_3009);

                MessageManager.Show(Lang.Get("开始征召{0}士兵"), _num);
                _D_RobotFactory dialog = DialogManager.GetInstanceOfDialog<_D_RobotFactory>();
                if (dialog != null)
                    dialog.OnShow(_info.building_pos, -1, 0);
            });
        });

        // Any earlier listener is removed first, so Refresh running InitButton again keeps only one.
        EventCenter.Instance.UpdateResInfo.RemoveListener(RefreshEnergy);
        EventCenter.Instance.UpdateResInfo.AddListener(RefreshEnergy);
    }
}
