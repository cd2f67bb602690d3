/*
 * Shows one row of a battle report, with an attacker slot and a defender slot. Each slot holds the
 * player state and name, the ship name, the kill amount and the merit gained. Every per-side
 * widget lives in a two-element array, where index 0 is the attacker (Atk child) and index 1 the
 * defender (Def child), all filled by OnCreate. The three-argument Refresh hides a side whose ship
 * is null. Otherwise it looks up the player name in the mail's related-user map and fills that
 * slot through the four-argument overload.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ListFightInfo : ListItem {

    private Text[] _textState;
    private Text[] _textName;
    private Text[] _textKill;
    private Text[] _textScore;
    private GameObject[] _selfShip;
    private GameObject[] _otherShip;
    private Transform[] _atkDef;
    //定义一个阵型条目名称格式,用于格式化
    private string shipNameFormat = "<Color={0}>Lv.{1} {2} {3}</Color>";
    public override void OnCreate(){
        _atkDef = new Transform[2];
        _textState = new Text[2];
        _textName = new Text[2];
        _textKill = new Text[2];
        _textScore = new Text[2];
        _selfShip = new GameObject[2];
        _otherShip = new GameObject[2];
        _atkDef[0] = transform.Find<Transform>("Atk");
        _atkDef[1] = transform.Find<Transform>("Def");
        _textState[0] = transform.Find<Text>("Atk/Text_state");
        _textState[1] = transform.Find<Text>("Def/Text_state");
        _textName[0] = transform.Find<Text>("Atk/Text_name");
        _textName[1] = transform.Find<Text>("Def/Text_name");
        _textKill[0] = transform.Find<Text>("Atk/Text_kill");
        _textKill[1] = transform.Find<Text>("Def/Text_kill");
        _textScore[0] = transform.Find<Text>("Atk/Text_score");
        _textScore[1] = transform.Find<Text>("Def/Text_score");
        _selfShip[0] = transform.Find<Transform>("Atk/Img_my").gameObject;
        _selfShip[1] = transform.Find<Transform>("Def/Img_my").gameObject;
        _otherShip[0] = transform.Find<Transform>("Atk/Img_other").gameObject;
        _otherShip[1] = transform.Find<Transform>("Def/Img_other").gameObject;
    }


    Dictionary<string, P_RelateUinfo> _relateUinfos;
    /// <summary>
    /// The attacker gets data.atk_state and the defender gets data.def_state, each paired with its
    /// own ship's uid.
    /// </summary>
    public void Refresh(P_ShipFightingInfo atkShip , P_ShipFightingInfo defShip , P_MailDetail data) {
        if (atkShip != null){
            _atkDef[0].gameObject.SetActive(true);
            Refresh(atkShip ,data.atk_state, GetUnameByUid(atkShip.uid,data),0);
        } else { 
            _atkDef[0].gameObject.SetActive(false);
        }
        if (defShip != null) {
            _atkDef[1].gameObject.SetActive(true);
            Refresh(defShip,data.def_state, GetUnameByUid(defShip.uid,data), 1);
        } else { 
            _atkDef[1].gameObject.SetActive(false);
        }
    }

    //index 0进攻,1防守
    public void Refresh(P_ShipFightingInfo ship , int state,string uname, int index) {
        // The no-enemy march state is mapped to -1 before the abbreviation lookup.
        if (state == (int)WorldMarch.MarchState.NO_ENEMY) {
            state = -1;
        }
        // AD battle ships get " -D" after the reform numeral. Both branches index ReformNum by
        // star_lv.
        if (ship.ship_battle_type == (int)Constans.SHIP_BATTLE_TYPE.AD) {
            _textName[index].text = string.Format(shipNameFormat, _ColorConfig.GetQuaColorText(ship.qua), ship.ship_lv, Cfg.Ship.GetShipName(ship.ship_id), Constans.ReformNum[ship.star_lv] + " -D");
        } else {
            _textName[index].text = string.Format(shipNameFormat, _ColorConfig.GetQuaColorText(ship.qua), ship.ship_lv, Cfg.Ship.GetShipName(ship.ship_id), Constans.ReformNum[ship.star_lv]);
        }
        _textState[index].text = string.Format("[{0}] {1}", GameText.GetStateNameAbbr(state), uname);
        // Exactly one marker is active, depending on whether the ship belongs to the current user.
        _selfShip[index].SetActive(ship.uid == User.Uid);
        _otherShip[index].SetActive(ship.uid != User.Uid);
        _textKill[index].text = string.Format( Lang.Get("杀 {0}") , GLobal.NumFormat( ship.kill_hp ) );
        _textScore[index].text = string.Format(Lang.Get("功勋+{0}"),GLobal.NumFormat( ship.battle_add_face ));
    }
    /// <summary>
    /// If the mail has no related-user map, this returns the uid as text. If the map lacks the uid,
    /// it returns an empty string. Otherwise it returns the stored name.
    /// </summary>
    public string GetUnameByUid(int uid, P_MailDetail data) {
        _relateUinfos = data.relate_uinfo;
        string key = uid.ToString();
        if (_relateUinfos == null) {
            return key;
        }
        if (!_relateUinfos.ContainsKey(key)) {
            return "";
        }
        return _relateUinfos[key].uname;
    }
}
