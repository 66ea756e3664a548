// Stand-in for UnityEngine.Coroutine (Unity engine): a running coroutine; its stack of nested routines and what it waits for.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal double resumeTime;
        internal int waitFrame;
        internal bool done;
    }
}
