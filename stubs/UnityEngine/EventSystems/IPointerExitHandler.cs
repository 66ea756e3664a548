// Stand-in for UnityEngine.EventSystems.IPointerExitHandler (Unity engine): called on a UI object's components when it is left by the pointer (the host has no hover, so never sent here).
namespace UnityEngine.EventSystems
{
    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
