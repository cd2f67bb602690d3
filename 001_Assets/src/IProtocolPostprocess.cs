/// <summary>
/// A protocol object that finishes itself after JSON mapping: Rpc.Send calls OnToObject on the
/// result (and on its direct list elements) on the main thread, before the callback.
/// </summary>
public interface IProtocolPostprocess
{
    void OnToObject();
}
