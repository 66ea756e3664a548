// Stand-in for UnityEngine.EventSystems.IPointerClickHandler (Unity engine): called on a UI object's components when it is clicked (EventSystem.Click).
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
