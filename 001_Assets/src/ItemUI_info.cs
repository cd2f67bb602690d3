/*
 * Describes one item or ship for display. When isShip is set, GetIcon uses the ship icon at the
 * ship's base star_lv; otherwise it uses the item icon for id.
 */
using UnityEngine;
using JetBrains.Annotations;

public class ItemUI_info
{
    public string name;
    public int qua;
    public int id;
    public int count;
    public bool isShip;

    public Sprite GetIcon()
    {
        if (isShip)
        {
            return Cfg.Ship.GetShipIcon(id, Cfg.Ship.GetShipBaseData(id).star_lv);
        }
        else
        {
            return Cfg.Item.GetItemIcon(id);
        }
    }

    public Sprite GetQuaIcon()
    {
        return SpriteConfig.GetQuaIcon(qua);
    }
}
