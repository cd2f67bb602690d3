// Stand-in for ILRuntime (the IL interpreter for hot-fix code), written from this project's calls.
// The interpreter is not rebuilt: the game runs the hot-fix part by reflection, so whatever would
// interpret code throws NotSupportedException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Runtime.Debugger;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using Mono.Cecil.Cil;

namespace ILRuntime.Runtime.Enviorment
{
    public unsafe delegate StackObject* CLRRedirectionDelegate(ILIntepreter intp, StackObject* esp, IList<object> mStack, CLRMethod method, bool isNewObj);

    public class AppDomain
    {
        readonly Dictionary<MethodBase, CLRRedirectionDelegate> m_redirections = new Dictionary<MethodBase, CLRRedirectionDelegate>();

        public DebugService DebugService { get; } = new DebugService();

        public void LoadAssembly(Stream stream) => throw NotRebuilt();
        public void LoadAssembly(Stream stream, Stream symbol, ISymbolReaderProvider symbolReader) => throw NotRebuilt();
        public IType GetType(string fullname) => throw NotRebuilt();
        public object Invoke(IMethod m, object instance, params object[] p) => throw NotRebuilt();
        public object Invoke(string type, string method, object instance, params object[] p) => throw NotRebuilt();
        /// <summary>
        /// Only records the redirection and skips a null method; nothing in this stub reads it
        /// back, whereas ILRuntime's interpreter runs the registered delegate in place of the CLR
        /// method.
        /// </summary>
        public void RegisterCLRMethodRedirection(MethodBase mi, CLRRedirectionDelegate func) { if (mi != null) m_redirections[mi] = func; }

        internal static NotSupportedException NotRebuilt() => new NotSupportedException("ILRuntime interpreter not rebuilt");
    }

    // Marks an adaptor object standing for an interpreted instance.
    public interface CrossBindingAdaptorType { }
}

namespace ILRuntime.Runtime.Debugger
{
    public class DebugService
    {
        /// <summary>
        /// Gives an empty string in this stub, where ILRuntime's debug service describes the
        /// interpreter's current call stack.
        /// </summary>
        public string GetStackTrance(ILIntepreter intepreper) => "";
    }
}

namespace ILRuntime.CLR.TypeSystem
{
    public interface IType { }

    public class ILType : IType
    {
        public string FullName { get; }
        internal ILType(string fullName) { FullName = fullName; }
        public IMethod GetMethod(string name, int paramCount) => throw Runtime.Enviorment.AppDomain.NotRebuilt();
        public ILTypeInstance Instantiate() => throw Runtime.Enviorment.AppDomain.NotRebuilt();
    }
}

namespace ILRuntime.CLR.Method
{
    public interface IMethod { }
    public class ILMethod : IMethod { internal ILMethod() { } }
    public class CLRMethod : IMethod { internal CLRMethod() { } }
}

namespace ILRuntime.Runtime.Intepreter
{
    public class ILTypeInstance
    {
        public ILType Type { get; }
        public ILTypeInstance(ILType type, bool initializeCLRInstance = true) { Type = type; }
    }

    public unsafe class ILIntepreter
    {
        public Runtime.Enviorment.AppDomain AppDomain { get; }
        internal ILIntepreter(Runtime.Enviorment.AppDomain domain) { AppDomain = domain; }

        public static StackObject* Minus(StackObject* a, int b) => a - b;
        public void Free(StackObject* esp) => throw Runtime.Enviorment.AppDomain.NotRebuilt();
    }
}

namespace ILRuntime.Runtime.Stack
{
    public struct StackObject
    {
        public static unsafe object ToObject(StackObject* esp, Runtime.Enviorment.AppDomain appdomain, IList<object> mStack) =>
            throw Runtime.Enviorment.AppDomain.NotRebuilt();
    }
}

namespace ILRuntime.CLR.Utils
{
    public static class Extensions
    {
        // The interpreter's value fix-up for a CLR parameter type; outside it the value is already right.
        public static object CheckCLRTypes(this Type pt, object obj) => obj;
    }
}

// Namespaces that the generated binding files import without naming anything in them.
namespace ILRuntime.Runtime { public static class Extensions { } }
namespace ILRuntime.Runtime.Generated { public static class CLRBindings { } }
namespace ILRuntime.Reflection { public class ILRuntimeType { } }
