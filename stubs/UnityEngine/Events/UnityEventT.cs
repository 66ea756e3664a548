// Stand-in for UnityEngine.Events.UnityEvent<T0> (Unity engine): one-argument listeners called in order by Invoke; repointed into a clone as UnityEvent's are.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent<T0>
    {
        private readonly List<UnityEvent.Listener> listeners = new List<UnityEvent.Listener>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(new UnityEvent.Listener(call));
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityEvent.Listener listener in listeners.ToArray())
            {
                listener.Make<UnityAction<T0>>()(arg0);
            }
        }
    }
}
