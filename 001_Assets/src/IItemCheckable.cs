using System;

/// <summary>
/// Returns false when the item is short and does not call the callback.
/// </summary>
interface IItemCheckable
{
    /// <summary>
    /// 检查道具足够, 如不足, 忽略callback, 返回false, 否则返回true
    /// </summary>
    bool CheckWithFalseHandle(Action callback = null);
}
