// Stand-in for UnityEngine.AnimationCurve (Unity engine): keys by time; Evaluate interpolates linearly between them and holds the end values outside.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Evaluate draws straight lines between keys and ignores tangents. Unity's curves differ: they
    /// are Hermite splines shaped by each key's in and out tangents.
    /// </summary>
    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] private Keyframe[] m_Keys;

        public AnimationCurve()
        {
            m_Keys = new Keyframe[0];
        }

        public AnimationCurve(params Keyframe[] keys)
        {
            m_Keys = (Keyframe[])keys.Clone();
            Array.Sort(m_Keys, (a, b) => a.time.CompareTo(b.time));
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        }

        public float Evaluate(float time)
        {
            if (m_Keys.Length == 0)
            {
                return 0f;
            }
            if (time <= m_Keys[0].time)
            {
                return m_Keys[0].value;
            }
            for (int i = 1; i < m_Keys.Length; i++)
            {
                if (time <= m_Keys[i].time)
                {
                    Keyframe a = m_Keys[i - 1];
                    Keyframe b = m_Keys[i];
                    return Mathf.Lerp(a.value, b.value, (time - a.time) / (b.time - a.time));
                }
            }
            return m_Keys[m_Keys.Length - 1].value;
        }
    }
}
