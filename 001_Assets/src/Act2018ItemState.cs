/// <summary>
/// 2018活动的状态
/// </summary>
public enum Act2018ItemState
{
    /// <summary>
    /// The numeric values are meaningful, so keep them as they are when reordering.
    /// </summary>
    Lock = 0,       //未领取
    Unlock = 1,     //可领取
    Got = 2,        //已领取
}
