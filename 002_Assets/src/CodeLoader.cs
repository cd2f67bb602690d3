using System;

/// <summary>
/// Hands out the one code loader for the chosen Type; the first call to Instance() makes it and
/// later calls return the same loader.
/// </summary>
public static class CodeLoader
{
    public enum CodeLoaderType
    {
        None,
        ILRuntime,
        Reflection
    }

    public static CodeLoaderType Type { get; set; }

    private static ICodeLoader _instance;

    public static ICodeLoader Instance()
    {
        if (_instance == null)
        {
            switch (Type)
            {
                case CodeLoaderType.ILRuntime:
                    _instance = new ILRCodeLoader();
                    break;
                case CodeLoaderType.Reflection:
                    _instance = new ReflectionCodeLoader();
                    break;
                default:
                    _instance = new NoneCodeLoader();
                    break;
            }
        }
        return _instance;
    }
}
