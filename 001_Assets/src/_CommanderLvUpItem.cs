/*
 * Fills one list row for a level feature with its name, icon and an unlock text. The text always
 * lists the commander level. For types 2 and 3 it adds a building level when that level is above
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class _CommanderLvUpItem : ListItem
{
    Image _icon;
    Text _name;
    Text _need;
    cfg_lv_feature _info;
    public override void OnCreate()
    {
        _icon = transform.Find<Image>("ImageIcon/Image_1", true);
        _name = transform.FindText("TextName",true);
        _need = transform.FindText("TextDesc",true);
    }

    public void RefreshUI(cfg_lv_feature info)
    {
        _info = info;
        _name.text = Lang.Get(info.name);
        _icon.sprite = JDResources.Load<Sprite>(info.icon);
        SetString(_info.type);
    }

    void SetString(int type)
    {
        _need.text = Lang.Get("解锁条件：");
        _need.text += Lang.Get("指挥官") + " Lv." + _info.commander_lv_unlock + "\n";
        // Other types add nothing after the commander line, which still ends in a newline.
        switch (type)
        {
            case 2:
                if (_info.command_center_lv > 0)
                    _need.text += " " + Lang.Get("指挥中心") + " Lv." + _info.command_center_lv;
                break;
            case 3:
                if (_info.research_lab_lv > 0)
                    _need.text += " " + Lang.Get("研究中心") + " Lv." + _info.research_lab_lv;
                break;
        }
    }
}
