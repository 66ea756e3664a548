// Stand-in for UnityEngine.AudioSource (Unity engine): keeps clip, volume, pitch, loop and playing state; makes no sound.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_Clip;
        [SerializeField] private float m_Volume = 1f;
        [SerializeField] private float m_Pitch = 1f;
        [SerializeField] private bool m_Loop;
        private bool playing;

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp01(value); }
        }

        public float pitch
        {
            get { return m_Pitch; }
            set { m_Pitch = value; }
        }

        public bool loop
        {
            get { return m_Loop; }
            set { m_Loop = value; }
        }

        /// <summary>
        /// True from Play until Stop or Pause (no sound, so a clip never runs out).
        /// </summary>
        public bool isPlaying
        {
            get { return playing; }
        }

        public void Play()
        {
            playing = m_Clip != null && isActiveAndEnabled;
        }

        public void PlayOneShot(AudioClip clip)
        {
        }

        public void Stop()
        {
            playing = false;
        }

        public void Pause()
        {
            playing = false;
        }

        private void OnDisable()
        {
            playing = false;
        }
    }
}
