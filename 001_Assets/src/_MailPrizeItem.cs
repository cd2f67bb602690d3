/*
 * Three list-entry variants for reward items in mail. Variant 1 shows name, count, icon and
 * quality frame through the shared item view, and attaches a tap-for-detail widget to the icon.
 * Variant 2 reads item config directly, colors counts green or red by sign, and can show a
 * first-kill label. Variant 3 is the plain form without a detail widget, and is used by the
 * mailbox row preview. Each variant's OnCreate must run before Refresh.
 */
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// 奖励条目-类型1
/// </summary>
public class _MailPrizeItem1 : ListItem
{
    Text _textName;
    Text _textNum;
    Image _imgItem;
    Image _imgQua;
    _PrizeItemDetail _prizeItemDetail;
    public override void OnCreate()
    {
        _textName = transform.Find<Text>("Text_name");
        _textNum = transform.Find<Text>("Text_num");
        _imgItem = transform.Find<Image>("Img_icon");
        _imgQua = transform.Find<Image>("Img_qua");
        // The detail widget hangs off the icon node and is refreshed with each item's id and
        // count.
        _prizeItemDetail = PrzDetail.Create(transform.Find<Transform>("Img_icon"));
    }


    public void Refresh(P_Item item)
    {
        IItemForShow itf = ItemHelper.CreateItemForShow(item.id, item.count);
        _textName.text = itf.GetName();
        _textName.color = _ColorConfig.GetQuaColor(itf.GetQua());
        _prizeItemDetail.Refresh(item.id, item.count);
        _textNum.text = "x" + GLobal.NumFormat(itf.GetCount());
        _imgItem.sprite = itf.GetIcon();
        _imgQua.sprite = SpriteConfig.GetQuaIcon(itf.GetQua());
    }
}

/// <summary>
/// 奖励条目-类型2（带损失）
/// </summary>
public class _MailPrizeItem2 : ListItem
{
    Text _textName;
    Image _imgItem;
    Text _textNum;
    Image _imgQua;
    _PrizeItemDetail _prizeItemDetail;
    GameObject _firstKill;
    int _isFirst;


    public override void OnCreate()
    {
        _textName = transform.Find<Text>("Text_name");
        _imgItem = transform.Find<Image>("Img_icon");
        _textNum = transform.Find<Text>("Text_num");
        _imgQua = transform.Find<Image>("Img_qua");
        _prizeItemDetail = PrzDetail.Create(transform.Find<Transform>("Img_icon"));
        _firstKill = transform.Find<Transform>("Obj_label").gameObject;
    }


    public void Refresh(P_Item item, int isFirst)
    {
        _isFirst = isFirst;
        // Name, quality and icon come straight from item config here, so the id must exist in that
        // config.
        var props = Cfg.Item.GetItemData(item.id);
        _textName.text = Cfg.Item.GetItemName(item.id);
        _textName.color = _ColorConfig.GetQuaColor(props.qua);
        _prizeItemDetail.Refresh(item.id, item.count);
        // 正负区分，绿色正数（+AA粮食） 红色负数 (-XXXX石油)
        if (item.count >= 0)
        {
            _textNum.color = _colroGain;
            _textNum.text = "x" + GLobal.NumFormat(item.count);
        }
        else
        {
            _textNum.color = _colroLost;
            _textNum.text = GLobal.NumFormat(item.count);
        }
        _imgItem.sprite = Cfg.Item.GetItemIcon(item.id);
        _imgQua.sprite = SpriteConfig.GetQuaIcon(props.qua);
        // The first-kill label shows only for a first kill of an item that is not a resource.
        if (_isFirst == 1 && !DataItem.IsRes(item.id))
        {
            _firstKill.SetActive(true);
            return;
        }
        _firstKill.SetActive(false);
    }

    /// <summary>
    /// Readonly colors are set when the object is built, so they are ready before any Refresh.
    /// </summary>
    private readonly Color _colroGain = new Color(0f, 1f, 0.12941177f, 1f);
    private readonly Color _colroLost = Color.red;
}
/// <summary>
/// 奖励条目-类型3（普通获得）
/// </summary>
public class _MailPrizeItem3 : ListItem
{
    Text _textName;
    Text _textNum;
    Image _imgItem;
    Image _imgQua;
    public override void OnCreate()
    {
        _textName = transform.Find<Text>("Text_name");
        _textNum = transform.Find<Text>("Text_num");
        _imgItem = transform.Find<Image>("Img_icon");
        _imgQua = transform.Find<Image>("Img_qua");
    }

    public void Refresh(P_Item item)
    {
        IItemForShow itf = ItemHelper.CreateItemForShow(item.id, item.count);
        _textName.text = itf.GetName();
        _textName.color = _ColorConfig.GetQuaColor(itf.GetQua());
        _textNum.text = "x" + itf.GetCount();
        _imgItem.sprite = itf.GetIcon();
        _imgQua.sprite = SpriteConfig.GetQuaIcon(itf.GetQua());
    }
}
