// Stand-in for UnityEngine.EventSystems.ISubmitHandler (Unity engine): called on a UI object's components when it is submitted while selected (UISubmit).
namespace UnityEngine.EventSystems
{
    public interface ISubmitHandler
    {
        void OnSubmit(BaseEventData eventData);
    }
}
