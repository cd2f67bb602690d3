/// <summary>
/// Integer mail type codes. 100–160 cover rewards, notices and harvest reports, and 170–174 cover
/// player messages and scout reports. 200–400 cover battle, world war, fly, gather and attack
/// reports, mostly in steps of ten.
/// </summary>
public static class MailType
{
    public const int DailyAward = 100;
    public const int NewAccountAward = 101;
    public const int VersionUpdate = 110;
    public const int VersionUpdateAward = 120;
    public const int BugAward = 130;
    public const int ActivityStart = 140;
    public const int MonthCardAward = 150;
    public const int ResHarvest = 160;      // 采集邮件
    public const int PlayerMessage = 170;   // 玩家留言
    public const int ScoutSuccess = 171;    // 侦察成功
    public const int ScoutFailed = 172;     // 侦察失败
    /// <summary>
    /// The scouted codes 173 and 174 are the target's side of the scout codes 171 and 172.
    /// </summary>
    public const int ScoutedSuccess = 173;    // 被侦察成功
    public const int ScoutedFailed = 174;   // 被侦察失败

    // 在cfg_email.TT里定义
    public const int SingleAttackSuccess = 200;
    public const int SingleAttackFailed = 210;
    public const int SingleDefenseSuccess = 220;
    public const int SingleDefenseFailed = 230;

    public const int TeamAttackSuccess = 240;
    public const int TeamAttackFailed = 250;
    public const int TeamDefenseSuccess = 260;
    public const int TeamDefenseFailed = 270;

    public const int WorldWar = 280;
    public const int Fly = 290;

    public const int Gather = 340;
    public const int AttackMonsterSuccess = 350;
    public const int AttackMonsterFailed = 360;
    public const int AttackResSuccess = 370;
    public const int AttackResFailed = 380;
    /// <summary>
    /// The In_ pair (390, 400) follows the resource attack pair (370, 380) in the same
    /// success-then-failure order.
    /// </summary>
    public const int In_AttackResSuccess = 390;
    public const int In_AttackResFailed = 400;
}
