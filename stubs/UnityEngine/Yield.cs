// Stand-in for UnityEngine (Unity engine API), written from this project's calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Yield instructions and the coroutine record Engine steps; a custom instruction waits while
    /// keepWaiting is true, and each AsyncOperation is passed to Engine.Track on creation.
    /// </summary>
    public class YieldInstruction { }

    // A running coroutine; Engine steps it.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal string m_name;
        internal int m_frame;
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal object m_wait;
        internal float m_until;
        internal bool m_done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_until;
        public WaitForSecondsRealtime(float time) { m_until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting => Time.realtimeSinceStartup < m_until;
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_predicate;
        public WaitUntil(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting => !m_predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_predicate;
        public WaitWhile(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting => m_predicate();
    }

    // Completes when Engine sees isDone (polled each frame); `completed` fires on the frame loop.
    public class AsyncOperation : YieldInstruction
    {
        internal volatile bool m_done;
        internal bool m_fired;
        internal Action m_onActivate;   // scene load work, run when allowSceneActivation
        public virtual bool isDone => m_done;
        /// <summary>
        /// Progress stays at 0.9 until done here, unlike Unity, where it climbs from 0 while
        /// loading.
        /// </summary>
        public virtual float progress => m_done ? 1f : 0.9f;
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed
        {
            add { m_completed += value; if (m_fired) value(this); }
            remove { m_completed -= value; }
        }
        internal Action<AsyncOperation> m_completed;
        internal AsyncOperation(bool done) { m_done = done; Engine.Track(this); }
        public AsyncOperation() : this(false) { }
    }
}
