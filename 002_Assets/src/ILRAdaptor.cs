/// <summary>
/// Registers with the interpreter what interpreted code needs from the boot part: the
/// Debug.Log redirection.
/// </summary>
public static class ILRAdaptor
{
    public static void Init(ILRuntime.Runtime.Enviorment.AppDomain appDomain)
    {
        R_UnityEngine_Debug.Register(appDomain);
    }
}
