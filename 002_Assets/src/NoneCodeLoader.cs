/*
 * Implements ICodeLoader with plain reflection over the Assembly-CSharp already loaded in the
 * current domain, so names resolve against compiled-in code. The constructor throws when that
 * assembly is absent.
 */
using System;
using System.Reflection;

//Alert! This Class must be excluded in Hotfix build
public class NoneCodeLoader: ICodeLoader
{
    private Assembly _asm;
    public NoneCodeLoader()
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
        if (_asm == null)
        {
            throw new Exception("Can't find assembly: Assembly-CSharp");
        }
    }

    public object CreateInstance(string type)
    {
        // Needs the full type name including its namespace; Assembly.CreateInstance returns null
        // when the type is not found, which becomes the exception below.
        var inst = _asm.CreateInstance(type);
        if (inst == null)
        {
            throw new Exception("Can't find the type: " + type);
        }
        return inst;
    }

    public void Invoke(object instance, string method, params object[] methodParams)
    {
        // Looks up public methods by name alone, so an overloaded name raises
        // AmbiguousMatchException.
        var m = instance.GetType().GetMethod(method);
        if (m == null)
        {
            throw new Exception(string.Format("Can't find the method: {0}.{1}",instance.GetType(), method));
        }
        m.Invoke(instance, methodParams);
    }

    public object GetMethod(object instance, string method, int paramCount)
    {
        var t = instance.GetType();
        // The MethodInfo returned here is what InvokeCached expects to be given back.
        var methodInfo = t.GetMethod(method);
        if(methodInfo == null)
        {
            throw new Exception(string.Format("Can't find method: {0}.{1}", t.FullName, method));
        }
        return methodInfo;
    }

    public void InvokeCached(object instance, object method, params object[] methodParams)
    {
        var methodInfo = (MethodInfo)method;
        if(methodInfo == null)
        {
            throw new Exception("the cached method is null!");
        }
        methodInfo.Invoke(instance, methodParams);
    }

    public void InvokeStaticMethod(string className, string funcName)
    {
        // Type.GetType with a bare name searches only the calling assembly and mscorlib, so types
        // elsewhere need an assembly-qualified name.
        var t = Type.GetType(className);
        var methodInfo = t.GetMethod(funcName, BindingFlags.Static | BindingFlags.Public);
        methodInfo.Invoke(null, null);
    }
}
