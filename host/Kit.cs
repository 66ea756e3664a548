/*
 * Builds scene content from code by reflection. Object makes and parents GameObjects, and Add and
 * Asset create components and ScriptableObjects. Each new object first gets the non-null
 * serialised defaults from FillSerialisedDefaults, then Set writes the caller's name/value pairs
 * over them. Set and Get look a field up by name through the whole base-class chain, public or
 * private. Convert adapts each given value to the field's type, covering enums, arrays and
 * convertible values. Sprite and Clip make named blank assets.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// What Unity's editor does for a scene file: creates GameObjects, adds components and fills their
    /// inspector fields (private [SerializeField] fields included), and makes blank art and sound.
    /// </summary>
    public static class Kit
    {
        public static GameObject Object(string name, Transform parent = null, bool active = true)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
            {
                // With worldPositionStays false the local position, rotation and scale are kept as
                // they are, relative to the new parent.
                go.transform.SetParent(parent, false);
            }
            go.SetActive(active);
            return go;
        }

        public static GameObject Object(string name, GameObject parent, bool active = true)
        {
            return Object(name, parent == null ? null : parent.transform, active);
        }

        /// <summary>
        /// Adds a component and fills the named fields: pairs of field name and value.
        /// </summary>
        public static T Add<T>(GameObject go, params object[] fields) where T : Component
        {
            // Transform types may already be on the object, so the existing one is reused. For any
            // other type a new component is always added, even when one of that type is already
            // there.
            T component = typeof(Transform).IsAssignableFrom(typeof(T)) ? go.GetComponent<T>() : null;
            if (component == null)
            {
                component = go.AddComponent<T>();
                // Defaults are filled only for a newly added component, so a reused Transform
                // keeps its values. The caller's fields are written after this, over the defaults.
                FillSerialisedDefaults(component);
            }
            Set(component, fields);
            return component;
        }

        /// <summary>
        /// Fills inspector fields by name, searching the whole class chain as Unity's serialiser does.
        /// </summary>
        public static T Set<T>(T target, params object[] fields)
        {
            // Fields arrive as name/value pairs. A trailing name with no value is skipped by the i
            // + 1 bound. Example: Set(x, "speed", 0.02f) sets one field.
            for (int i = 0; i + 1 < fields.Length; i += 2)
            {
                string name = (string)fields[i];
                FieldInfo field = FindField(target.GetType(), name);
                if (field == null)
                {
                    // An unknown name throws while the scene is built, instead of leaving the
                    // field at its default.
                    throw new ArgumentException(target.GetType().Name + " has no field " + name);
                }
                field.SetValue(target, Convert(fields[i + 1], field.FieldType));
            }
            return target;
        }

        /// <summary>
        /// Unity's serialiser never leaves an inspector array, list, string or plain serialisable
        /// class null: a new component or asset starts with empty ones.
        /// </summary>
        public static void FillSerialisedDefaults(object target)
        {
            // Walks from the concrete type up to, but not including, MonoBehaviour or
            // ScriptableObject, so engine base fields are left alone. For a type deriving from
            // neither, it walks all the way up to object.
            for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A field counts as serialised if it is public or has [SerializeField], and
                    // lacks [NonSerialized]. A field that already holds a value, such as an
                    // initialised list, keeps it.
                    bool serialised = (field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !field.IsDefined(typeof(NonSerializedAttribute), false);
                    if (!serialised || field.GetValue(target) != null)
                    {
                        continue;
                    }
                    Type type = field.FieldType;
                    if (type == typeof(string))
                    {
                        field.SetValue(target, "");
                    }
                    else if (type.IsArray)
                    {
                        // An array becomes a zero-length array of its element type.
                        field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
                    }
                    else if (!typeof(UnityEngine.Object).IsAssignableFrom(type) && !type.IsInterface && !type.IsAbstract
                        && (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>) || type.IsDefined(typeof(SerializableAttribute), false))
                        && type.GetConstructor(Type.EmptyTypes) != null)
                    {
                        // Any other class gets a new instance only if it is not an engine object,
                        // interface or abstract type, is a List<T> or marked [Serializable], and
                        // has a public parameterless constructor. Everything else, including
                        // engine object references, stays null.
                        field.SetValue(target, Activator.CreateInstance(type));
                    }
                }
            }
        }

        public static object Get(object target, string name)
        {
            // FindField returns null for an unknown name, so this throws NullReferenceException
            // instead of returning a value.
            return FindField(target.GetType(), name).GetValue(target);
        }

        private static FieldInfo FindField(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                // The lookup uses DeclaredOnly at each level because private fields of a base
                // class are not found through the derived type. The nearest declaration wins when
                // names repeat, and static fields match too.
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return field;
                }
            }
            return null;
        }

        private static object Convert(object value, Type type)
        {
            // null passes through unchanged, as does a value already of the field's type or a
            // subtype of it.
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type.IsEnum)
            {
                // An enum field takes either a member name as a string or an underlying number.
                // For example, 2 becomes the member whose value is 2.
                return value is string s ? Enum.Parse(type, s) : Enum.ToObject(type, value);
            }
            // Arrays are rebuilt element by element, each element going through Convert again.
            // This lets an object[] or an array of another element type fill a typed array field.
            if (type.IsArray && value is Array source)
            {
                Array array = Array.CreateInstance(type.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    array.SetValue(Convert(source.GetValue(i), type.GetElementType()), i);
                }
                return array;
            }
            // Anything else goes through ChangeType. For example, an int 5 in a float field
            // becomes 5f, and a value that is not IConvertible throws.
            return System.Convert.ChangeType(value, type);
        }

        public static T Asset<T>(string name, params object[] fields) where T : ScriptableObject
        {
            // FillSerialisedDefaults runs before Set so the given values are not overwritten by
            // the defaults.
            T asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
            FillSerialisedDefaults(asset);
            return Set(asset, fields);
        }

        /// <summary>
        /// Blank placeholder for a bought sprite.
        /// </summary>
        public static Sprite Sprite(string name)
        {
            return new Sprite { name = name };
        }

        /// <summary>
        /// Silent placeholder for a bought sound or music track.
        /// </summary>
        public static AudioClip Clip(string name)
        {
            return new AudioClip { name = name };
        }
    }
}
