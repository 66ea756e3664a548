// Stand-in for Rewired.Controller (Rewired input package): an input device with its id, names and type.
namespace Rewired
{
    public abstract class Controller
    {
        public int id { get; internal set; }

        public string name { get; internal set; }

        public string hardwareName { get; internal set; }

        public ControllerType type { get; internal set; }
    }
}
