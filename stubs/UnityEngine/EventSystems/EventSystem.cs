// Stand-in for UnityEngine.EventSystems.EventSystem (Unity engine, with Rewired's UI input module): keeps the selection, sends select/deselect, and turns the Rewired UI actions and the host's clicks into submits and moves.
using System;
using System.Collections.Generic;
using Rewired;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> systems = new List<EventSystem>();

        private GameObject selected;
        private float lastHorizontal;
        private float lastVertical;

        internal bool alreadySelecting { get; private set; }

        /// <summary>
        /// The first enabled EventSystem.
        /// </summary>
        public static EventSystem current
        {
            get
            {
                systems.RemoveAll(s => s == null);
                return systems.Count > 0 ? systems[0] : null;
            }
        }

        public GameObject currentSelectedGameObject
        {
            get { return selected; }
        }

        private void OnEnable()
        {
            systems.Add(this);
        }

        private void OnDisable()
        {
            systems.Remove(this);
        }

        public void SetSelectedGameObject(GameObject selection)
        {
            SetSelectedGameObject(selection, new BaseEventData(this));
        }

        /// <summary>
        /// Selecting the object already selected does nothing; otherwise the old one gets OnDeselect
        /// and the new one OnSelect.
        /// </summary>
        public void SetSelectedGameObject(GameObject selection, BaseEventData pointer)
        {
            if (alreadySelecting)
            {
                Debug.LogError("Attempting to select " + selection + " while already selecting an object.");
                return;
            }
            if (selection == selected)
            {
                return;
            }
            alreadySelecting = true;
            Send<IDeselectHandler>(selected, h => h.OnDeselect(pointer));
            selected = selection;
            Send<ISelectHandler>(selected, h => h.OnSelect(pointer));
            alreadySelecting = false;
        }

        /// <summary>
        /// The host's pointer click on a UI object: a Selectable there is selected (as pointer-down
        /// does), then its click handlers run (a Button presses).
        /// </summary>
        public void Click(GameObject target)
        {
            Selectable selectable = target.GetComponent<Selectable>();
            if (selectable != null && selectable.IsNavigable())
            {
                SetSelectedGameObject(target, new PointerEventData(this));
            }
            Send<IPointerClickHandler>(target, h => h.OnPointerClick(new PointerEventData(this)));
        }

        /// <summary>
        /// Reads the Rewired UI actions: a move on each axis when it leaves 0, then UISubmit.
        /// </summary>
        private void Update()
        {
            if (current != this)
            {
                return;
            }
            Player player = ReInput.players.GetPlayer(0);
            float horizontal = player.GetAxisRaw("UIHorizontal");
            float vertical = player.GetAxisRaw("UIVertical");
            if (horizontal != 0f && lastHorizontal == 0f)
            {
                SendMove(horizontal > 0f ? MoveDirection.Right : MoveDirection.Left);
            }
            if (vertical != 0f && lastVertical == 0f)
            {
                SendMove(vertical > 0f ? MoveDirection.Up : MoveDirection.Down);
            }
            lastHorizontal = horizontal;
            lastVertical = vertical;

            if (player.GetButtonDown("UISubmit"))
            {
                Send<ISubmitHandler>(selected, h => h.OnSubmit(new BaseEventData(this)));
            }
        }

        private void SendMove(MoveDirection direction)
        {
            AxisEventData data = new AxisEventData(this);
            data.moveDir = direction;
            Send<IMoveHandler>(selected, h => h.OnMove(data));
        }

        /// <summary>
        /// Calls the handler on each active and enabled component of the object that implements it.
        /// </summary>
        private static void Send<T>(GameObject target, Action<T> call)
        {
            if (target == null)
            {
                return;
            }
            foreach (T handler in target.GetComponents<T>())
            {
                if (handler is Behaviour behaviour && !behaviour.isActiveAndEnabled)
                {
                    continue;
                }
                call(handler);
            }
        }
    }
}
