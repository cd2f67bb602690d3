/*
 * Info panels for different kinds of world unit, each built on _PlanetInfoMod_base. Each InitUI
 * calls the base first and then looks up its own Text children by name through UI. Each
 * RefreshInfoUI calls the base and then fills those texts from P_WorldUnitInfo. The grid variant
 * adds nothing beyond the base. The npc, pirate, player and res variants add names, a state line,
 * level text, or colours that depend on how the pirate's level compares with the attackable limit.
 */
using UnityEngine;
using UnityEngine.UI;


public class _PlanetInfoMod_Grid:_PlanetInfoMod_base
{
    public override void RefreshInfoUI(P_WorldUnitInfo _planetInfo)
    {
        base.RefreshInfoUI(_planetInfo);

    }
}

public class _PlanetInfoMod_npc : _PlanetInfoMod_base
{


    [SerializeField]
    Text _textNpcName;
    [SerializeField]
    Text _txtState;

    public override void InitUI(ObjectGroup ui)
    {
        base.InitUI(ui);
        _textNpcName = UI.Get<Text>("_textNpcName");
        _txtState = UI.Get<Text>("_txtState");
    }
    public override void RefreshInfoUI(P_WorldUnitInfo _planetInfo)
    {

        base.RefreshInfoUI(_planetInfo);

        string state = "";
        // When cqr_uid is above 10, the state line shows planet_name. Otherwise it looks up
        // STATE_NAME by the planet's state index; for example, cqr_uid 0 with state 2 reads
        // STATE_NAME[2].
        if (_planetInfo.cqr_uid > 10)
        {
            state = _planetInfo.planet_name;
        }
        else
        {
            state = WorldUtils.STATE_NAME[_planetInfo.state];
        }

        _textNpcName.text = _planetInfo.planet_name2;
        if (_txtState != null)
        {
            _txtState.text = state;
        }

    }



}

public class _PlanetInfoMod_pirate : _PlanetInfoMod_base
{


    [SerializeField]
    Text _txt_Name;
    [SerializeField]
    Text _txt_Lv;
    [SerializeField]
    Text _txt_Statu;
    /// <summary>
    /// Entry 0 colours the name and level when the pirate can be attacked. Entry 1 colours the
    /// status line when it cannot. Because the field is serialized, the Inspector can replace these
    /// defaults.
    /// </summary>
    [SerializeField]
    Color[] _colors = new Color[]{new Color(1,0.8f,0),new Color(1,0.58431375f,0.30980393f)};

    public override void InitUI(ObjectGroup ui)
    {
        base.InitUI(ui);
        _txt_Name = UI.Get<Text>("_txt_Name");
        _txt_Lv = UI.Get<Text>("_textLv");
        _txt_Statu = UI.Get<Text>("_txt_Statu");
    }
    public override void RefreshInfoUI(P_WorldUnitInfo _planetInfo)
    {
        base.RefreshInfoUI(_planetInfo);
        // A pirate above the attackable level gets a red name and level plus a notice to defeat
        // lower pirates first. At or below that level it gets the normal colours and text.
        if (_planetInfo.land_lv > WorldUtils.Inst.GetEnableAttackPritateLv())
        {
            _txt_Name.color = Color.red;
            _txt_Lv.color = Color.red;
            _txt_Statu.color = _colors[1];
            _txt_Statu.text = Lang.Get("请先击败低等级海盗");
        }
        else
        {
            _txt_Name.color = _colors[0];
            _txt_Lv.color = _colors[0];
            _txt_Statu.color = Color.white;
            _txt_Statu.text = Lang.Get("正常");
        }
    }



}


public class _PlanetInfoMod_player : _PlanetInfoMod_base
{


    [SerializeField]
    Text _textPlayerName;

    public override void InitUI(ObjectGroup ui)
    {
        base.InitUI(ui);
        _textPlayerName = UI.Get<Text>("_textPlayerName");
    }
    public override void RefreshInfoUI(P_WorldUnitInfo _planetInfo)
    {
        base.RefreshInfoUI(_planetInfo);
        _textPlayerName.text = _planetInfo.planet_name;

    }



}


public class _PlanetInfoMod_res : _PlanetInfoMod_base
{
    [SerializeField]
    Text _txt_res_name;
    [SerializeField]
    Text _txt_ResLv;

    public override void InitUI(ObjectGroup ui)
    {
        base.InitUI(ui);
        // Uses the same child names as the npc and pirate panels, "_textNpcName" and "_textLv".
        _txt_res_name = UI.Get<Text>("_textNpcName");
        _txt_ResLv = UI.Get<Text>("_textLv");
    }
    public override void RefreshInfoUI(P_WorldUnitInfo _planetInfo)
    {
        base.RefreshInfoUI(_planetInfo);
        _txt_res_name.text = _planetInfo.planet_name2;
        // For example, land_lv 7 shows "Lv.7".
        _txt_ResLv.text = "Lv." + _planetInfo.land_lv;
    }



}
