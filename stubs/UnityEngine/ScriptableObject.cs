// Stand-in for UnityEngine.ScriptableObject (Unity engine): a data asset; CreateInstance makes one and sends it Awake/OnEnable.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject asset = (ScriptableObject)Activator.CreateInstance(type, true);
            asset.name = "";
            Messages.Send(asset, "Awake");
            Messages.Send(asset, "OnEnable");
            return asset;
        }
    }
}
