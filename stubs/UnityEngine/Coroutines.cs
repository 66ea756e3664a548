// Stand-in for Unity's coroutine scheduler (Unity engine internals): steps coroutines each frame by what they yielded.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Coroutines
    {
        private static readonly List<Coroutine> running = new List<Coroutine>();

        internal static void Reset()
        {
            foreach (Coroutine co in running) co.done = true;
            running.Clear();
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            running.Add(co);
            Step(co);
            return co;
        }

        internal static void Stop(Coroutine co)
        {
            if (co != null) co.done = true;
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in running)
            {
                if (ReferenceEquals(co.owner, owner)) co.done = true;
            }
        }

        /// <summary>Resumes every coroutine whose wait is over.</summary>
        internal static void Run()
        {
            foreach (Coroutine co in running.ToArray())
            {
                if (co.done || co.waitFrame >= Engine.frameCount) continue;
                if (co.waitFor is Coroutine other && !other.done) continue;
                if (co.waitFor is AsyncOperation operation && !operation.isDone) continue;
                if (co.resumeTime > Time.scaledTime + 1e-6) continue;
                Step(co);
            }
            running.RemoveAll(co => co.done);
        }

        private static void Step(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.done = true;
                    return;
                }
                if (co.done) return;
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                object yielded = top.Current;
                co.waitFrame = Engine.frameCount;
                co.waitFor = null;
                co.resumeTime = 0;
                if (yielded is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                // Any other yielded value, such as WaitForEndOfFrame or WaitForFixedUpdate, only
                // waits for the next frame's pass after Update here, unlike Unity, which resumes
                // those at the end of the frame or after the next fixed step.
                if (yielded is WaitForSeconds wait) co.resumeTime = Time.scaledTime + wait.seconds;
                else if (yielded is Coroutine || yielded is AsyncOperation) co.waitFor = yielded;
                return;
            }
        }
    }
}
