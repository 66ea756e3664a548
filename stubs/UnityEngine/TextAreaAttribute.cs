// Stand-in for UnityEngine.TextAreaAttribute (Unity engine): a multi-line inspector text box (no effect here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute()
        {
        }
    }
}
