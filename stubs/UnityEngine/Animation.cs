// Stand-in for UnityEngine.Animation (legacy, Unity engine): plays a clip by name, if it has one by that name; nothing moves.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        [SerializeField] private AnimationClip m_Clip;
        [SerializeField] private List<AnimationClip> m_Clips = new List<AnimationClip>();

        /// <summary>
        /// The default clip, played by Play().
        /// </summary>
        public AnimationClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        /// <summary>
        /// Adds a clip that Play(name) can find.
        /// </summary>
        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            m_Clips.Add(clip);
        }

        public bool Play()
        {
            return Play(PlayMode.StopSameLayer);
        }

        public bool Play(PlayMode mode)
        {
            return m_Clip != null && Play(m_Clip.name, mode);
        }

        public bool Play(string animation)
        {
            return Play(animation, PlayMode.StopSameLayer);
        }

        /// <summary>
        /// False, as in Unity, when no clip has that name.
        /// </summary>
        public bool Play(string animation, PlayMode mode)
        {
            AnimationClip found = m_Clip != null && m_Clip.name == animation ? m_Clip : m_Clips.Find(c => c != null && c.name == animation);
            if (found == null)
            {
                Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            return true;
        }
    }
}
