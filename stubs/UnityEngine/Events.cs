// Stand-in for the Unity engine: UnityEvent and UnityAction.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        /// <summary>
        /// Runtime listeners only; Unity also runs persistent calls set in the inspector.
        /// </summary>
        readonly List<Delegate> calls = new List<Delegate>();

        internal void Add(Delegate call) { calls.Add(call); }
        internal void Remove(Delegate call) { calls.RemoveAll(c => c.Equals(call)); }
        // A copy, so a listener may add or remove listeners while the event runs.
        internal Delegate[] Calls() => calls.ToArray();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);

        public void Invoke()
        {
            foreach (Delegate call in Calls()) ((UnityAction)call)();
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);

        public void Invoke(T0 arg0)
        {
            foreach (Delegate call in Calls()) ((UnityAction<T0>)call)(arg0);
        }
    }
}
