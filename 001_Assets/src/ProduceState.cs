public enum ProduceState
{
    /// <summary>
    /// Values run from 0 to 5.
    /// </summary>
    Free = 0,     // 队列空闲
    Busy = 1,     // 队列忙碌
    Wait = 2,     // 队列等待
    Finish = 3,   // 制造完成
    Extend = 4,   // 试用状态
    Use = 5,      // 正常状态
}
