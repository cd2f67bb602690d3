/*
 * Sends world-map and fleet-healing requests to the server. Every map query overload funnels into
 * std_getLocalMapByPos as a comma-separated id string; the response is filtered, each entry's
 * positions and names are prepared and its protection time is set before the caller's callback
 * receives the list. Fleet healing runs through HealFleet, which sends the request only while
 * soldiers are available; the one-by-one variant chains teams through success callbacks, then
 * refreshes soldier and shipyard data before the final callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// 用于和服务器通信
/// </summary>
public class WorldNetwork{
    private static WorldNetwork _inst;
    public static WorldNetwork Inst {
        get {
            if (_inst == null) {
                _inst = new WorldNetwork();
                _inst.Init();
            }
            return _inst;
        }
    }

    private void Init() {
    }


    /// <summary>
    /// Shorthand that supplies an empty finishing action.
    /// </summary>
    public void getLocalMapByPos(int planetId, bool changeMapView, Action <List<P_WorldUnitInfo>,Action> callback) {
        getLocalMapByPos(planetId, changeMapView, callback, () => {});
    }
    public void getLocalMapByPos(int planetId, bool changeMapView,
                                 Action<List<P_WorldUnitInfo>, Action> callback,
                                 Action f_callback) {

        // The single id becomes a one-element position string, e.g. 1234 becomes "1234".
        std_getLocalMapByPos(planetId.ToString(), changeMapView, callback);
    }

    //批量获取世界图坐标
    public void getLocalMapByPos(int[] planetIds, bool changeMapView, Action<List<P_WorldUnitInfo>, Action> callback) {
        getLocalMapByPos(planetIds, changeMapView, callback, () => { });
    }
    /// <summary>
    /// Ids are joined with commas, so {12, 34} becomes "12,34"; an empty array yields ""
    /// and returns an empty list through the callback.
    /// </summary>
    public void getLocalMapByPos(int[] planetIds, bool changeMapView,
                                 Action<List<P_WorldUnitInfo>, Action> callback,
                                 Action f_callback) {
        string pos_str = "";
        for (int i = 0; i < planetIds.Length; i++) {
            if (i > 0)
                pos_str += "," + planetIds[i].ToString();
            else
                pos_str = planetIds[i].ToString();
        }


        std_getLocalMapByPos(pos_str, changeMapView, callback);
    }

    public void std_getLocalMapByPos(string posList, bool changeMapView, Action<List<P_WorldUnitInfo>, Action> callback) {
        std_getLocalMapByPos(posList, changeMapView, callback, () => { });
    }
    public void std_getLocalMapByPos(string posList, bool changeMapView, Action<List<P_WorldUnitInfo>, Action> callback, Action f_callback) {


        // The server receives the view-change flag as 1 or 0.
        int view_param = 0;
        if (changeMapView) {
            view_param = 1;
        }

        // An empty position string skips the request and hands back an empty list straight away.
        if (string.IsNullOrEmpty(posList)) {
            callback(new List<P_WorldUnitInfo>(), f_callback);
            return;
        }

        // While the current position is in the center area and the view is changing, the
        // center-area grids are refreshed before the request goes out.
        if (WorldPosition.Inst.GetNowAreaIndex() == WorldConfig.CENTER_AREA_INDEX)
            if (changeMapView) {
                _World_CenterAreaGridsController.Inst.RefreshGrid(posList, null);
            }
        // Sends the position list, the view flag and the current position as "x,y", with the reply
        // handled in the lambda.
        Rpc.Send<List<P_WorldUnitInfo>>("getLocalMapByPos", Json.ToJsonString(new object[] { posList, view_param, WorldPosition.Inst.Position_string() }), (List<P_WorldUnitInfo> data) => {
            long nowTime = TimeManager.ServerTimestamp;
            // Walks backwards so that RemoveAt does not shift entries that are still to be
            // visited.
            for (int i = data.Count - 1; i >= 0; i--) {
                P_WorldUnitInfo info = data[i];

                // Drops entries whose land type is 1000, 1100, 1200 or 1300, the round hundreds in
                // that range; 1101 is kept.
                if (info.land_type % 100 == 0 && info.land_type >= 1000 && info.land_type <= 1300) {
                    data.RemoveAt(i);
                } else {
                    info.InitPositions();
                    formatWorldUnitInfo(info);
                    
                    // Stores the received protect_ts offset by the server timestamp taken when the
                    // reply arrived.
                    info.longProtectTime = info.protect_ts + nowTime;
                }


            }

            
            callback(data, f_callback);
        }, true);
    }
    /// <summary>
    /// Null names from the server raise an alert and become empty strings, so later string use does
    /// not fail. The display name then depends on land type: pirates get a fixed name for both, NPC
    /// types above 1000 and below 10000 take the castle name for the planet id, resource types
    /// 301–399 take the resource name, players copy planet_name, and other types keep the server's
    /// second name.
    /// </summary>
    private void formatWorldUnitInfo(P_WorldUnitInfo info) {
        if (info.planet_name == null) {
            Alert.Ok(Lang.Get("坐标{0}信息异常：planet name == null"), WorldPositionCul.PlanetId_to_WorldPos_String(info.planet_id));
            info.planet_name = "";          //处理服务器返回数据为null的情况，导致客户端崩溃
        }
        if (info.planet_name2 == null) {
            Alert.Ok(Lang.Get("坐标{0}信息异常：planet name == null"), WorldPositionCul.PlanetId_to_WorldPos_String(info.planet_id));
            info.planet_name2 = "";          //处理服务器返回数据为null的情况，导致客户端崩溃
        }
        if (info.land_type == 201) {    //海盗
            info.planet_name = Lang.Get("海盗");
            info.planet_name2 = Lang.Get("海盗");
        } else if (info.land_type > 1000 && info.land_type < 10000) {    //NPC
            info.planet_name2 = Cfg.CastleName.GetPlanetName(info.planet_id);
        } else if (info.land_type > 300 && info.land_type < 400) {     //资源地
            info.planet_name2 = WorldUtils.Inst.GetResPlanetName(info.land_type);
        } else if (info.land_type == 10001) {  //玩家
            info.planet_name2 = info.planet_name;
        }
    }

    public void GetUserBuff(Action<List<P_BuffInfo>> callback) {
        Rpc.Send<List<P_BuffInfo>>("getUserBuffList", null, (List<P_BuffInfo> buffList) => {
            if (callback != null) callback(buffList);
        }, true);
    }
    /// <summary>
    /// Starts the chain at index 0.
    /// </summary>
    public void HealFleetOneByOne(List<int> teamIds, Action callback, Action callback_false = null) {
        int count = 0;
        CallHealFleetOneByOne(teamIds, count, callback, callback_false);
    }
    /// <summary>
    /// Each success heals the next team, and only after the last one are soldier and then shipyard
    /// data refreshed before the caller's callback. callback_false is passed to every step, so if
    /// soldiers run out partway, the chain ends there through callback_false.
    /// </summary>
    private void CallHealFleetOneByOne(List<int> teamIds, int count, Action callback, Action callback_false) {
        HealFleet(teamIds[count], () => {
            Action refreshCallback = null;
            count++;
            if (count < teamIds.Count) {
                CallHealFleetOneByOne(teamIds, count, callback, callback_false);
            } else {
                var soldierInfo = Uinfo.Instance.Soldier;
                if (refreshCallback == null) {
                    refreshCallback = () => {
                        Uinfo.Instance.ShipYard.Refresh(() =>callback());
                    };
                }
                soldierInfo.Refresh(refreshCallback);
            }
        }, callback_false);
    }
    public void HealOneFleet(int teamId, Action callback, Action callback_false = null) {
        HealFleet(teamId, () => {
            Uinfo.Instance.Soldier.Refresh(() => {
                Uinfo.Instance.ShipYard.Refresh(() => callback());
            });
        }, callback_false);
    }
    /// <summary>
    /// With soldiers available, the request is sent with touch input blocked and callback runs on
    /// reply, ignoring the returned data. With none, data is refreshed before callback_false runs,
    /// or a jump dialog for soldiers opens when no callback_false is given.
    /// </summary>
    private void HealFleet(int teamId, Action callback, Action callback_false = null) {
        if (Uinfo.Instance.Soldier.GetAllSoldierNum() > 0) {
            Rpc.SendWithTouchBlocking<List<P_AutoShipHeal>>("autoGiveSoldierForTeam", Json.ToJsonString(new object[] {
                teamId 
            }), (List<P_AutoShipHeal> data) => {
                callback();
            });
        } else {
            if (callback_false != null) {
                Uinfo.Instance.Soldier.Refresh(() => {
                    Uinfo.Instance.ShipYard.Refresh(() => callback_false());
                });
            } else {
                var dlg = DialogManager.Show<_D_JumpConfirm>();
                dlg.OnShow(JumpType.Soldier, () => {

                });
            }
        }
    }
}

/// <summary>
/// Fields of one entry in the autoGiveSoldierForTeam reply.
/// </summary>
public class P_AutoShipHeal {
    public int in_attack;
    public int soldier;
    public int ship_id;
    public int status;
}
