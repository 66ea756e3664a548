// Stand-in for UnityEngine.Events.UnityEvent (Unity engine): listeners called in order by Invoke; the host's AddListener stands for inspector wiring, so, as Unity does for those, a clone's listeners on objects inside the clone point at the clone.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent
    {
        /// <summary>
        /// A listener kept as target and method (not a delegate) so Instantiate can repoint the target.
        /// </summary>
        [Serializable]
        internal class Listener
        {
            public object target;
            public MethodInfo method;

            internal Listener(Delegate call)
            {
                target = call.Target;
                method = call.Method;
            }

            internal T Make<T>() where T : Delegate
            {
                return (T)Delegate.CreateDelegate(typeof(T), target, method);
            }
        }

        private readonly List<Listener> listeners = new List<Listener>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(new Listener(call));
        }

        public void Invoke()
        {
            foreach (Listener listener in listeners.ToArray())
            {
                listener.Make<UnityAction>()();
            }
        }
    }
}
