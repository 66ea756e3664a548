// Stand-in for UnityEngine.UI.Selectable (Unity engine): a UI control the EventSystem can select; moves go to the next or previous usable sibling.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IMoveHandler
    {
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private Navigation m_Navigation = Navigation.defaultNavigation;

        public Navigation navigation
        {
            get { return m_Navigation; }
            set { m_Navigation = value; }
        }

        public virtual bool IsInteractable()
        {
            return m_Interactable;
        }

        /// <summary>
        /// Active, interactable and not left out of navigation: something the selection may go to.
        /// </summary>
        internal bool IsNavigable()
        {
            return IsActive() && IsInteractable() && m_Navigation.mode != Navigation.Mode.None;
        }

        /// <summary>
        /// Up and left go to the previous sibling Selectable that is active and interactable, down
        /// and right to the next; nothing past the ends. The navigation mode limits the axis.
        /// </summary>
        public virtual void OnMove(AxisEventData eventData)
        {
            bool horizontal = eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Right;
            Navigation.Mode mode = m_Navigation.mode;
            if (mode == Navigation.Mode.None
                || (horizontal && mode == Navigation.Mode.Vertical)
                || (!horizontal && mode == Navigation.Mode.Horizontal))
            {
                return;
            }
            int step = eventData.moveDir == MoveDirection.Right || eventData.moveDir == MoveDirection.Down ? 1 : -1;
            Selectable next = FindSibling(step);
            if (next != null)
            {
                eventData.eventSystem.SetSelectedGameObject(next.gameObject, eventData);
            }
        }

        private Selectable FindSibling(int step)
        {
            Transform parent = transform.parent;
            if (parent == null)
            {
                return null;
            }
            for (int i = transform.GetSiblingIndex() + step; i >= 0 && i < parent.childCount; i += step)
            {
                Selectable candidate = parent.GetChild(i).GetComponent<Selectable>();
                if (candidate != null && candidate.IsNavigable())
                {
                    return candidate;
                }
            }
            return null;
        }
    }
}
