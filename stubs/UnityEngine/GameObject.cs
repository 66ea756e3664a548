// Stand-in for UnityEngine.GameObject (Unity engine): holds components and a Transform, active state, layer, tag and its scene.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal int sceneHandle;
        internal bool active = true;

        /// <summary>
        /// Any int is stored here; Unity accepts only layers 0 to 31 and logs an error for any
        /// other value.
        /// </summary>
        public int layer;
        /// <summary>
        /// Any string is accepted here; Unity throws when the tag set is not defined in the
        /// project's tag list.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false, SceneManager.SceneForNewObjects())
        {
        }

        internal GameObject(string name, bool rect, int scene)
        {
            this.name = name;
            sceneHandle = scene;
            Engine.Register(this);
            Attach(rect ? new RectTransform() : new Transform());
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentTransform)
                {
                    if (!t.gameObject.active) return false;
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Refresh(this);
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
            Engine.Register(component);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(RectTransform) || componentType == typeof(Transform))
            {
                if (componentType == typeof(RectTransform) && !(transform is RectTransform))
                {
                    transform.ReplaceWith(new RectTransform());
                }
                return transform;
            }
            Component component = (Component)Activator.CreateInstance(componentType, true);
            Attach(component);
            Engine.Refresh(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            Collect(list, false);
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            if (includeInactive || activeInHierarchy) Collect(list, true, includeInactive);
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parentTransform)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        internal void Collect<T>(List<T> list, bool children, bool includeInactive = true)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && c is T match) list.Add(match);
            }
            if (!children) return;
            foreach (Transform child in transform.children)
            {
                if (includeInactive || child.gameObject.active) child.gameObject.Collect(list, true, includeInactive);
            }
        }
    }
}
