// Stand-in for UnityEngine.EventSystems.IPointerEnterHandler (Unity engine): called on a UI object's components when it is entered by the pointer (the host has no hover, so never sent here).
namespace UnityEngine.EventSystems
{
    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }
}
