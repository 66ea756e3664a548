// Stand-in for UnityEngine.AnimationClip (Unity engine): a named animation asset with its length in seconds.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        [SerializeField] private float m_Length;

        public float length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }
    }
}
