/*
 * Holds the player's state info and applies a state-build action. Refresh must set Info before
 * Build runs, because Build computes the gained experience from Info and patches it with the
 * server's level and exp. Build then updates the daily count, honor and resources and broadcasts.
 */
using System;
using UnityEngine;

public class StateInfo : DataModel
{
    public P_State Info { get; private set; }
    public void Refresh(Action callback)
    {
        Rpc.SendWithTouchBlocking<P_State>("getStateInfo", null, (data) =>
        {
            Info = data;
            if (callback != null)
                callback();
        });
    }

    public void Build(Action<int, int> callback)
    {
        Rpc.SendWithTouchBlocking<P_StateBuild>("doStateBuild", null, (data) =>
        {
            Uinfo.Instance.DailyAction.Info.state_build++;
            // The gain is new exp minus cached exp; for example 120 − 100 = 20.
            int addState = data.state_exp - Info.state_exp;
            Info.state_exp = data.state_exp;
            Info.state_lv = data.state_lv;
            Uinfo.Instance.Player.AddHonor(data.face);
            var needItems = GlobalUtils.ParseItem(data.need_items);
            foreach (var item in needItems)
            {
                // Required items are subtracted as negative amounts, with each item id cast to a
                // resource type.
                Uinfo.Instance.Res.AddRes((ResType)item.id,-item.count);
            }
            EventCenter.Instance.UpdateStateBuild.Broadcast();
            if (callback != null)
            {
                callback(addState, data.face);
            }
        });
    }

    public Sprite GetStateMiniIcon(int state = 0)
    {
        // A state of 0 means the player's current state is used.
        if(state == 0)
            return JDResources.Load<Sprite>(WorldUtils._StateMiniButtonPath[Info.state]);
        else
            return JDResources.Load<Sprite>(WorldUtils._StateMiniButtonPath[state]);
    }


}
