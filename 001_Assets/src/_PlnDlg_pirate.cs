/*
 * Defines data shapes for NPC planet parameters and election entries, plus the star-dialog page
 * for a pirate target. SetFunction clears the drop list, exposes the attack button and asks the
 * server for the pirate's drops. On success the drops are shown; on failure it broadcasts the
 * failure, offers a chase alert that searches for the next pirate, and closes the page. The attack
 * click checks the level limit and the daily limit, then runs the fleet check before opening the
 * fleet dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class P_NpcPlanetParams
{

    public string PlanetName2;
    public string planet_name;
    public int land_type;
    public int land_lv;
    public long ready_ts;
    public int start_ts;
    public int term_ts;
    public int svc_ts;
    public string drop;
    public int planet_id;
    public int cqr_ts;
    public int in_elec;
    public int can_elec;
    public ElecPlayer[] elec_list;
    public int is_me_elec;
    public string need_item;
    public long need_time;
    public string rebuildItem;
    public string repairItem;
    public int rebuild;
    public int goldbuild;
    public int allleft;
    public int nowleft;
    public int ustate;
    public int cqr_uid;
    public string uname;
    public int isAtker;

}

/// <summary>
/// One entry of P_NpcPlanetParams.elec_list.
/// </summary>
[System.Serializable]
public class ElecPlayer
{
    public string uname;
    public int uoffice_lv;
}


public class _PlnDlg_pirate : _PlanetPage
{
    UnityEngine.UI.Button _btnAtk;
    _PlnItemMod _itemMod;


    public override void Init(GameObject obj, _D_Top_Star a)
    {
        base.Init(obj, a);
        _btnAtk = UI.Get<Button>("_btnAtk");
        _itemMod = UI.GetGO("_itemMod").AddBehaviour<_PlnItemMod>();
        // Each drop row holds 5 items.
        _itemMod.Init(5);
    }
    public override void SetFunction()
    {
        // An empty string clears every row while the request is pending.
        _itemMod.ShowProduction("");
        ExposedUI.Expose(new S_WorldAtkBtn(_btnAtk, GetPlanetInfo().land_type, GetPlanetInfo().land_lv));

        Rpc.Send("getWildDropInfo", Json.ToJsonString(GetPlanetInfo().planet_id), delegate (JsonData data)
        {
            if ((int)data[0] == 1)
            {
                _itemMod.ShowProduction(((JsonData)data[1]).ToString());
                ShowDetail();
            }
            else
            {
                EventCenter.Instance.GetWildDropInfoFailire.Broadcast(GetPlanetInfo().planet_id);
                Alert.Ok(Lang.Get("报告指挥官,狡猾的海盗刚刚逃离,请立即追击")).SetButtonText(Lang.Get("追击海盗")).SetCallback(delegate
                {
                    Uinfo.Instance.MapSearch.GetNextPiratePos(pdata =>
                    {
                        // With no result, the message names the searched pirate level when it is
                        // above zero, or says none are nearby. A result whose planet_id is 0 does
                        // nothing.
                        if (pdata == null)
                        {
                            int level = Uinfo.Instance.MapSearch.TargetPariteLevel;
                            if (level > 0)
                                Alert.Ok(Lang.Get("当前区域没有{0}级海盗"), level);
                            else
                                Alert.Ok(Lang.Get("附近没有海盗"));
                        }
                        else if (pdata.planet_id != 0)
                        {
                            WorldTrigger.Inst.SetNextTargetPos(pdata.planet_id);
                        }
                    }, false);
                });
                // The page closes right after the alert is shown, without waiting for the chase
                // button.
                Close();
            }
        }, true);
        // The attack sprite shows as available only when a fleet is free and the long protection
        // time has passed.
        WorldUtils.SetAtkButtonSprite(_btnAtk, WorldFleetInfo.Inst.CheckFleetFree() && GetPlanetInfo().longProtectTime <= TimeManager.ServerTimestamp);
    }
    public override void SetButtonClick()
    {
        base.SetButtonClick();
        _btnAtk.onClick.AddListener(delegate
        {
            // Checks run in order: level limit first, then the daily limit, then the fleet check.
            // The first one that fails stops the click.
            if (GetPlanetInfo().land_lv > WorldUtils.Inst.GetEnableAttackPritateLv())
            {
                Alert.Ok(Lang.Get("不可冒进,先击败{0}级海盗吧。"), WorldUtils.Inst.GetEnableAttackPritateLv());
                return;
            }
            if (Uinfo.Instance.Player.Info.daily_priates_limited == 1)
            {
                Alert.Ok(Lang.Get("今日击杀海盗数量已到上限"));
                return;
            }
            WorldFleetInfo.Inst.CheckFleet_Alert(GetPlanetInfo(), delegate
            {
                DialogManager.Show<_D_FleetAction_base>().OnShow(GetPlanetInfo());
                Close();
            }, null, true, true);

        });
    }
}
