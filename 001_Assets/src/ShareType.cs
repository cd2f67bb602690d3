/// <summary>
/// 可以分享的类型
/// 分享的类型频道字段定义都用ChatType.*表示，与服务器同步
/// </summary>
public enum ShareType
{
    /// <summary>
    /// The channel field uses ChatType values; these are only the kinds of share.
    /// </summary>
    ScoutMail = 1,      // 侦查报告
    BattleMail = 2,     // 战报
    ShipInfo = 3,       // 机体数据
}
