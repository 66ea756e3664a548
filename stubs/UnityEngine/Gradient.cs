// Stand-in for UnityEngine.Gradient (Unity engine): colour and alpha keys; Evaluate blends them linearly (white and opaque where there are no keys).
using System;

namespace UnityEngine
{
    [Serializable]
    public class Gradient
    {
        [SerializeField] private GradientColorKey[] m_ColorKeys = new GradientColorKey[0];
        [SerializeField] private GradientAlphaKey[] m_AlphaKeys = new GradientAlphaKey[0];

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            m_ColorKeys = (GradientColorKey[])colorKeys.Clone();
            m_AlphaKeys = (GradientAlphaKey[])alphaKeys.Clone();
            Array.Sort(m_ColorKeys, (a, b) => a.time.CompareTo(b.time));
            Array.Sort(m_AlphaKeys, (a, b) => a.time.CompareTo(b.time));
        }

        public Color Evaluate(float time)
        {
            Color color = m_ColorKeys.Length == 0 ? Color.white
                : Blend(m_ColorKeys.Length, i => m_ColorKeys[i].time, time, (i, j, f) => Color.Lerp(m_ColorKeys[i].color, m_ColorKeys[j].color, f));
            color.a = m_AlphaKeys.Length == 0 ? 1f
                : Blend(m_AlphaKeys.Length, i => m_AlphaKeys[i].time, time, (i, j, f) => Mathf.Lerp(m_AlphaKeys[i].alpha, m_AlphaKeys[j].alpha, f));
            return color;
        }

        /// <summary>
        /// Blends the two keys either side of time; before the first or after the last key, that key.
        /// </summary>
        private static T Blend<T>(int count, Func<int, float> keyTime, float time, Func<int, int, float, T> lerp)
        {
            int i = 0;
            while (i < count && keyTime(i) <= time)
            {
                i++;
            }
            if (i == 0)
            {
                return lerp(0, 0, 0f);
            }
            if (i == count)
            {
                return lerp(count - 1, count - 1, 0f);
            }
            return lerp(i - 1, i, (time - keyTime(i - 1)) / (keyTime(i) - keyTime(i - 1)));
        }
    }
}
