/// <summary>
/// 实现侦察效果
/// </summary>
public interface IExposedObj
{
    /// <summary>
    /// Check decides whether the scout effect applies.
    /// </summary>
    bool Check();
    void AddEffect();
    void RemoveEffect();
}
