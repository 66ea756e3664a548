// Stand-in for UnityEngine.ParticleSystem (Unity engine): keeps playing state and a particle count; a non-looping system stops after its duration; on stopping with stopAction Callback it sends OnParticleSystemStopped to its GameObject's scripts.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        /// <summary>
        /// The main module; a struct whose setters write through to the system, as in Unity.
        /// </summary>
        public struct MainModule
        {
            private readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public float duration
            {
                get { return system.m_Duration; }
                set { system.m_Duration = value; }
            }

            public bool loop
            {
                get { return system.m_Loop; }
                set { system.m_Loop = value; }
            }

            public bool playOnAwake
            {
                get { return system.m_PlayOnAwake; }
                set { system.m_PlayOnAwake = value; }
            }

            public ParticleSystemStopAction stopAction
            {
                get { return system.m_StopAction; }
                set { system.m_StopAction = value; }
            }
        }

        [SerializeField] private float m_Duration = 5f;
        [SerializeField] private bool m_Loop = true;
        [SerializeField] private bool m_PlayOnAwake = true;
        [SerializeField] private ParticleSystemStopAction m_StopAction = ParticleSystemStopAction.None;
        private bool playing;
        private float startTime;

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public int particleCount { get; private set; }

        public void Play()
        {
            playing = true;
            startTime = Time.time;
        }

        /// <summary>
        /// Live particles are dropped and the stop action runs at once; Unity's default Stop lets
        /// live particles finish and acts only once none remain.
        /// </summary>
        public void Stop()
        {
            if (!playing && particleCount == 0)
            {
                return;
            }
            playing = false;
            particleCount = 0;
            Stopped();
        }

        public void Clear()
        {
            particleCount = 0;
        }

        /// <summary>
        /// Only adds to the count; particles here never age out, so the count falls only on Stop,
        /// Clear or disable, unlike Unity where it drops as particles die.
        /// </summary>
        public void Emit(int count)
        {
            particleCount += count;
        }

        private void OnEnable()
        {
            if (m_PlayOnAwake)
            {
                Play();
            }
        }

        private void OnDisable()
        {
            playing = false;
            particleCount = 0;
        }

        private void Update()
        {
            if (playing && !m_Loop && Time.time - startTime >= m_Duration)
            {
                Stop();
            }
        }

        private void Stopped()
        {
            if (m_StopAction == ParticleSystemStopAction.Callback)
            {
                foreach (MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>())
                {
                    Messages.Send(script, "OnParticleSystemStopped");
                }
            }
            else if (m_StopAction == ParticleSystemStopAction.Disable)
            {
                gameObject.SetActive(false);
            }
            else if (m_StopAction == ParticleSystemStopAction.Destroy)
            {
                Destroy(gameObject);
            }
        }
    }
}
