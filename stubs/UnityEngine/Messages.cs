// Stand-in for Unity's message dispatch (Unity engine internals): finds methods like Update by name (private and inherited too) and calls them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The most derived method of that name taking no argument or one argument, or null.</summary>
        internal static MethodInfo Find(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(Flags))
                {
                    if (method.Name == name && !method.IsGenericMethodDefinition && method.GetParameters().Length <= 1)
                    {
                        found = method;
                        break;
                    }
                }
            }
            cache[(type, name)] = found;
            return found;
        }

        /// <summary>Calls the message if the object has it; an exception is logged as Unity does and the game goes on.</summary>
        internal static object Send(object target, string name, object argument = null)
        {
            MethodInfo method = Find(target.GetType(), name);
            if (method == null) return null;
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }
    }
}
