// Stand-in for UnityEngine.EventSystems.BaseEventData (Unity engine): what an event carries; here only the EventSystem that sent it.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
            this.eventSystem = eventSystem;
        }

        internal EventSystem eventSystem { get; }
    }
}
