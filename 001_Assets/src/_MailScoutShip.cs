/*
 * Shows the ships in a scout report as a list. The panel resizes itself to fit the number of rows.
 * With no ships it shows a note and hides the title and list instead. The _MailShipInfo rows
 * format each ship's name, troop count, power and level, and the shipType passed in selects the
 * name format. OnCreateMono creates the list and must run before RefreshShipList.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 侦察战报——舰队情报或战力副本信息
/// </summary>
public class _MailScoutShip : MonoClass
{
    GameObject _shipTitle;
    RectTransform _content;
    GameObject _shipNote;
    RectTransform _thisRect;


    ListView _listView;
    /// <summary>
    /// Fixed heights above and below the rows, used with a row height of 49 to size the panel.
    /// </summary>
    int _marginTop = 153;
    int _marginBottom = 62;
    public _MailScoutShip(Transform trans) : base(trans)
    {
        _shipTitle = transform.Find<Transform>("Obj_Title").gameObject;
        _content = transform.Find<RectTransform>("Content");
        _shipNote = transform.Find<Transform>("Obj_note").gameObject;
        _thisRect = transform.GetComponent<RectTransform>();

    }
    public override void OnCreateMono()
    {
        _listView = ListView.Create<_MailShipInfo>(null, _content, null);
    }

    public void RefreshShipList(List<P_MailShipInfo> ship, int shipType)//更新列表
    {
        _listView.Clear();
        if (ship.Count == 0)
        {
            _shipNote.SetActive(true);
            _shipTitle.SetActive(false);
            _content.gameObject.SetActive(false);
        }
        else
        {
            _shipNote.SetActive(false);
            _shipTitle.SetActive(true);
            _content.gameObject.SetActive(true);
            for (int i = 0; i < ship.Count; i++)
            {
                _listView.AddItem<_MailShipInfo>().RefreshShipInfo(ship[i], shipType);
            }
        }
        // Height is 153 + 62 + 49 per ship. Four ships give 215 + 196 = 411, and zero ships give
        // 215 to fit the note.
        _thisRect.sizeDelta = new Vector2(_thisRect.sizeDelta.x, _marginTop + _marginBottom + ship.Count * 49);
    }

}
/// <summary>
/// 战舰信息的单个条目
/// </summary>
public class _MailShipInfo : ListItem
{
    Text _textName;
    Text _textbattlePoint;
    Text _textLevel;
    Text _textSoldier;
    public override void OnCreate()
    {
        _textName = transform.Find<Text>("Text_name");
        _textbattlePoint = transform.Find<Text>("Text_power");
        _textLevel = transform.Find<Text>("Text_lv");
        _textSoldier = transform.Find<Text>("Text_soldier");
    }
    public void RefreshShipInfo(P_MailShipInfo shipInfo, int shipType)
    {
        if (shipType == 0)
        {
            // A type 0 ship gets "-D" after its name. Type 1 uses the plain name, and any other
            // type leaves the name text as it was. star_lv indexes ReformNum, so it must be within
            // that array.
            _textName.text = string.Format("{0}-D {1}", Cfg.Ship.GetShipName(shipInfo.ship_id), Constans.ReformNum[shipInfo.star_lv]);
        }
        else if (shipType == 1)
        {
            _textName.text = string.Format("{0} {1}", Cfg.Ship.GetShipName(shipInfo.ship_id), Constans.ReformNum[shipInfo.star_lv]);
        }
        _textSoldier.text = shipInfo.count.ToString();
        // Quality is clamped to 1–6 before the color lookup. A value of 0 uses the color for 1,
        // and 9 uses the color for 6.
        var quaId = Mathf.Clamp(shipInfo.qua, 1, 6);
        _textName.color = _ColorConfig.GetQuaColor(quaId);
        _textbattlePoint.text = shipInfo.fight.ToString();
        _textLevel.text = shipInfo.ship_lv.ToString();
    }
}
