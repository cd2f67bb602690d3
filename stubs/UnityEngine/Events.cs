// Stand-in for UnityEngine.Events (Unity engine API), written from this project's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    // Listeners are called in order; an exception in one is logged and the rest still run.
    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> m_calls = new List<Delegate>();
        protected void Add(Delegate d) { if (d != null) m_calls.Add(d); }
        /// <summary>
        /// Removes only the last matching entry here, while Unity's RemoveListener removes every
        /// registration with the same target and method.
        /// </summary>
        protected void Remove(Delegate d) { int i = m_calls.LastIndexOf(d); if (i >= 0) m_calls.RemoveAt(i); }
        public void RemoveAllListeners() => m_calls.Clear();
        /// <summary>
        /// Always 0 here, since this stub holds no serialized listeners; Unity counts the listeners
        /// set up in the Inspector.
        /// </summary>
        public int GetPersistentEventCount() => 0;
        protected void Fire(Action<Delegate> call)
        {
            foreach (var d in m_calls.ToArray())
            {
                try { call(d); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
        internal int ListenerCount => m_calls.Count;
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);
        public void Invoke() => Fire(d => ((UnityAction)d)());
    }
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);
        public void Invoke(T0 arg0) => Fire(d => ((UnityAction<T0>)d)(arg0));
    }
    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => Add(call);
        public void RemoveListener(UnityAction<T0, T1> call) => Remove(call);
        public void Invoke(T0 arg0, T1 arg1) => Fire(d => ((UnityAction<T0, T1>)d)(arg0, arg1));
    }
    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) => Add(call);
        public void RemoveListener(UnityAction<T0, T1, T2> call) => Remove(call);
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) => Fire(d => ((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2));
    }
}
