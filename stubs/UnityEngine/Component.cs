// Stand-in for UnityEngine.Component (Unity engine): something attached to a GameObject; keeps the engine's per-component message state.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken;
        internal bool isOn;
        internal bool started;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner != null ? owner.name : base.name; }
            set { if (owner != null) owner.name = value; else base.name = value; }
        }

        /// <summary>
        /// A tag that is not defined just compares unequal in this stub, while Unity reports an
        /// error for it.
        /// </summary>
        public bool CompareTag(string tag)
        {
            return owner.tag == tag;
        }

        internal virtual bool IsEnabledFlag
        {
            get { return true; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return owner.GetComponentsInChildren<T>(false);
        }

        public T GetComponentInParent<T>()
        {
            return owner.GetComponentInParent<T>();
        }
    }
}
