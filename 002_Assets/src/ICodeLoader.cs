/// <summary>
/// Loads the hot-fix code and calls into it: make an instance by type name, find a method once,
/// then invoke it by the cached handle or by name.
/// </summary>
public interface ICodeLoader
{
    object CreateInstance(string type);
    object GetMethod(object instance, string method, int paramCount);
    void InvokeCached(object instance, object method, params object[] methodParams);
    void Invoke(object instance, string method, params object[] methodParams);
    void InvokeStaticMethod(string className, string funcName);
}
