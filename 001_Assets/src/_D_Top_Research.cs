/*
 * Shows the research popup for one tech level. OnShow fills the name, time, description, progress
 * and icon from cfg_tech, and shows either the produce button or the sub text. RefreshRes parses
 * needitem into the two material slots and runs again on every UpdateResInfo event. The produce
 * button checks each material against the bag and sends the first shortfall to a resource jump or
 * a quick-get prompt. When nothing is short it calls Tech.Produce, whose callback plays a sound,
 * closes this popup and opens the tech center.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_Top_Research : Dialog
{
    private Image _icon;
    private Text _textDesc;
    private Text _textName;
    private Text _textStep;
    private _EquipMatItem[] _items;
    private Button _btnProduce;
    private Text _textTime;
    private GameObject _textSub;

    private cfg_tech _info;

    protected override void InitRef()
    {
        _icon = transform.Find<Image>("Main/Equip/Icon/TechIcon");
        _textDesc = transform.Find<Text>("Main/TextDesc/TextDesc");
        _textName = transform.Find<Text>("Main/Equip/Name/Text");
        _textStep = transform.Find<Text>("Main/Equip/Icon/TextStep");
        _items = new _EquipMatItem[]{
            new _EquipMatItem(transform.Find("Main/Item/Item_01")),
            new _EquipMatItem(transform.Find("Main/Item/Item_02"))
        };

        _btnProduce = transform.Find<Button>("Main/Btn/Button");
        _textTime = transform.Find<Text>("Main/Btn/TextTime");
        _textSub = transform.Find("Main/TextSub").gameObject;
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        InitListener();
    }

    /// <summary>
    /// Holds the material list last parsed by RefreshRes. The click handler checks this same list,
    /// so the check matches what the slots show.
    /// </summary>
    P_Item[] items;
    private void InitListener()
    {
        _btnProduce.onClick.AddListener(() =>
        {
            // Materials are checked in order, and the handler returns at the first one that is
            // short, so only one prompt appears per click.
            for (var i = 0; i < items.Length; i++)
            {
                var item = items[i];
                if (Uinfo.Instance.Bag.GetItemCount(item.id) < item.count)
                {
                    //资源
                    if (DataItem.IsRes(item.id))
                    {
                        // Resource item ids are cast straight to ResType for the jump dialog.
                        DialogManager.Show<_D_JumpConfirm>().DoRes((ResType)item.id);
                    }
                    else
                    {
                        var alert = Alert.YesNo(Lang.Get("{0}数量不足{1},是否前去获取"), Cfg.Item.GetItemName(item.id), item.count);
                        alert.SetYesCallback(() =>
                        {
                            DialogManager.Show<_D_QuickGetProp>().OnShowDrawing(item.id, item.count);
                            alert.Close();
                        });
                    }
                    return;
                }
            }

            // Produce is called only when every material is covered; the close and tech-center
            // steps run in its callback.
            Uinfo.Instance.Produce.Tech.Produce(_info.tid, () =>
            {
                Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 12, 1, 0, 1, true);
                Close();
                DialogManager.Show<_D_TechCenter>().OnShow(1);
            });
        });
        // This listener calls RefreshRes, which reads _info, so it relies on OnShow having set
        // _info already.
        EventCenter.Instance.UpdateResInfo.AddListener((data) =>
        {
            RefreshRes();
        });
    }

    /// <summary>
    /// The show argument decides whether the produce button is visible; the sub text is visible
    /// exactly when the button is not.
    /// </summary>
    public void OnShow(cfg_tech techInfo, bool show)
    {
        _info = techInfo;
        _textName.text = string.Format("{0} Lv.{1}", Cfg.Tech.GetTechName(_info.tid), _info.tlv);
        //需要时间
        _textTime.text = GLobal.TimeFormat(_info.needtime);
        _textDesc.text = Cfg.Tech.GetTechDesc(_info.tid, _info.tvalue);
        // Progress is shown as the player's current step over the tech's totalstep.
        _textStep.text = Lang.Get("研究进度: ") + Uinfo.Instance.Tech.GetCurrentStep(_info.tid) + "/" + _info.totalstep;

        _icon.sprite = Cfg.Tech.GetTechIcon(techInfo.tid);
        _btnProduce.gameObject.SetActive(show);
        _textSub.SetActive(!show);
        RefreshRes();
    }

    private void RefreshRes()
    {
        // Only two material slots exist, so a tech needing more than two items would index past
        // _items; slots past the tech's items are hidden.
        items = GlobalUtils.ParseItem(_info.needitem);
        for (var i = 0; i < items.Length; i++)
        {
            var item = items[i];
            _items[i].transform.gameObject.SetActive(true);
            _items[i].Refresh(item);
        }
        for (var i = items.Length; i < _items.Length; i++)
            _items[i].transform.gameObject.SetActive(false);
    }
}
