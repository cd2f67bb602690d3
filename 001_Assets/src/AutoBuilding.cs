/*
 * Keeps the client's copy of the auto-build state: how many uses are left, the maximum, and
 * whether it is on. It changes only through server replies. Refresh fetches the state, the enable
 * and disable requests return it together with the building team list, and buying adds uses and
 * then enables the feature. Each change broadcasts UpdateAutoBuilding so listeners can re-read the
 * getters.
 */
using System;
using System.Collections.Generic;

public class P_AutoBuildingInfo {
    public int max_count;
    public int left_count;
    public bool status;
}

public class P_AutoBuildingOperate {
    public List<P_BuildingTeamInfo> building_team;
    public P_AutoBuildingInfo auto_building;
}

public class BuyAutoBuilding {
    public int auto_num;//购买自动建造次数
    public int cost_gold;//花费的氪晶
}

public class AutoBuilding : DataModel {
    /// <summary>
    /// Replaced as a whole by OnRefresh with each server reply, so the getters return whatever the
    /// last reply held.
    /// </summary>
    private P_AutoBuildingInfo autoBuilding = new P_AutoBuildingInfo();
    /// <summary>
    /// Used only for the local gold check before buying; the gold actually deducted is the server's
    /// cost_gold.
    /// </summary>
    public const int price = 100;

    public void Refresh() {
        Rpc.SendWithTouchBlocking<P_AutoBuildingInfo>("getAutoBuildingLvUpInfo", null, (data) => {
            JDDebug.Dump(data, "getAutoBuildingLvUpInfo");
            // Stays -1 unless the previous count was positive, so the closed message below shows
            // only when the count drops from positive to zero or less, e.g. 3 before and 0 after;
            // 0 before and 0 after stays silent.
            int oldLeftCount = -1;
            if (autoBuilding != null && autoBuilding.left_count > 0) {
                oldLeftCount = autoBuilding.left_count;
            }
            OnRefresh(data);
            EventCenter.Instance.UpdateAutoBuilding.Broadcast();
            if (autoBuilding.left_count <= 0 && oldLeftCount > 0) {
                MessageManager.Show(Lang.Get("自动建造现已关闭"));
            }
        });
    }

    public void RequestStartAutoBuilding() {
        Rpc.SendWithTouchBlocking<P_AutoBuildingOperate>("enableAutoBuildingLvUp", null, (data) => {
            Uinfo.Instance.BuildingTeam.build_team_ts = Uinfo.Instance.BuildingTeam.GetBuildingEndTime();
            OnRefresh(data.auto_building);
            EventCenter.Instance.UpdateAutoBuilding.Broadcast();
            Uinfo.Instance.BuildingTeam.OnRefresh(data.building_team);
            MessageManager.Show(Lang.Get("自动建造已经开启"));
        });
    }

    public void RequestBuyAutoBuilding(Action callback = null) {
        if (Uinfo.Instance.Player.Info.ugold >= price) {
            Rpc.Send<BuyAutoBuilding>("buyAutoBuildingNum", null, (data) => {
                // Adds the purchased uses locally right away; RequestStartAutoBuilding then
                // replaces the whole record with the server's copy.
                autoBuilding.left_count = autoBuilding.left_count + data.auto_num;
                Uinfo.Instance.AddItem(ItemId.Gold, -data.cost_gold);
                EventCenter.Instance.UpdateAutoBuilding.Broadcast();
                RequestStartAutoBuilding();
                // Runs once the purchase reply is handled, without waiting for the start request
                // sent just above to return.
                if (callback != null) {
                    callback();
                }
            });
        } else {
            Alert.Ok(Lang.Get("您的氪晶不足{0}!"), price);
        }
    }

    public void RequestCloseAutoBuilding() {
        Rpc.SendWithTouchBlocking<P_AutoBuildingOperate>("disableAutoBuildingLvUp", null, (data) => {
            Uinfo.Instance.BuildingTeam.build_team_ts = Uinfo.Instance.BuildingTeam.GetBuildingEndTime();
            OnRefresh(data.auto_building);
            EventCenter.Instance.UpdateAutoBuilding.Broadcast();
            Uinfo.Instance.BuildingTeam.OnRefresh(data.building_team);
            MessageManager.Show(Lang.Get("自动建造现已关闭"));
        });
    }

    private void OnRefresh(P_AutoBuildingInfo data) {
        autoBuilding = data;
    }

    public int GetMaxCount() {
        return autoBuilding.max_count;
    }

    public int GetLeftCount() {
        return autoBuilding.left_count;
    }

    public bool IsOpen() {
        return autoBuilding.status;
    }
}
