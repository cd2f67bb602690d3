/*
 * Holds the daily counters fetched by getDayCount. A push with opcode 2041 and message "0" resets
 * them locally to a fresh P_DailyAction and clears the player's u_tili_buy_count and
 * u_tili_buy_need_gold.
 */
using System;

public class DailyActionInfo : DataModel
{
    private const int MaxDailyGainBook = 1;

    public const int MaxDailyStateBuildCount = 11;

    public const int MaxShareBattleLogCount = 3;

    public const int MaxShareScoutCount = 3;

    public const int MaxShareShipInfoCount = 3;

    public int MaxTiliBuyCount
    {
        get
        {
            // The limit comes from the role configuration for the player's current level.
            return Cfg.Role.GetData(Uinfo.Instance.Player.Info.ulevel).tili_buy;
        }
    }

    public P_DailyAction Info
    {
        get;
        private set;
    }

    public override void OnCreate()
    {
        Init();
    }

    /// <summary>
    /// Each call adds another listener; OnCreate calls it once.
    /// </summary>
    public void Init()
    {
        EventCenter.Instance.Push.AddListener(delegate (int opcode, string msg)
        {
            if (opcode != 2041)
            {
                return;
            }
            // Convert.ToInt32 throws a FormatException on a non-numeric message.
            if (Convert.ToInt32(msg) != 0)
            {
                return;
            }
            Info = new P_DailyAction();
            P_PlayerInfo info = Uinfo.Instance.Player.Info;
            info.u_tili_buy_count = 0;
            info.u_tili_buy_need_gold = 0;
        });
    }

    public void Refresh(Action callback)
    {
        Rpc.Send<P_DailyAction>("getDayCount", null, delegate (P_DailyAction data)
        {
            Info = data;
            if (callback != null)
            {
                callback();
            }
        });
    }

    public bool CanStateBuild()
    {
        return Info.state_build < MaxDailyStateBuildCount;
    }

    public int GetLeftStateBuildCount()
    {
        // For example, state_build 4 leaves 7; the result goes negative if the count exceeds 11.
        return MaxDailyStateBuildCount - Info.state_build;
    }
}
