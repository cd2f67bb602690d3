/*
 * Tracks base rebuild data: a reward list and a counter from the server. A push with opcode 2045
 * triggers Refresh; after the reply it broadcasts BaseMoveByAtk and then refreshes or shows the
 * _D_BaseRebuild dialog. Init parses the comma-separated reward string into RewardList. A
 * ConstructingFinish listener raises senior_rebuild_count locally when the building at position 8
 * finishes at level 4 or above. GetAward claims the rewards and adds them to the player's items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BaseRebuildInfo : DataModel
{
    public List<RewardItem> RewardList;

    public P_BaseRebuildItem Info;
    private static System.Action bcs;
    public override void OnCreate()
    {
        Info = new P_BaseRebuildItem();
        RewardList = new List<RewardItem>();

        // Both listeners are added in OnCreate, so they are registered once per instance.
        EventCenter.Instance.Push.AddListener(((System.Action<int, string>)((opcode, jsonString) => {
            if (opcode != 2045)
                return;

            Refresh(() =>
            {
                EventCenter.Instance.BaseMoveByAtk.Broadcast();
                // 弹出窗口
                if (DialogManager.IsDialogShown("_D_BaseRebuild"))
                {
                    DialogManager.GetInstanceOfDialog<_D_BaseRebuild>().RefreshUi();
                }
                else
                {
                    DialogManager.Show<_D_BaseRebuild>().OnShow();
                }

            });
        })));


        EventCenter.Instance.ConstructingFinish.AddListener((info) =>
        {
            if (info.building_pos == 8)
            {
                P_BuildingInfo buildingInfo = Uinfo.Instance.Building.GetBuildingInfo(8);
                // When BuildingTeamInfo.OnRefresh sets the level before broadcasting
                // ConstructingFinish, this reads the new level.
                if (buildingInfo.building_level >= 4)
                {
                    Info.senior_rebuild_count++;
                }

            }
        });
    }

    public void Init(P_BaseRebuildItem data)
    {
        RewardList.Clear();
        // Null data becomes an empty object so Info is never null; RewardList then stays empty.
        Info = data ?? new P_BaseRebuildItem();

        if (data != null && !string.IsNullOrEmpty(data.reward))
        {
            // For example, "a,b" gives two RewardItem entries, each parsed from its own piece.
            string[] strArray = data.reward.Split(',');
            foreach (string msg in strArray)
            {
                RewardItem reward = new RewardItem(msg);
                RewardList.Add(reward);
            }
        }
    }

    public void Refresh(Action callback)
    {
        Rpc.SendWithTouchBlocking<P_BaseRebuildItem>("getBaseBattleRobBackInfo", null, delegate (P_BaseRebuildItem data)
        {
            Init(data);
            if (callback != null) callback();
        });
    }

    public void GetAward(Action callback)
    {
        Rpc.SendWithTouchBlocking<List<P_Item3>>("getBaseBattleRobBackReward", null, delegate (List<P_Item3> data)
        {
            string reward = GlobalUtils.ToItemStr3(data);
            Uinfo.Instance.AddItem(reward, true, false);
            MessageManager.ShowRewards(reward);
            if (callback != null) callback();
        });
    }

  

    public int GetBaseRebuildCount()
    {
        // This equals the number of reward entries parsed by the last Init.
        return RewardList.Count;
    }
}

public class P_BaseRebuildItem
{
    public string reward;
    public int senior_rebuild_count;
    public int type;
}
