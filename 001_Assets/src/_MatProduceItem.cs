/*
 * Draws one active material production slot on top of the shared ProduceListItem behavior. Refresh
 * lets the base draw first, then sets the icon, name and count either from the planned product or
 * from the first reward of a finished run. It also restores the saved team type and redraws the
 * cost panel. InitUse works like the pre-production item, but it halves the time during the
 * factory speed-up activity and binds the produce button to start production immediately. Bag item
 * and resource updates both redraw the costs.
 */
using UnityEngine;
using UnityEngine.UI;

public class _MatProduceItem : ProduceListItem
{
    Text[] _needEnergy;//水晶 金属      //所需 能源
    Text _needDrawing;//蓝图            //所需 蓝图
    Text _needTime;                     //所需 时间

    Button _selectTypeBtn;//次数选择按钮                 //选择   i次
    Image _teamTypeImg;
    Button _produceBtn;//加入生产按钮

    GameObject _panel;
    GameObject _selectGo;
    Button[] _selectBtns;
    Sprite[] _teamTypeSpr;

    Image _icon;
    Image _iconQua;
    Text _count;

    MatProduceInfo _matProduce;
    int _teamType;
    P_ItemInBag _graph;
    int _qua;

    /// <summary>
    /// Names the slot by the item of its product id. Refresh uses it for the busy, waiting and
    /// no-reward states.
    /// </summary>
    protected override string GetProductionName(P_ProduceItem info)
    {
        return Cfg.Item.GetItemName(info.pid);
    }

    public override void OnCreate()
    {
        // The base setup runs before this class finds its own widgets.
        base.OnCreate();

        _needEnergy = new Text[]
        { 
            transform.Find<Text>("normal/Panel/CrystalText"),
            transform.Find<Text>("normal/Panel/MetalText"),
        };
        _needTime = transform.Find<Text>("normal/Panel/ProduceText");
        _needDrawing = transform.Find<Text>("normal/Panel/DrawText");
        _selectTypeBtn = transform.Find<Button>("normal/Panel/SelectButton");
        _teamTypeImg = transform.Find<Image>("normal/Panel/SelectButton/Image");
        _produceBtn = transform.Find<Button>("normal/Panel/ProduceButton");
        _panel = transform.Find("normal/Panel").gameObject;
        _selectGo = transform.Find("normal/Select").gameObject;
        _selectBtns = new Button[]
        {
            transform.Find<Button>("normal/Select/Content/Button1"),
            transform.Find<Button>("normal/Select/Content/Button2"),
            transform.Find<Button>("normal/Select/Content/Button3"),
            transform.Find<Button>("normal/Select/Content/Button4")
        };
        _teamTypeSpr = new Sprite[]
        {
            JDResources.Load<Sprite>("Icon/icon_175"),
            JDResources.Load<Sprite>("Icon/icon_176"),
            JDResources.Load<Sprite>("Icon/icon_177"),
            JDResources.Load<Sprite>("Icon/icon_178"),
        };

        _icon = transform.Find<Image>("Busy/Icon/Icon");
        _iconQua = transform.Find<Image>("Busy/Icon/IconQua");
        _count = transform.Find<Text>("Busy/Icon/Text");

        // Blueprint counts come from bag items and crystal and metal come from resources, so
        // either update can change the cost colors.
        EventCenter.Instance.UpdatePlayerItem.AddListener(() =>
        {
            InitUse();
        });
        EventCenter.Instance.UpdateResInfo.AddListener(p => InitUse());
        InitEvent();
    }

    public override void Refresh(ProduceTeamInfo produceList, P_ProduceItem info)
    {
        base.Refresh(produceList, info);
        // Busy, waiting, or finished with no rewards show the planned product and info.count. A
        // finished run with rewards takes the else branch.
        if (info.used == ProduceState.Busy || info.used == ProduceState.Wait || (info.used == ProduceState.Finish && string.IsNullOrEmpty(info.out_put_rewards)))        //判断是否有 奖励
        {
            _icon.sprite = Cfg.Item.GetItemIcon(info.pid);
            var qua = Cfg.Item.GetItemQua(info.pid);
            _iconQua.sprite = SpriteConfig.GetQuaIcon(qua);
            _name.text = GetProductionName(_info);
            _name.color = _ColorConfig.GetQuaColor(qua);
            _count.text = "x" + info.count;
        }
        else if (info.used == ProduceState.Finish)
        {
            // Only the first comma-separated reward is shown, in the form id|count. For example,
            // "2001|5,3001|1" gives item 2001 with count 5.
            string str = _info.out_put_rewards.Split(',')[0];
            var itemId = int.Parse(str.Split('|')[0]);
            string str2 = _info.out_put_rewards.Split(',')[0];
            var itemCount = int.Parse(str2.Split('|')[1]);
            _icon.sprite = Cfg.Item.GetItemIcon(itemId);
            int qua = Cfg.Item.GetItemQua(itemId);
            _iconQua.sprite = SpriteConfig.GetQuaIcon(qua);
            _name.text = Cfg.Item.GetItemName(itemId);
            _name.color = _ColorConfig.GetQuaColor(qua);
            _count.text = "x" + itemCount;
        }
        // A saved type is used only when it is at least 3. Otherwise the current _teamType is kept
        // and InitData falls back to the building level.
        int teamType = PlayerPrefs.GetInt(User.Uid + "produceMatLevel");
        if (teamType >= 3) _teamType = teamType;
        InitUse();

        // 暴露按钮
        ExposedUI.Expose(new S_SolderEmployHarvestBtn(_btnHarvest));
        // Both buttons are registered with ExposedUI on every refresh.
        ExposedUI.Expose(new S_SolderEmployBtn(_produceBtn));
    }

    void InitData()
    {
        // The team and building level come from this slot's building_pos, so _info must be set by
        // Refresh before InitUse runs.
        _matProduce = Uinfo.Instance.Produce.GetProduceTeam(_info.building_pos) as MatProduceInfo;
        var level = Uinfo.Instance.Building.GetBuildingLv(_info.building_pos);
        if (_teamType < 3) _teamType = Cfg.Mat.GetTeamTypeByNeedLv((int)level);
        _qua = Cfg.Mat.GetGraphQua(_teamType);
        _graph = Uinfo.Instance.Bag.GetGraph_MaxNum(_qua);
        int i = 0;
        // Levels 1 to 4 show that many type buttons, and any other level hides all four.
        switch ((int)level)
        {
            case 1:
                i = 1;
                break;
            case 2:
                i = 2;
                break;
            case 3:
                i = 3;
                break;
            case 4:
                i = 4;
                break;
        }
        for (int j = 0; j <= 3; j++)
        {
            _selectBtns[j].gameObject.SetActive((j < i));
        }
    }

    /// <summary>
    /// The produce button is not bound here; InitUse binds it on each call.
    /// </summary>
    void InitEvent()
    {
        _selectBtns[0].onClick.SetListener(() =>
        {
            _teamType = 3;
            _selectGo.SetActive(false);
            _panel.SetActive(true);
            InitUse();
        });
        _selectBtns[1].onClick.SetListener(() =>
        {
            _teamType = 4;
            _selectGo.SetActive(false);
            _panel.SetActive(true);
            InitUse();
        });
        _selectBtns[2].onClick.SetListener(() =>
        {
            _teamType = 5;
            _selectGo.SetActive(false);
            _panel.SetActive(true);
            InitUse();
        });
        _selectBtns[3].onClick.SetListener(() =>
        {
            _teamType = 6;
            _selectGo.SetActive(false);
            _panel.SetActive(true);
            InitUse();
        });
        _selectTypeBtn.onClick.SetListener(() =>
        {
            _selectGo.SetActive(true);
            _panel.SetActive(false);
        });
    }
    public void InitUse()     //初始化使用
    {
        InitData();
        _teamTypeImg.sprite = _teamTypeSpr[_teamType - 3];
        var time = Cfg.Mat.GetMatProduceTime(_teamType);
        // During the factory speed-up activity, the displayed time is half the configured time,
        // e.g. 3600 shows as 1800.
        if (ActivityManager.Instance.IsActDuration(Act.FactorySpeedup))
            time = time / 2;
        _needTime.text = string.Format(Lang.Get("生产时间 <Color=#00ccffff>{0}</Color>"), GLobal.TimeFormat(time));

        // Crystal, then metal, matching _needEnergy. The config must list the needs in that order,
        // with at most two entries.
        long[] resOwn = new long[] { Uinfo.Instance.Res.Info.num_crystal, Uinfo.Instance.Res.Info.num_metal };
        P_Item[] items = Cfg.Mat.GetProductNeed(_teamType);
        string str1 = Lang.Get("{0}消耗 <Color=#00ff00ff>{1}</Color>/{2}");
        string str2 = Lang.Get("{0}消耗 <Color=#FF0000FF>{1}</Color>/{2}");
        for (int i = 0; i < items.Length; i++)
        {
            var itemCount = items[i].count;
            _needEnergy[i].text = string.Format(itemCount > resOwn[i] ? str2 : str1,
                Cfg.Item.GetItemName(items[i].id), GLobal.NumFormat(resOwn[i]), GLobal.NumFormat(itemCount));
        }
        _qua = Cfg.Mat.GetGraphQua(_teamType);

        var count = _matProduce.GetGraphQuaCount(_qua);
        _graph = Uinfo.Instance.Bag.GetGraph_MaxNum(_qua);
        // One blueprint of the quality is enough, so the count turns green at 1 or more.
        if (count >= 1)
        {
            _needDrawing.text = string.Format(Lang.Get("生产消耗 {0}<Color=#00ff00ff>{1}</Color>/1"), Constans.MatColorName[_qua] + " " + Lang.Get("图纸"), count);
        }
        else
            _needDrawing.text = string.Format(Lang.Get("生产消耗 {0}<Color=#ff0000ff>{1}</Color>/1"), Constans.MatColorName[_qua] + " " + Lang.Get("图纸"), count);
        // The listener is rebound every time InitUse runs. On success, it saves the team type per
        // user and redraws the workshop dialog if it is open.
        _produceBtn.onClick.SetListener(() =>
        {
            _matProduce.AddProduceTeam(_graph, _teamType,
                () =>
                {
                    PlayerPrefs.SetInt(User.Uid + "produceMatLevel", _teamType);

                    _D_Workshop dialog = DialogManager.GetInstanceOfDialog<_D_Workshop>();
                    if (dialog != null)
                        dialog.OnShow(1);
                });
        });
    }
}
