/// <summary>
/// Chat message kinds: -1 for ordinary channel chat, 20–23 and 30–32 for system and battle notices,
/// 24–29 for shares and calls, 101–102 for service notices, and 301–305 for preparation and
/// commander notices.
/// </summary>
public enum ChatType
{
    NormalChat = -1, // 世界、国家、全部...

    SystemMsg = 20,
    BattleMsg = 21,
    BattleResult = 22,
    GetDraw = 23,
    GetMaxDraw = 32,
    DiscardStar = 30,
    QuitLord = 31,

    BattleShare = 24,
    ScoutShare = 25,
    ShareShipInfo = 26,
    AssistHelp = 27,
    AssistAttack = 28,
    Call = 29,

    Maintance = 101, // 升级维护, deprecated
    LuckyRoll = 102, // 幸运转盘
    
    SelectPrepare = 301,    // 准备阶段消息
    SelectBegin = 302,      // 开始准备
    SelectEnd = 303,        // 准备阶段结束
    CinCOnline = 304,       // 指挥官上线消息
    VCinCOnline = 305,       // 副指挥官上线消息
}
