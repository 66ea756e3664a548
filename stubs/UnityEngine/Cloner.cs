// Stand-in for Unity's Instantiate copying (Unity engine internals): clones a hierarchy with its field values, references inside pointed at the clone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Fields are copied by reflection whatever their access, so private fields without
    /// SerializeField reach the clone too. Unity's Instantiate differs: it copies only serialized
    /// fields and leaves the rest at their defaults.
    /// </summary>
    internal static class Cloner
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent, bool setPose, Vector3 position, Quaternion rotation, bool worldStays)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            if (original is ScriptableObject)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                map[original] = copy;
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject clone = CloneTree(source, map, pairs);
            foreach (KeyValuePair<Component, Component> pair in pairs) CopyFields(pair.Key, pair.Value, map);
            clone.name = source.name + "(Clone)";
            if (parent != null)
            {
                clone.transform.parentTransform = parent;
                parent.children.Add(clone.transform);
                if (!setPose && worldStays)
                {
                    clone.transform.position = source.transform.position;
                    clone.transform.rotation = source.transform.rotation;
                }
            }
            else
            {
                clone.sceneHandle = SceneManagement.SceneManager.SceneForNewObjects();
                clone.transform.position = source.transform.position;
                clone.transform.rotation = source.transform.rotation;
            }
            if (setPose)
            {
                clone.transform.position = position;
                clone.transform.rotation = rotation;
            }
            Engine.Refresh(clone);
            return (Object)map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject clone = new GameObject(source.name, source.transform is RectTransform, Engine.PrefabScene);
            clone.active = source.active;
            clone.layer = source.layer;
            clone.tag = source.tag;
            clone.transform.CopyLocal(source.transform);
            map[source] = clone;
            map[source.transform] = clone.transform;
            pairs.Add(new KeyValuePair<Component, Component>(source.transform, clone.transform));
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                clone.Attach(copy);
                if (c is Behaviour behaviour) ((Behaviour)copy).enabled = behaviour.enabled;
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childClone = CloneTree(child.gameObject, map, pairs);
                childClone.transform.parentTransform = clone.transform;
                clone.transform.children.Add(childClone.transform);
            }
            return clone;
        }

        /// <summary>Copies the fields declared below the engine's base classes (Transform's own pose is copied apart).</summary>
        private static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && !IsEngineBase(t); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(Flags))
                {
                    if (!Copyable(field.FieldType)) continue;
                    field.SetValue(to, Remap(field.GetValue(from), map));
                }
            }
        }

        private static bool IsEngineBase(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
                || t == typeof(Transform) || t == typeof(ScriptableObject) || t == typeof(object);
        }

        /// <summary>Unity does not copy what it cannot serialize: delegates and dictionaries, sets, queues keep the clone's own.</summary>
        private static bool Copyable(Type type)
        {
            if (typeof(Delegate).IsAssignableFrom(type)) return false;
            if (type.IsGenericType && type.GetGenericTypeDefinition() != typeof(List<>) && type.Namespace == "System.Collections.Generic") return false;
            return true;
        }

        private static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType) return value;
            // An object reached from several fields maps to one copy here, so plain objects shared
            // in the original stay shared in the clone. Unity's default serialization differs: it
            // gives each such field its own copy.
            if (map.TryGetValue(value, out object mapped)) return mapped;
            if (value is Object) return value;
            Type type = value.GetType();
            if (value is Array array && array.Rank == 1)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                map[value] = copy;
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                map[value] = list;
                foreach (object item in (IList)value) list.Add(Remap(item, map));
                return list;
            }
            if (type.Namespace != null && type.Namespace.StartsWith("System")) return value;
            if (Attribute.IsDefined(type, typeof(SerializableAttribute)))
            {
                object copy = type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : RuntimeHelpers.GetUninitializedObject(type);
                map[value] = copy;
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }
    }
}
