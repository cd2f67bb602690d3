/*
 * Shows one reward entry from an "id|count" string: the icon, a quality frame, "x" plus the count,
 * and the name tinted by quality. Tapping the icon opens an item tip dialog. OnCreate caches the
 * child nodes and must run before Refresh.
 */
using UnityEngine.UI;
using UnityEngine;
using System;

/// <summary>
/// 道具奖励单个条目类
/// </summary>
public class _GiftItem : ListItem
{
    Image _icon;
    Image _iconImage;
    Text _count;
    Text _name;
    Button _showTip;
    public override void OnCreate()
    {
        _icon = transform.Find<Image>("Icon/Image");
        _iconImage = transform.Find<Image>("Icon/ImageIcon");
        _count = transform.FindText("TextCount");
        _name = transform.FindText("TextName");
        _showTip = transform.Find<Button>("Icon");

    }
    public void Refresh(string items)
    {
        // The string is split on '|'. "205|3" gives id 205 and count 3, and int.Parse throws if
        // either part is not a number.
        int id = int.Parse(items.Split('|')[0]);
        int count = int.Parse(items.Split('|')[1]);
        IItemForShow item = ItemHelper.CreateItemForShow(id, count);
        _icon.sprite = item.GetIcon();
        if (id == 100)
        {
            // For id 100 the second field is used as the key into equipment data, not as a
            // quantity, and the quality frame comes from that equipment.
            int quaId1 = Cfg.Equip.GetEquipData(count).qua;
            _iconImage.sprite = SpriteConfig.GetQuaIcon(quaId1);
        }
        else if (GLobal.IsShip(id))
        {
            int quaId1 = Cfg.Ship.GetShipQua(id);
            _iconImage.sprite = SpriteConfig.GetQuaIcon(quaId1);
        }
        else
        {
            _iconImage.sprite = Cfg.Item.GetItemQuaIconById(id);
        }
        _count.text = "x" + item.GetCount();
        _name.text = item.GetName();
        _name.color = _ColorConfig.GetQuaColor(item.GetQua());
        // SetListener is used instead of AddListener so that a recycled entry keeps only the tap
        // handler for its latest id and count.
        _showTip.onClick.SetListener(() =>
        {
            DialogManager.Show<_D_ItemTip>().OnShow(id, count, this.transform.position);
        });
    }
}
