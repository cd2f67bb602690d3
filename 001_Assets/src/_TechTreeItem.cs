/// <summary>
/// Node in the tech tree grid for one tech type. Init sets the name, icon and grid position from
/// the base config and starts the node showing level 0 with the lock. Refresh then takes the
/// next-level tech for that type and sets Tid, TechLv and IsLock. _TechTips.Show reads those values
/// when the node's click is forwarded to the owning _TechCenterTab3.
/// </summary>
public class _TechTreeItem : ListItem
{
    UnityEngine.UI.Image _icon;
    UnityEngine.UI.Text _textName;
    UnityEngine.UI.Text _textLv;
    UnityEngine.GameObject _lock;
    UnityEngine.UI.Button _btn;
    /// <summary>
    /// 单例对象的背景图
    /// </summary>
    UnityEngine.UI.Image _bg;
    /// <summary>
    /// 正常背景
    /// </summary>
    [UnityEngine.Tooltip("正常背景")]
    UnityEngine.Sprite _bgNormal;
    /// <summary>
    /// 研究中背景
    /// </summary>
    [UnityEngine.Tooltip("研究中背景")]
    UnityEngine.Sprite _bgResearching;
    /// <summary>
    /// 研究中箭头
    /// </summary>
    [UnityEngine.Tooltip("研究中箭头")]
    UnityEngine.GameObject _imgUp;

    [UnityEngine.HideInInspector]
    public string TechName { get; private set; }
    public int Row = 0;
    public int Col = 0;
    public int Ttype = 0;
    [UnityEngine.HideInInspector]
    public int TechLv { get; private set; }
    [UnityEngine.HideInInspector]
    public int Tid = 0;

    public bool IsLock { get; private set; }

    _TechCenterTab3 _context;

    public override void OnCreate()
    {
        _icon = transform.Find<UnityEngine.UI.Image>("Icon");
        _textName = transform.Find<UnityEngine.UI.Text>("Text");
        _textLv = transform.Find<UnityEngine.UI.Text>("Lv");
        _lock = transform.Find("Lock").gameObject;
        _btn = transform.GetComponent<UnityEngine.UI.Button>();
        _bg = transform.Find<UnityEngine.UI.Image>("Bg");
        _bgNormal = JDResources.Load<UnityEngine.Sprite>("Image/img_91");
        _bgResearching = JDResources.Load<UnityEngine.Sprite>("Image/img_90");
        _imgUp = transform.Find("ImageUp").gameObject;

        // Clicks go to the context set in Init, so Init must run before the node is clicked.
        _btn.onClick.AddListener(() => { _context.OnClickItem(this); });
    }

    public void Init(_TechCenterTab3 context, cfg_tech baseTech, int row, int col)
    {
        TechName = Cfg.Tech.GetTechName(baseTech.tid);
        _context = context;
        Ttype = baseTech.ttype;
        _textName.text = TechName;
        _textLv.text = 0 + "";
        _icon.sprite = Cfg.Tech.GetTechIcon(baseTech.tid);
        _imgUp.SetActive(false);
        _lock.SetActive(true);

        Row = row;
        Col = col;
    }

    public void Refresh()
    {
        var info = Uinfo.Instance.Tech;
        var produce = Uinfo.Instance.Produce.Tech;

        // Tid and TechLv follow the next-level tech for Ttype, not the baseTech passed to Init.
        P_Tech tech = info.GetNextLvTech(Ttype);
        int id = tech.tid;

        Tid = id;
        TechLv = Cfg.Tech.GetTechLv(id);
        _textLv.text = "Lv." + TechLv;

        IsLock = false;
        // States are checked in order: in research wins over unlocked, which wins over locked.
        // IsLock starts false on each refresh and only the locked branch sets it.
        if (produce.IsNotFree(id))
        {
            // A node in research shows the researching background and the up arrow, and hides the
            // lock.
            _bg.sprite = _bgResearching;
            _lock.SetActive(false);
            _imgUp.SetActive(true);
        }
        else if (info.IsUnlock(id))
        {
            _bg.sprite = _bgNormal;
            _lock.SetActive(false);
            _imgUp.SetActive(false);
        }
        else
        {
            _bg.sprite = _bgNormal;
            _lock.SetActive(true);
            _imgUp.SetActive(false);
            IsLock = true;
        }
    }
}
