using UnityEngine;

namespace EggTools
{
    /// <summary>
    /// Base for components that act once a set time after ResetTimer: EggTimerTick fires a single
    /// time per reset. It needs no Awake, so subclasses may have their own.
    /// </summary>
    public abstract class EggTimer : MonoBehaviour
    {
        [SerializeField] private float duration = 2f;
        private float tickTime;
        private bool running;

        /// <summary>
        /// Starts the timer again from now, replacing any countdown in progress.
        /// </summary>
        protected void ResetTimer()
        {
            tickTime = Time.time + duration;
            running = true;
        }

        private void Update()
        {
            if (!running || Time.time < tickTime)
            {
                return;
            }
            running = false;
            EggTimerTick();
        }

        protected abstract void EggTimerTick();
    }
}
