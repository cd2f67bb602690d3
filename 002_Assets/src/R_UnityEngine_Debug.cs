/*
 * Registers an ILRuntime redirection so that interpreted code calling Debug.Log(object) runs
 * UnityEngine_Debug instead of the CLR method.
 */
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;



public class R_UnityEngine_Debug
{
    public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain appDomain)
    {
        var method = typeof(Debug).GetMethod("Log", new System.Type[1] { typeof(object) });
        appDomain.RegisterCLRMethodRedirection(method, UnityEngine_Debug);
    }
    static unsafe StackObject* UnityEngine_Debug(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
    {
        ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
        // The single argument sits one slot below the stack top; returning that same slot pops it
        // and pushes no result, as fits a void method.
        var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
        var ptr_of_this = ILIntepreter.Minus(__esp, 1);
        System.Object message = (System.Object)typeof(System.Object).CheckCLRTypes(StackObject.ToObject(ptr_of_this, __domain, __mStack));
        // Frees the argument's slot once its value has been read.
        __intp.Free(ptr_of_this);

        string stackTrance = __domain.DebugService.GetStackTrance(__intp);

        return ptr_of_this_method;
    }
}
