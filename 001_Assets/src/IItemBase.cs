/// <summary>
/// Item contract to add or reduce the item itself. One add variant skips the broadcast.
/// </summary>
public interface IItemBase
{
    void AddSelf();
    void AddSelfWithoutBroadCast();
    void ReduceSelf();
}
