/*
 * Caches the state ranking from getStateRankInfo: three ranked lists (city battle, state battle,
 * build), the player's own entry in each, the reward configuration and the rewards already
 * claimed. GetRankCountReward claims a reward and records it in GotRewards locally. The other
 * query members read fields that only GetStateRank fills, so its reply must have arrived first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class CountryRankInfo : DataModel
{
    public P_RankList RankData
    {
        get;
        private set;
    }

    public List<P_RankItem> AttackRank
    {
        get;
        private set;
    }

    public List<P_RankItem> BattleRank
    {
        get;
        private set;
    }

    public List<P_RankItem> BuildRank
    {
        get;
        private set;
    }

    public P_RankItemMe BuildRankMe
    {
        get;
        private set;
    }

    public P_RankItemMe AttackRankMe
    {
        get;
        private set;
    }

    public P_RankItemMe BattleRankMe
    {
        get;
        private set;
    }

    public List<P_StateRankReward> StateRankRewards
    {
        get;
        private set;
    }

    public List<P_GotReward> GotRewards;

    public void GetStateRank(Action<P_RankList> callback)
    {
        Rpc.SendWithTouchBlocking<P_RankList>("getStateRankInfo", null, delegate (P_RankList data)
        {
            RankData = data;
            AttackRank = data.city_battle;
            BattleRank = data.state_battle;
            BuildRank = data.build;
            AttackRankMe = data.me_city_battle_rank;
            BattleRankMe = data.me_state_battle_rank;
            BuildRankMe = data.me_build_rank;
            // ParseReward runs before got_reward and cfg_state_rank_reward are read.
            data.ParseReward();
            GotRewards = data.got_reward;
            StateRankRewards = data.cfg_state_rank_reward;
            if (callback != null)
            {
                callback(RankData);
            }
        });
    }

    public void GetRankCountReward(int type, int id, Action<P_Item> callback)
    {
        Rpc.SendWithTouchBlocking<string>("getStateRankReward", Json.ToJsonString(type, id), delegate (string data)
        {
            // Only the first parsed item is added to the bag and passed to the callback, while
            // ShowRewards receives the whole string.
            P_Item p_Item = GlobalUtils.ParseItem(data)[0];
            GotRewards.Add(new P_GotReward
            {
                id = id,
                type = type
            });
            Uinfo.Instance.AddItem(p_Item.id, p_Item.count, false);
            MessageManager.ShowRewards(data);
            if (callback != null)
            {
                callback(p_Item);
            }
        });
    }

    public bool IsGotReward(int id)
    {
        // Matches on id alone; the reward type is not checked.
        return GotRewards.Any((P_GotReward t) => t.id == id);
    }

    public P_Item GetRankReward(int rank)
    {
        for (int i = 0; i < StateRankRewards.Count; i++)
        {
            P_StateRankReward p_StateRankReward = StateRankRewards[i];
            // The first configured range that contains the rank wins; ArgumentException is thrown
            // when none matches.
            if (p_StateRankReward.InThisRank(rank))
            {
                return p_StateRankReward.GetReward();
            }
        }
        throw new ArgumentException("can't find reward of rank " + rank);
    }
}
