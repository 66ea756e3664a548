// Stand-in for Rewired.Player (Rewired input package): reads actions by name from the host's input, through its maps (one per category, ids 0 Gameplay, 1 UI, 2 SkipDelays, all enabled at first).
using System.Collections.Generic;

namespace Rewired
{
    public class Player
    {
        public class ControllerHelper
        {
            public class MapHelper
            {
                private readonly List<ControllerMap> maps = new List<ControllerMap>
                {
                    new ControllerMap(0, 0), new ControllerMap(1, 1), new ControllerMap(2, 2)
                };

                public ControllerMap GetMap(int mapId)
                {
                    return maps.Find(m => m.id == mapId);
                }

                /// <summary>
                /// The player's maps; every controller shares the one set.
                /// </summary>
                public IEnumerable<ControllerMap> GetMaps(ControllerType controllerType, int controllerId)
                {
                    return maps.AsReadOnly();
                }

                public void SetMapsEnabled(bool state, string categoryName)
                {
                    foreach (ControllerMap map in maps)
                    {
                        if (ReInput.mapping.GetMapCategory(map.categoryId).name == categoryName)
                        {
                            map.enabled = state;
                        }
                    }
                }

                public void SetAllMapsEnabled(bool state)
                {
                    foreach (ControllerMap map in maps)
                    {
                        map.enabled = state;
                    }
                }
            }

            public int joystickCount
            {
                get { return 0; }
            }

            public IList<Joystick> Joysticks
            {
                get { return new List<Joystick>().AsReadOnly(); }
            }

            public MapHelper maps { get; } = new MapHelper();
        }

        internal Player(int id)
        {
            this.id = id;
        }

        public int id { get; }

        public ControllerHelper controllers { get; } = new ControllerHelper();

        /// <summary>
        /// Held: the action's value is positive.
        /// </summary>
        public bool GetButton(string actionName)
        {
            return ReInput.Value(this, actionName, false) > 0f;
        }

        /// <summary>
        /// Held now and not at the end of the last frame.
        /// </summary>
        public bool GetButtonDown(string actionName)
        {
            return ReInput.Value(this, actionName, false) > 0f && ReInput.Value(this, actionName, true) <= 0f;
        }

        public float GetAxis(string actionName)
        {
            return ReInput.Value(this, actionName, false);
        }

        public float GetAxisRaw(string actionName)
        {
            return ReInput.Value(this, actionName, false);
        }
    }
}
