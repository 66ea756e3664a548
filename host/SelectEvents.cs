// Stand-in for UnityEngine.EventSystems.EventTrigger (Unity engine), its Select and Deselect entries as wired in the editor.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Host
{
    /// <summary>
    /// Calls what the editor's EventTrigger lists under Select and Deselect on this object.
    /// </summary>
    public class SelectEvents : MonoBehaviour, ISelectHandler, IDeselectHandler
    {
        public UnityEvent onSelect = new UnityEvent();
        public UnityEvent onDeselect = new UnityEvent();

        public void OnSelect(BaseEventData eventData)
        {
            onSelect.Invoke();
        }

        public void OnDeselect(BaseEventData eventData)
        {
            onDeselect.Invoke();
        }
    }
}
