/*
 * Announces a newly unlocked feature with an icon, a localized name and a description. On button
 * press it either just closes or jumps to that feature's screen. OnShow rebinds the button on each
 * call with SetListener, so only the latest info is used. showNext chooses between a plain close
 * and SetButton, which picks the destination by the feature's type and, for other types, by its
 * name key.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_NewFeature : Dialog
{
    Image _icon;
    Text _name;
    Text _desc;
    Button _btn;
    bool _show;

    protected override void OnCreate()
    {

    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void InitRef()
    {
        _icon = Find<Image>("bg/Main/IconInf/Image");
        _name = FindText("bg/Main/IconInf/TextName");
        _desc = FindText("bg/Main/IconInf/TextDesc");
        _btn = FindButton("bg/Main/Button");
    }

    public void OnShow(cfg_lv_feature info, bool showNext)
    {
        // Read inside the click handler, so it always reflects the value from the latest OnShow.
        _show = showNext;
        _icon.sprite = JDResources.Load<Sprite>(info.icon);
        _name.text = Lang.Get(info.name);
        _desc.text = Lang.Get(info.desc);
        _btn.onClick.SetListener(() =>
        {
            if (_show)
            {
                SetButton(info);
            }
            else
            {
                Close();
            }
        });
    }

    /// <summary>
    /// Tech features open the tech center on its Science page. LvUp features with a nonzero pos
    /// close all dialogs, move the city view to that building and highlight it, while pos 0 only
    /// closes. Any other type is matched on its name key, and keys not listed only close.
    /// </summary>
    void SetButton(cfg_lv_feature info)
    {
        if (info.type == (int)LvFeatureType.Tech)
        {
            DialogManager.Show<_D_TechCenter>().OnShow((int)_TechCenterType.Science);
            Close();
        }
        else if(info.type == (int)LvFeatureType.LvUp)
        {
            if(info.pos != 0)
            {
                // Clears every open dialog before moving the view; this dialog's own Close below
                // still runs afterwards.
                DialogManager.CloseAllDialog();
                _CityMoveHelper.Instance.MoveToTargetBuildingPos(info.pos);
                _BuildingManager.Instance.ShowClickableEffect(info.pos);
            }
            Close();
        }
        else
        {
            switch (info.name)
            {
                case "t_1338":
                    // In each case this dialog closes before the next dialog is shown.
                    Close();
                    DialogManager.Show<_D_Mall>().OnShow(_D_Mall.Id_Shop);
                    break;
                case "t_825":
                    Close();
                    DialogManager.Show<_D_Shipyard>().OnShow(_D_Shipyard.LvUpPageIndex);
                    break;
                case "t_828":
                    Close();
                    DialogManager.Show<_D_Fleet>().OnShow(_FleetTabIndex.Fleet);
                    break;
                case "t_7046":
                    Close();
                    break;
                case "t_44778":
                    Close();
                    DialogManager.Show<_D_Fleet>().OnShow(_FleetTabIndex.Fleet);
                    break;
                case "t_44779":
                    Close();
                    DialogManager.Show<_D_Fleet>().OnShow(_FleetTabIndex.Fleet);
                    break;
                case "t_44566":
                    Close();
                    DialogManager.Show<_D_Country>().OnShow();
                    break;
                case "t_88034":
                    Close();
                    DialogManager.Show<_D_Mission>().OnShow();
                    break;
                default:
                    Close();
                    break;

            }
        }
    }
}
