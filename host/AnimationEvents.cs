// Stand-in for an animation clip's events (Unity engine): calls the clip's event functions at their times while the clip plays.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The events of one animation clip on this object's Animator: each fires once when the clip
    /// has played for its time (scaled, as an Animator runs), unless the Animator was sent to
    /// another state first.
    /// </summary>
    public class AnimationEvents : MonoBehaviour
    {
        private readonly List<KeyValuePair<float, Action>> events = new List<KeyValuePair<float, Action>>();
        private float clipTime;
        private int next;

        /// <summary>
        /// True once the Animator has left the clip (another state was played).
        /// </summary>
        public Func<bool> left;

        public AnimationEvents At(float time, Action call)
        {
            events.Add(new KeyValuePair<float, Action>(time, call));
            events.Sort((a, b) => a.Key.CompareTo(b.Key));
            return this;
        }

        private void Update()
        {
            if (left != null && left())
            {
                enabled = false;
                return;
            }
            clipTime += Time.deltaTime;
            while (next < events.Count && events[next].Key <= clipTime)
            {
                events[next++].Value();
            }
        }
    }
}
