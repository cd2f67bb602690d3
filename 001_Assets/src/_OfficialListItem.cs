/*
 * Renders one row of the official ranking, or the player's own row. Title, name, level, power and
 * area are all tinted by chief rank. Clicking a filled row belonging to another player opens that
 * player's info dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class _OfficialListItem : ListItem
{
    string _normalColor = "#7EE5FFFF";
    private P_ElectionRank _info;

    public void Refresh(P_ElectionRank info)
    {
        _info = info;
        string color;
        // Chief ranks 0 and 4 use the plain colour. Ranks 1 to 3 map to quality 5 - uchief, so
        // rank 1 gives quality 4 and rank 3 gives quality 2. uchief also indexes
        // Constans.ChiefName, so it must be within that array.
        if (info.uchief == 4 || info.uchief == 0)
        {
            color = _normalColor;
        }
        else
        {
            color = _ColorConfig.GetQuaColorText(5 - info.uchief);  
        }
        _textTilte.text = "<color=" + color + ">" + Constans.ChiefName[info.uchief] + "</color>";
        _textName.text = "<color=" + color + ">" + info.uname + "</color>";
        _textLv.text = "<color=" + color + ">" + info.ulevel + "</color>";
        _textPower.text = "<color=" + color + ">" + info.upower_history + "</color>";
        _textPos.text = "<color=" + color + ">" + Cfg.CastleName.GetAreaName(info.world_pos) + "</color>";
    }

    public void RefreshBlank()
    {
        // Empties every text and clears _info, which also makes clicks on this row do nothing.
        _info = null;
        _textTilte.text = "";
        _textName.text = "";
        _textLv.text = "";
        _textPower.text = "";
        _textPos.text = "";
    }

    Text _textTilte;
    Text _textName;
    Text _textLv;
    Text _textPower;
    Text _textPos;

    Button _btnPlayerInfo;

    public override void OnCreate()
    {
        _textTilte = transform.Find<Text>("TextTitle");
        _textName = transform.Find<Text>("TextName");
        _textLv = transform.Find<Text>("TextLv");
        _textPower = transform.Find<Text>("TextPower");
        _textPos = transform.Find<Text>("TextArea");

        // The click target is a Button on the row itself; a row without one gets no click
        // handling.
        _btnPlayerInfo = transform.GetComponent<Button>();

        if (_btnPlayerInfo != null)
        {
            _btnPlayerInfo.onClick.AddListener(() =>
                                               {
                                                   // Blank rows and the player's own uid are ignored.
                                                   // The dialog receives a P_Chat built from the row's
                                                   // name, uid and level, with ustate taken from the
                                                   // local player's info.
                                                   if (_info == null || _info.uid == User.Uid)
                                                   {
                                                       return;
                                                   }
                                                   int state = Uinfo.Instance.Player.Info.ustate;

                                                   DialogManager.Show<_D_CheckPlayerInfo>().OnShow(new P_Chat()
                                                                                                   {
                                                                                                       uname = _info.uname,
                                                                                                       uid = _info.uid,
                                                                                                       ustate = state,
                                                                                                       ulevel = _info.ulevel
                                                                                                   });
                                               });
        }
    }
}
