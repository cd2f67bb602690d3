/*
 * Implements ICodeLoader on top of an ILRuntime interpreter. The constructor loads the hot-update
 * assembly bytes from FileStrategy into a fresh AppDomain, then registers adaptors against that
 * domain. After that, callers create interpreted objects by type name and resolve methods by name
 * and parameter count. They invoke those methods either by name or through a method object kept
 * from GetMethod.
 */
using System;
using Mono.Cecil.Pdb;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using Mono.Cecil.Cil;
using UnityEngine;

public class ILRCodeLoader: ICodeLoader
{
    private ILRuntime.Runtime.Enviorment.AppDomain _appDomain;

    public ILRCodeLoader()
    {
        InitAppdomain();
        // Runs after InitAppdomain because ILRAdaptor.Init receives the domain built there.
        InitAdapter();
    }

    private void InitAppdomain()
    {
        _appDomain = new ILRuntime.Runtime.Enviorment.AppDomain();
        var ld = LoadDll();
        using(var fs=new System.IO.MemoryStream(ld.Dll))
        {
            // LoadDll as written leaves Pdb null, so the branch without symbols is the one taken.
            if (ld.Pdb != null)
            {
                using(var p =new System.IO.MemoryStream(ld.Pdb))
                {
                    _appDomain.LoadAssembly(fs, p, new PdbReaderProvider());
                }
            }
            else
            {
                _appDomain.LoadAssembly(fs);
            }
        }
    }

    private void InitAdapter()
    {
        ILRAdaptor.Init(_appDomain);
    }

    public object CreateInstance(string type)
    {
        var t = (ILType)_appDomain.GetType(type);
        if (t == null)
        {
            throw new Exception("Can't find the type: " + type);
        }
        return t.Instantiate();
    }

    public object GetMethod(object instance, string method, int paramCount)
    {
        // The instance must be an interpreted object such as CreateInstance returns; any other
        // object fails this cast.
        var ilTypeInstance = (ILTypeInstance) instance;
        var t = ilTypeInstance.Type;
        var m = t.GetMethod(method, paramCount);

        if (m == null)
        {
            throw new Exception(string.Format("Can't find method: {0}.{1}",t.FullName, method));
        }
        return m;
    }

    public void InvokeCached(object instance, object method, params object[] methodParams)
    {
        _appDomain.Invoke(method as ILRuntime.CLR.Method.ILMethod, instance, methodParams);
    }

    public void Invoke(object instance, string method, params object[] methodParams)
    {
        // The parameter count picks the overload: Invoke(obj, "Run", a, b) looks up Run with two
        // parameters, and a null params array counts as zero.
        int i = 0;
        if(methodParams != null)
        {
            i = methodParams.Length;
        }
        var m = (ILRuntime.CLR.Method.ILMethod)GetMethod(instance, method, i);
        _appDomain.Invoke(m, instance, methodParams);
    }

    private static LoadResult LoadDll()
    {
        var dll = FileStrategy.LoadDll();
        byte[] pdb = null;
        return new LoadResult()
        {
            Dll = dll,
            Pdb = pdb,
        };
    }

    public void InvokeStaticMethod(string className, string funcName)
    {
        _appDomain.Invoke(className, funcName, null, null);
    }

    private class LoadResult
    {
        public byte[] Dll;
        public byte[] Pdb;
    }
}
