/// <summary>
/// Enumerates the platform kinds that other code can switch on.
/// </summary>
public enum PlatformType
{
    Local,
    Android,
    Ios,
    PC
}
