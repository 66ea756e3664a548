// Stand-in for UnityEngine.EventSystems.ISelectHandler (Unity engine): called on a UI object's components when it is selected.
namespace UnityEngine.EventSystems
{
    public interface ISelectHandler
    {
        void OnSelect(BaseEventData eventData);
    }
}
