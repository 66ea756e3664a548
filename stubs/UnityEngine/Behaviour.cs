// Stand-in for UnityEngine.Behaviour (Unity engine): a component that can be enabled and disabled (OnEnable/OnDisable follow).
namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (owner != null) Engine.Refresh(this);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return enabledFlag && owner != null && owner.activeInHierarchy && awoken; }
        }

        internal override bool IsEnabledFlag
        {
            get { return enabledFlag; }
        }
    }
}
