// Stand-in for UnityEngine.WaitForSecondsRealtime (Unity engine): a coroutine waits this many seconds of unscaled time.
namespace UnityEngine
{
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private double until = -1;

        public float waitTime;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }

        public override bool keepWaiting
        {
            get
            {
                if (until < 0) until = Time.unscaledTimeValue + waitTime;
                if (Time.unscaledTimeValue + 1e-6 < until) return true;
                until = -1;
                return false;
            }
        }
    }
}
