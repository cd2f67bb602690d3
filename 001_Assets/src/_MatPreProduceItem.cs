/*
 * Draws one pre-production slot in the material workshop as one of three panels: free when there
 * is no slot data, busy when the slot holds queued JSON data, and normal for choosing a team type
 * and starting. Refresh picks the panel. InitData resolves the production team and the default
 * team type from the building level, and it shows one type button per level. InitUse draws costs
 * in green or red, depending on whether current resources cover them. The produce button queues
 * the slot and saves the chosen type per user. A per-second tick counts down the busy slot's start
 * time locally.
 */
using UnityEngine;
using UnityEngine.UI;

public class _MatPreProduceItem : ListItem
{
    [Tooltip("生产状态的列表项")]
    GameObject _busy;     //生产状态的列表项
    [Tooltip("空闲状态的列表项")]
    GameObject _free;     //空闲状态的列表项
    [Tooltip("操作项")]
    GameObject _normal;       //操作项

    Image _icon;
    Image _iconQua;
    Text _count;

    Text _leftTime;  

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



    MatProduceInfo _matProduce;

    P_ItemInBag _graph;
    /// <summary>
    /// Blueprint quality for the current team type; it is also the index into
    /// Constans.MatColorName.
    /// </summary>
    int _qua;
    /// <summary>
    /// Holds 3 to 6. Values below 3 mean unset and are replaced from the building level.
    /// </summary>
    int _teamType;
    [HideInInspector]
    public P_ProduceItem _info;
    ProduceTeamInfo _produce;

    /// <summary>
    /// Seconds left before the queued production starts. It is seeded from info.left_time and
    /// decremented locally by the tick.
    /// </summary>
    int _preLeftTime;//生产倒计时

    public override void OnCreate()   
    {
        _busy = transform.Find("Busy").gameObject;
        _free = transform.Find("Free").gameObject;
        _normal = transform.Find("normal").gameObject;
        _needTime = transform.Find<Text>("normal/Panel/ProduceText");
        _icon = transform.Find<Image>("Busy/Icon/Icon");
        _iconQua = transform.Find<Image>("Busy/Icon/IconQua");
        _count = transform.Find<Text>("Busy/Icon/Text");
        _leftTime = transform.Find<Text>("Busy/TextName");
        _needTime = transform.Find<Text>("normal/Panel/ProduceText");
        _needEnergy = new Text[]   
        { 
            transform.Find<Text>("normal/Panel/CrystalText"),
            transform.Find<Text>("normal/Panel/MetalText"),
        };
        _produceBtn = transform.Find<Button>("normal/Panel/Button");
        _needDrawing = transform.Find<Text>("normal/Panel/DrawText");
        _selectTypeBtn = transform.Find<Button>("normal/Panel/SelectButton");
        _teamTypeImg = transform.Find<Image>("normal/Panel/SelectButton/Image");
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
        // InitData runs after the select buttons are found, because it toggles their visibility.
        InitData();
        InitEvent();
        // A resource update redraws the costs with the new crystal and metal amounts.
        EventCenter.Instance.UpdateResInfo.AddListener(p => InitUse());
    }
    public void InitUse()     //初始化使用 
    {
        InitData();
        // Subtracting 3 maps team types 3 to 6 onto sprite indexes 0 to 3. Any value outside that
        // range would go past the array.
        _teamTypeImg.sprite = _teamTypeSpr[_teamType - 3];
        _needTime.text = string.Format(Lang.Get("生产时间 <Color=#00ccffff>{0}</Color>"), GLobal.TimeFormat(Cfg.Mat.GetMatProduceTime(_teamType)));

        // Crystal comes before metal here, matching _needEnergy. GetProductNeed must return at
        // most two items in the same order.
        long[] resOwn = new long[] { Uinfo.Instance.Res.Info.num_crystal, Uinfo.Instance.Res.Info.num_metal };
        int itemCount;
        P_Item[] items = Cfg.Mat.GetProductNeed(_teamType);
        string str1 = Lang.Get("{0}消耗 <Color=#00ff00ff>{1}</Color>/{2}");
        string str2 = Lang.Get("{0}消耗 <Color=#FF0000FF>{1}</Color>/{2}");
        for (int i = 0; i < items.Length; i++)
        {
            itemCount = items[i].count;
            // The red template is used when the required count exceeds what is owned. For example,
            // needing 500 and owning 300 shows a red 300/500.
            _needEnergy[i].text = string.Format(itemCount > resOwn[i] ? str2 : str1,
                Cfg.Item.GetItemName(items[i].id), GLobal.NumFormat(resOwn[i]), GLobal.NumFormat(itemCount));
        }
        _qua = Cfg.Mat.GetGraphQua(_teamType);

        // The denominator is fixed at 1: at least one blueprint of the quality shows green, and
        // none shows red.
        var count = _matProduce.GetGraphQuaCount(_qua);
        _graph = Uinfo.Instance.Bag.GetGraph_MaxNum(_qua);
        if (count >= 1)
        {
            _needDrawing.text = string.Format(Lang.Get("生产消耗 {0}<Color=#00ff00ff>{1}</Color>/1"), Constans.MatColorName[_qua] + " " + Lang.Get("图纸"), count);
        }
        else
            _needDrawing.text = string.Format(Lang.Get("生产消耗 {0}<Color=#ff0000ff>{1}</Color>/1"), Constans.MatColorName[_qua] + " " + Lang.Get("图纸"), count);
    }
    void InitEvent()
    {
        // The four buttons set team types 3 to 6, swap the selector for the panel, and redraw the
        // costs.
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
        _produceBtn.onClick.SetListener(() =>
        {
            // The slot is queued with the best blueprint of the quality, the team type and this
            // slot's id. On success, the type is saved under a user-prefixed key so the next
            // Refresh restores it, and the workshop tab is redrawn if the dialog is open.
            _matProduce.AddPreProduceTeam(_graph, _teamType, _info.id,
                () =>
                {
                    PlayerPrefs.SetInt(User.Uid + "produceMatLevel", _teamType);

                    _D_Workshop dialog = DialogManager.GetInstanceOfDialog<_D_Workshop>();
                    if (dialog != null)
                        dialog._tab4.OnShow(28);
                });
        });
        _selectTypeBtn.onClick.SetListener(() =>
        {
            _selectGo.SetActive(true);
            _panel.SetActive(false);
        });
        // Each tick shows the value and then decrements it. With left_time 3, the ticks show 3, 2
        // and 1, and at 0 the text stops updating.
        TimeManager.Instance.TimePassSecond += t =>
        {
            if (_preLeftTime > 0)
            {
                _leftTime.text = Lang.Get("开始生产倒计时") + "  " +
                    GLobal.TimeFormat(_preLeftTime);
                _preLeftTime--;
            }
        };
    }

    public void Refresh(P_ProduceItem info)
    {
        _info = info;
        // A null info means the slot is empty, so only the free panel shows.
        if (_info == null)
        {
            _normal.SetActive(false);
            _busy.SetActive(false);
            _free.SetActive(true);
        }
        else
        {
            // Non-empty pre_json_data marks a queued slot. It is parsed with LitJson to get the
            // output item and count.
            if (!string.IsNullOrEmpty(_info.pre_json_data))
            {
                _normal.SetActive(false);
                _busy.SetActive(true);
                _free.SetActive(false);
                var produceInfo = LitJson.JsonMapper.ToObject<P_PreProduceItem>(_info.pre_json_data);
                _icon.sprite = Cfg.Item.GetItemIcon(produceInfo.out_put_type);
                _iconQua.sprite = SpriteConfig.GetQuaIcon(Cfg.Item.GetItemQua(produceInfo.out_put_type));
                _count.text = Cfg.Item.GetItemName(produceInfo.out_put_type) + "x" + produceInfo.out_put_count;

                _preLeftTime = info.left_time;
                _leftTime.text = Lang.Get("开始生产倒计时") + "  " +
                    GLobal.TimeFormat(_preLeftTime);

            }
            else
            {
                _normal.SetActive(true);
                _busy.SetActive(false);
                _free.SetActive(false);

                var level = Uinfo.Instance.Building.GetBuildingLv(28);
                // GetInt returns 0 when nothing is saved, which falls back to the type allowed by
                // the building level.
                _teamType = PlayerPrefs.GetInt(User.Uid + "produceMatLevel");
                if (_teamType < 3) _teamType = Cfg.Mat.GetTeamTypeByNeedLv((int)level);
                InitUse();
            }
        }
    }

    void InitData()
    {
        _matProduce = Uinfo.Instance.Produce.GetProduceTeam(28) as MatProduceInfo;
        var level = Uinfo.Instance.Building.GetBuildingLv(28);
        if (_teamType < 3) _teamType = Cfg.Mat.GetTeamTypeByNeedLv((int)level);
        _qua = Cfg.Mat.GetGraphQua(_teamType);
        _graph = Uinfo.Instance.Bag.GetGraph_MaxNum(_qua);
        int i = 0;
        // Building levels 1 to 4 map to the number of visible type buttons. Any other level leaves
        // i at 0 and hides all of them.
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
        // Button j is visible when j < i, so level 2 shows only Button1 and Button2.
        for (int j = 0; j <= 3; j++)
        {
            _selectBtns[j].gameObject.SetActive((j < i));
        }
    }

}
