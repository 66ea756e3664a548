// Stand-in for UnityEngine.EventSystems.AxisEventData (Unity engine): a directional move sent to the selected object.
namespace UnityEngine.EventSystems
{
    public class AxisEventData : BaseEventData
    {
        public AxisEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public MoveDirection moveDir { get; set; }
    }
}
