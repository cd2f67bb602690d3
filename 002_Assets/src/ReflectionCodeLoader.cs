/*
 * Implements ICodeLoader by loading the assembly bytes from FileStrategy.LoadDll into the current
 * AppDomain, then resolving types and methods through reflection on that assembly. Construction
 * first requires that no assembly named Assembly-CSharp is loaded yet, and throws otherwise.
 * Lookups and invocation then follow the same name-based rules as NoneCodeLoader.
 */
using System;
using System.Reflection;

public class ReflectionCodeLoader : ICodeLoader
{
    private Assembly _asm;
    public ReflectionCodeLoader()
    {
        // Must run before Load; when Check finds nothing, _asm stays null and is then set from the
        // loaded bytes.
        Check();
        var bytes = FileStrategy.LoadDll();
        // The loaded assembly's name is not compared with Assembly-CSharp; whatever FileStrategy
        // returns becomes _asm.
        _asm = AppDomain.CurrentDomain.Load(bytes);
        if (_asm == null)
        {
            throw new Exception("Can't find assembly: Assembly-CSharp");
        }
    }

    private void Check()
    {
        var asms = AppDomain.CurrentDomain.GetAssemblies();
        foreach (var asm in asms)
        {
            if (asm.GetName().Name == "Assembly-CSharp")
            {
                _asm = asm;
                break;
            }
        }
        if (_asm != null)
        {
            throw new Exception("There already has assembly: Assembly-CSharp loaded!");
        }
    }

    public object CreateInstance(string type)
    {
        var inst = _asm.CreateInstance(type);
        if (inst == null)
        {
            throw new Exception("Can't find the type: " + type);
        }
        return inst;
    }

    public void Invoke(object instance, string method, params object[] methodParams)
    {
        // Public methods are matched by name only, so overloads of one name raise
        // AmbiguousMatchException.
        var m = instance.GetType().GetMethod(method);
        if (m == null)
        {
            throw new Exception(string.Format("Can't find the method: {0}.{1}", instance.GetType(), method));
        }
        m.Invoke(instance, methodParams);
    }

    public object GetMethod(object instance, string method, int paramCount)
    {
        var t = instance.GetType();
        var methodInfo = t.GetMethod(method);
        if (methodInfo == null)
        {
            throw new Exception(string.Format("Can't find method: {0}.{1}", t.FullName, method));
        }
        return methodInfo;
    }

    public void InvokeCached(object instance, object method, params object[] methodParams)
    {
        var methodInfo = (MethodInfo)method;
        if (methodInfo == null)
        {
            throw new Exception("the cached method is null!");
        }
        methodInfo.Invoke(instance, methodParams);
    }

    public void InvokeStaticMethod(string className, string funcName)
    {
        // A bare class name resolves only in the calling assembly and mscorlib, so types in the
        // byte-loaded assembly need an assembly-qualified name.
        var t = Type.GetType(className);
        var methodInfo = t.GetMethod(funcName, BindingFlags.Static | BindingFlags.Public);
        methodInfo.Invoke(null, null);
    }
}
