/*
 * Caches the latest election state from the server and tells listeners when its step changes.
 * Refresh stores the reply and remembers its step. It broadcasts ElectionUpdate only on a change,
 * also clearing DialogHasOpend so the election dialog can appear again.
 */
using System;

// 选举数据类
public class ElectionInfo : DataModel
{
	public bool DialogHasOpend; // 选举弹窗是否已经弹出
	/// <summary>
	/// Last step seen; it starts at 0, so a first reply with step 0 causes no broadcast.
	/// </summary>
	private int ElectionStep;
	public P_Election Election { get; private set; }

	public void Refresh(Action<P_Election> callback = null)
    {
        Rpc.SendWithTouchBlocking<P_Election>("getElectionInfo", null, delegate (P_Election data)
        {
            Election = data;
            // An empty list replaces a missing one so readers can iterate without a null check.
            if (Election.elec_list == null)
            {
                Election.elec_list = new System.Collections.Generic.List<P_ElectionRank>();
            }
            if (ElectionStep != Election.step)
            {
                // For step 2 the reset and broadcast wait until the player data refresh completes.
                if (Election.step == 2) // 有功绩奖励
                {
                    // 带回调，这样刷新玩家数据，可以避免漏竞选记录
                    PlayerInfo player = Uinfo.Instance.Player;
                    player.Refresh(() =>
                    {
                        DialogHasOpend = false;
                        EventCenter.Instance.ElectionUpdate.Broadcast();
                    });
                }
                else
                {
                    DialogHasOpend = false;
                    EventCenter.Instance.ElectionUpdate.Broadcast();
                }
            }
            // Recorded right away, before the player refresh finishes, so a second Refresh in the
            // meantime sees no change.
            ElectionStep = Election.step;
            if (callback != null)
            {
                callback(Election);
            }
        });
    }
}
