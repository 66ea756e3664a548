// Stand-in for UnityEngine.EventSystems.IDeselectHandler (Unity engine): called on a UI object's components when it is deselected.
namespace UnityEngine.EventSystems
{
    public interface IDeselectHandler
    {
        void OnDeselect(BaseEventData eventData);
    }
}
