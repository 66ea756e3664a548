// Stand-in for UnityEngine.AsyncOperation (Unity engine): a scene load or unload that finishes over a few frames.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal int framesRun;
        internal Action finish;
        private bool done;

        public bool allowSceneActivation = true;
        public float progress;

        public bool isDone
        {
            get { return done; }
        }

        internal void Complete()
        {
            progress = 1f;
            done = true;
        }
    }
}
