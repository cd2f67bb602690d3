/*
 * Dialog that shows how to obtain one item: its title, icon and owned/needed count, plus one of
 * four panels chosen by the item's quick-get type. OnShowDrawing stores the item, count and
 * callback, fills the header, then hides every panel and initialises only the matching one. Panels
 * close the dialog through the static instance set in OnCreate. Event listeners refresh the count
 * while the dialog is shown.
 */
using UnityEngine.UI;
using UnityEngine;

public class _D_QuickGetProp : Dialog
{
    [Tooltip("需要的材料icon")]
    Image _matIcon;
    [Tooltip("需要的材料名称")]
    Text _matName;
    [Tooltip("需要的材料数量")]
    Text _matNeedNum; 
    [Tooltip("购买物品的标题")]
    Text _propTitle;

    GameObject _listMaterial;       //快速获得材料
    GameObject _listDrawing;        //快速获得图纸
    GameObject _listBlueprint;      //快速获得蓝图
    GameObject _listExploit;        //快速获得功勋

    QuickGetPropTab1 _tab1;
    QuickGetPropTab2 _tab2;
    QuickGetPropTab3 _tab3;
    QuickGetPropTab4 _tab4;

    /// <summary>
    /// Set in OnCreate and used by the panel classes to close this dialog from their button
    /// handlers.
    /// </summary>
    public static _D_QuickGetProp instance;

    int _itemId;
    int _teamType;
    int _count;

    System.Action _callback;

    protected override void OnCreate()
    {
        instance = this;

        // Honor updates refresh the count only while the dialog is shown and the item is the
        // exploit item.
        EventCenter.Instance.UpdatePlayerHonor.AddListener(() =>
        {
            if (DialogManager.IsDialogShown(nameof(_D_QuickGetProp)) && _itemId == (int)ItemId.Exploit)
            {
                RefreshItemCount();
            }
        });
        // Any item change refreshes the count while the dialog is shown, whatever the item.
        EventCenter.Instance.UpdatePlayerItem.AddListener(() =>
        {
            if (DialogManager.IsDialogShown(nameof(_D_QuickGetProp)))
            {
                RefreshItemCount();
            }
        });
    }

    protected override void InitRef()
    {
        _matIcon = transform.Find<Image>("Main/Inf/Image_01");
        _matName = transform.FindText("Main/Inf/TextName");
        _matNeedNum = transform.FindText("Main/Inf/TextNeedNum");
        _propTitle = transform.FindText("Main/Text");

        _listMaterial = transform.Find<Transform>("Main/List_01").gameObject;
        _listDrawing = transform.Find<Transform>("Main/List_02").gameObject;
        _listBlueprint = transform.Find<Transform>("Main/List_03").gameObject;
        _listExploit = transform.Find<Transform>("Main/List_04").gameObject;

        // The four panel objects are built once here and reused for every later show; each show
        // only calls their OnCreate again.
        _tab1 = new QuickGetPropTab1(_listMaterial.transform);
        _tab2 = new QuickGetPropTab2(_listDrawing.transform);
        _tab3 = new QuickGetPropTab3(_listBlueprint.transform);
        _tab4 = new QuickGetPropTab4(_listExploit.transform);
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    /// <summary>
    /// RefreshItemCount compares against _count, so _count must be set before this runs, as
    /// OnShowDrawing does.
    /// </summary>
    void InitInfo(int itemId)
    {
        _itemId = itemId;
        _propTitle.text = Lang.Get("获取") + " " + Cfg.Item.GetItemName(_itemId);
        _matName.text = Cfg.Item.GetItemName(_itemId);
        _matIcon.sprite = Cfg.Item.GetItemIcon(_itemId);
        RefreshItemCount();
    }

    public void RefreshItemCount()
    {
        var count = Uinfo.Instance.Bag.GetItemCount(_itemId);
        // For example, owning 3 of 5 shows red and owning 5 of 5 shows green; both values go
        // through the number formatter.
        if (count < _count)
        {
            _matNeedNum.text = string.Format(Lang.Get("拥有数量：") + "<color=#ff0000ff>{0}</color>/{1}", GLobal.NumFormatRes(count), GLobal.NumFormatRes(_count));
        }
        else
        {
            _matNeedNum.text = string.Format(Lang.Get("拥有数量：") + "<color=#00ff00ff>{0}</color>/{1}", GLobal.NumFormatRes(count), GLobal.NumFormatRes(_count));
        }
    }

    /// <summary>
    /// All lists are hidden first so only one panel is visible. A quick-get type with no matching
    /// case leaves every list hidden.
    /// </summary>
    void InitList()
    {
        _listMaterial.SetActive(false);
        _listDrawing.SetActive(false);
        _listBlueprint.SetActive(false);
        _listExploit.SetActive(false);
        switch (Cfg.Item.GetQuickGetPropType(this._itemId))
        {
            case QuickGetPropType.Material:
                _listMaterial.SetActive(true);
                _tab1.OnCreate(_itemId, _count, _callback);
                break;
            case QuickGetPropType.Drawing:
                _listDrawing.SetActive(true);
                _tab2.OnCreate(_itemId, _count, _callback);
                break;
            case QuickGetPropType.Blueprint:
                _tab3.OnCreate(_itemId, _count, _callback);
                _listBlueprint.SetActive(true);
                break;
            case QuickGetPropType.Exploit:
                _tab4.OnCreate(_itemId, _count, _callback);
                _listExploit.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Entry point for showing the dialog. The fields are set before InitInfo and InitList because
    /// both read them.
    /// </summary>
    public void OnShowDrawing(int itemId, int count, System.Action callback = null)
    {
        this._callback = callback;
        this._itemId = itemId;
        this._count = count;
        InitInfo(_itemId);
        InitList();
    }

    /// <summary>
    /// Hides every list before the base close, so the next show starts with no panel visible until
    /// InitList picks one.
    /// </summary>
    public override void Close()
    {
        _listMaterial.SetActive(false);
        _listDrawing.SetActive(false);
        _listBlueprint.SetActive(false);
        _listExploit.SetActive(false);
        base.Close();
    }
}
