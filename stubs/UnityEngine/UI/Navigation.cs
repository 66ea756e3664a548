// Stand-in for UnityEngine.UI.Navigation (Unity engine): which directional moves may leave a Selectable (here between siblings).
namespace UnityEngine.UI
{
    public struct Navigation
    {
        public enum Mode
        {
            None,
            Horizontal,
            Vertical,
            Automatic
        }

        public Mode mode { get; set; }

        public static Navigation defaultNavigation
        {
            get { return new Navigation { mode = Mode.Automatic }; }
        }
    }
}
