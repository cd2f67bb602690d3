/// <summary>
/// Row in the recommended-research list for one tech level config. OnCreate finds the widgets and
/// wires two buttons that open the same research dialog with the row's current config. The research
/// button passes true and the check button passes false. Refresh stores that config and fills the
/// name with level, the description, the step progress and the icon.
/// </summary>
public class _TechListItem : ListItem
{
    [UnityEngine.Tooltip("科技名称")]
    UnityEngine.UI.Text _textTechName;
    [UnityEngine.Tooltip("科技描述")]
    UnityEngine.UI.Text _textTechDesc;
    [UnityEngine.Tooltip("科技研究阶段")]
    UnityEngine.UI.Text _textTechStep;
    [UnityEngine.Tooltip("科技icon")]
    UnityEngine.UI.Image _imgTech;
    [UnityEngine.Tooltip("科技研究按钮")]
    UnityEngine.UI.Button _btnResearch;
    [UnityEngine.Tooltip("查看详情")]
    UnityEngine.UI.Button _btnCheck;
    [UnityEngine.Tooltip("新推荐")]
    UnityEngine.GameObject _newRecom;

    cfg_tech _info;

    public override void OnCreate()
    {
        _textTechName = transform.Find<UnityEngine.UI.Text>("Busy/TextTechName");
        _textTechDesc = transform.Find<UnityEngine.UI.Text>("Busy/TextTechDesc");
        _textTechStep = transform.Find<UnityEngine.UI.Text>("Busy/TextTechStep");
        _imgTech = transform.Find<UnityEngine.UI.Image>("Busy/Icon/Icon");
        _btnResearch = transform.Find<UnityEngine.UI.Button>("Busy/Btn_02");
        _btnCheck = transform.Find<UnityEngine.UI.Button>("Busy/Btn_03");
        _newRecom = transform.Find("New").gameObject;

        _btnResearch.onClick.AddListener(() =>
        {
            DialogManager.Show<_D_Top_Research>().OnShow(_info, true);
        });

        _btnCheck.onClick.AddListener(() =>
        {
            DialogManager.Show<_D_Top_Research>().OnShow(_info, false);
        });
    }

    public void Refresh(cfg_tech tech)
    {
        _info = tech;
        _textTechName.text = Cfg.Tech.GetTechName(_info.tid) + "   Lv." + tech.tlv;
        var step = Uinfo.Instance.Tech.GetCurrentStep(tech.tid);
        _textTechDesc.text = Cfg.Tech.GetTechDesc(_info.tid, _info.tvalue);
        _textTechStep.text = Lang.Get("研究进度: ") + step + "/" + tech.totalstep;
        _imgTech.sprite = Cfg.Tech.GetTechIcon(tech.tid);

        // Only one of the two buttons is visible: the research button when the tech production
        // queue is free, otherwise the check-details button.
        bool isFree = !Uinfo.Instance.Produce.Tech.IsNotFree();
        _btnResearch.gameObject.SetActive(isFree);
        _btnCheck.gameObject.SetActive(!isFree);
        // The New marker shows only for configs whose order equals 2.
        _newRecom.SetActive(tech.order == 2);

        // Registers the research button with this row's tech id in ExposedUI each time the row
        // refreshes.
        ExposedUI.Expose(new S_ResearchItemBtn(_btnResearch, _info.tid));
    }
}
