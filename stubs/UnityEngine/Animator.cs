// Stand-in for UnityEngine.Animator (Unity engine): keeps the state last played; no controller, so nothing moves by itself.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private string state = "";

        public void Play(string stateName)
        {
            state = stateName;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(state);
        }

        public void SetBool(string name, bool value)
        {
        }

        public void SetTrigger(string name)
        {
        }

        public void SetInteger(string name, int value)
        {
        }
    }
}
