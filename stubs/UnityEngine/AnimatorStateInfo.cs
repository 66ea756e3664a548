// Stand-in for UnityEngine.AnimatorStateInfo (Unity engine): the state an Animator was last told to play.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        private readonly string stateName;

        internal AnimatorStateInfo(string stateName)
        {
            this.stateName = stateName;
        }

        public bool IsName(string name)
        {
            return stateName == name;
        }
    }
}
