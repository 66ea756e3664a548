// Stand-in for UnityEngine.EventSystems.IMoveHandler (Unity engine): called on a UI object's components when it is moved from while selected (UIHorizontal/UIVertical).
namespace UnityEngine.EventSystems
{
    public interface IMoveHandler
    {
        void OnMove(AxisEventData eventData);
    }
}
