// Stand-in for UnityEngine.EventSystems.PointerEventData (Unity engine): a pointer event; the host's click carries no position.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }
}
