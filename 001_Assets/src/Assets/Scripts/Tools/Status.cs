/*
 * Holds a current and previous value of type T and calls every registered listener with (old, new)
 * whenever Set actually changes the current value.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Tools
{
    public class Status<T>
    {
        public T OldStatus { get; private set; }

        public T CurStatus { get; private set; }

        private Action<T, T> _action;

        public Status(T defaultValue = default(T))
        {
            CurStatus = defaultValue;
        }

        public void Set(T status)
        {
            // Uses the default equality comparer, so setting an equal value leaves OldStatus
            // untouched and raises no listener.
            if (EqualityComparer<T>.Default.Equals(CurStatus, status))
            {
                return;
            }
            OldStatus = CurStatus;
            CurStatus = status;
            if (_action != null)
                _action(OldStatus, CurStatus);
        }
        public void AddStatusListener(Action<T, T> listener)
        {
            _action += listener;
        }

        public void RemoveStatusListener(Action<T, T> listener)
        {
            if (_action != null)
                _action -= listener;
        }
    }
}
