/// <summary>
/// Popup describing one tech-tree node, placed beside the clicked item. The constructor records the
/// popup's start y and the Mask_01 highlight's start x. Show offsets those by the item's row and
/// column, then fills name, level, description and progress, and shows either the lock panel or the
/// research panel. The research handler uses only the tid kept from the last Show to open the
/// research dialog.
/// </summary>
public class _TechTips
{
    const int SpacingY = 219;
    const int SpacingX = 170;
    /// <summary>
    /// These are static, so every instance shares the start offsets, and the latest constructor
    /// sets them.
    /// </summary>
    static int _startY;
    static int _startX;
    public UnityEngine.Transform transform { get; private set; }

    readonly UnityEngine.Color colorNo = UnityEngine.Color.red;

    UnityEngine.UI.Text _textName;
    UnityEngine.UI.Text _textLv;
    UnityEngine.UI.Text _textDesc;
    UnityEngine.UI.Text _textStep;

    UnityEngine.UI.Button _btnResearch;
    UnityEngine.Transform _choosen;

    UnityEngine.UI.Button _btnClose1;
    UnityEngine.UI.Button _btnClose2;

    UnityEngine.GameObject _lock;
    UnityEngine.GameObject _busy;
    UnityEngine.UI.Text _needPreTech;
    UnityEngine.UI.Text _btnText;

    int _tid;

    public _TechTips(UnityEngine.Transform trans)
    {
        transform = trans;
        _textName = transform.Find<UnityEngine.UI.Text>("Main/TextName");
        _textLv = transform.Find<UnityEngine.UI.Text>("Main/TextLv");
        _textDesc = transform.Find<UnityEngine.UI.Text>("Main/TextDesc");
        _textStep = transform.Find<UnityEngine.UI.Text>("Main/TextStep");
        _btnResearch = transform.Find<UnityEngine.UI.Button>("Main/Busy/Button02");

        _choosen = transform.Find<UnityEngine.Transform>("Mask_01");

        _btnClose1 = transform.Find<UnityEngine.UI.Button>("Main/ButtonClose");
        _btnClose2 = transform.Find<UnityEngine.UI.Button>("Mask_01");

        _lock = transform.Find("Main/Lock").gameObject;
        _busy = transform.Find("Main/Busy").gameObject;
        _needPreTech = transform.Find<UnityEngine.UI.Text>("Main/Lock/TextNeedPreTech");
        _btnText = transform.Find<UnityEngine.UI.Text>("Main/Lock/TextNeedPreTech");


        _startX = (int)_choosen.transform.localPosition.x;
        _startY = (int)transform.localPosition.y;
        // The label that Show writes is the Text inside the research button.
        _btnText = _btnResearch.GetComponentInChildren<UnityEngine.UI.Text>();
        InitButtons();
    }

    public void Close()
    {
        transform.gameObject.SetActive(false);
    }

    public void Show(_TechTreeItem item)
    {
        _tid = item.Tid;
        transform.gameObject.SetActive(true);
        var pos = transform.localPosition;
        // Rows step down by 219 and columns right by 170 from row 1, column 1. For example, row 3,
        // column 2 puts the popup 438 below its start and the highlight 170 right of its start.
        pos.y = _startY - (item.Row - 1) * SpacingY;
        transform.localPosition = pos;
        pos = _choosen.localPosition;
        pos.x = _startX + (item.Col - 1) * SpacingX;
        _choosen.localPosition = pos;

        var cfg = Cfg.Tech.GetTechData(item.Tid);

        _textName.text = Cfg.Tech.GetTechName(cfg.tid);
        _textLv.text = "Lv." + cfg.tlv;
        _textDesc.text = Cfg.Tech.GetTechDesc(cfg.tid, cfg.tvalue);

        int step = Uinfo.Instance.Tech.GetCurrentStep(item.Tid);
        // A fully researched tech, with step at or above totalstep, hides the research button.
        if (step >= cfg.totalstep)
        {
            _textStep.text = Lang.Get("研究完成");
            _btnResearch.gameObject.SetActive(false);
        }
        else
        {
            _textStep.text = Lang.Get("研究进度: ") + " " + step + "/" + cfg.totalstep;
            _btnResearch.gameObject.SetActive(true);
        }

        // Interactable is reset on every Show, so a popup last shown for a busy tech does not stay
        // disabled.
        _btnResearch.interactable = true;

        if (step > 0)
            _btnText.text = Lang.Get("继续研究");
        else
            _btnText.text = Lang.Get("研究");

        // A locked item replaces the level text with a locked label and shows the required
        // research center level in red.
        if (item.IsLock)
        {
            _textLv.text = Lang.Get("锁定");
            var data = Cfg.Tech.GetTechData(item.Tid);
            _lock.SetActive(true);
            _busy.SetActive(false);
            _needPreTech.text = string.Format(Lang.Get("解锁条件：研究中心 Lv.{0}"), data.blvneed2);
            _needPreTech.color = colorNo;
        }
        else
        {
            _lock.SetActive(false);
            _busy.SetActive(true);
            // While this tech is in the research queue, the button stays visible but is disabled
            // with an in-research label.
            if (Uinfo.Instance.Produce.Tech.IsNotFree(item.Tid))
            {
                _btnResearch.interactable = false;
                _btnText.text = Lang.Get("研究中");
            }
        }
    }

    void InitButtons()
    {
        _btnResearch.onClick.AddListener(() =>
        {
            Close();
            // The popup closes first. If any research team is busy, a message appears instead of
            // the dialog, so research starts only when no team is busy.
            if (Uinfo.Instance.Produce.Tech.GetBusyTeamNum() > 0)
            {
                MessageManager.Show(Lang.Get("当前没有空闲队列"));
                return;
            }
            DialogManager.Show<_D_Top_Research>().OnShow(Cfg.Tech.GetTechData(_tid), true);
        });

        _btnClose1.onClick.AddListener(Close);
        _btnClose2.onClick.AddListener(Close);
    }


}
