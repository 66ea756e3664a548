// Stand-in for UnityEngine.SerializeField (Unity engine): keeps a private field in the inspector (no effect here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class SerializeField : Attribute
    {
    }
}
