// Stand-in for Rewired.ReInput (Rewired input package): one player whose actions the host sets by name; each action belongs to a map category (Gameplay, UI, SkipDelays).
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
    public static class ReInput
    {
        public class PlayerHelper
        {
            private readonly List<Player> all = new List<Player> { new Player(0) };

            /// <summary>
            /// The player with that id, or null (there is only player 0).
            /// </summary>
            public Player GetPlayer(int playerId)
            {
                return all.Find(p => p.id == playerId);
            }

            public IList<Player> Players
            {
                get { return all.AsReadOnly(); }
            }
        }

        public class ControllerHelper
        {
            public int joystickCount
            {
                get { return 0; }
            }

            public IList<Joystick> Joysticks
            {
                get { return new List<Joystick>().AsReadOnly(); }
            }

            public bool IsControllerAssigned(ControllerType controllerType, Controller controller)
            {
                return false;
            }
        }

        public class MappingHelper
        {
            public InputMapCategory GetMapCategory(int mapCategoryId)
            {
                return mapCategoryId >= 0 && mapCategoryId < categories.Length ? categories[mapCategoryId] : null;
            }
        }

        internal static readonly InputMapCategory[] categories =
        {
            new InputMapCategory(0, "Gameplay"), new InputMapCategory(1, "UI"), new InputMapCategory(2, "SkipDelays")
        };

        /// <summary>
        /// The category id of each action the game reads; an action not listed is never blocked by a map.
        /// </summary>
        private static readonly Dictionary<string, int> actionCategories = new Dictionary<string, int>
        {
            { "MoveH", 0 }, { "MoveV", 0 }, { "Boost", 0 }, { "Grapple", 0 }, { "EMP", 0 }, { "Nuke", 0 }, { "Pause", 0 },
            { "UISubmit", 1 }, { "UICancel", 1 }, { "UIHorizontal", 1 }, { "UIVertical", 1 }, { "LeaderboardMode", 1 },
            { "OptionsMenu1", 1 }, { "OptionsMenu2", 1 },
            { "SkipDelays", 2 }
        };

        private static readonly Dictionary<string, float> values = new Dictionary<string, float>();
        private static Dictionary<string, float> lastFrameValues = new Dictionary<string, float>();

        static ReInput()
        {
            Engine.frameEnded += () => lastFrameValues = new Dictionary<string, float>(values);
        }

        public static PlayerHelper players { get; } = new PlayerHelper();

        public static ControllerHelper controllers { get; } = new ControllerHelper();

        public static MappingHelper mapping { get; } = new MappingHelper();

        /// <summary>
        /// Host input: a button action held (1) or released (0) from now on.
        /// </summary>
        public static void SetButton(string action, bool held)
        {
            values[action] = held ? 1f : 0f;
        }

        /// <summary>
        /// Host input: an axis action's value (-1..1) from now on.
        /// </summary>
        public static void SetAxis(string action, float value)
        {
            values[action] = value;
        }

        /// <summary>
        /// For tests: releases every action and enables every map again.
        /// </summary>
        public static void Reset()
        {
            values.Clear();
            lastFrameValues.Clear();
            foreach (Player player in players.Players)
            {
                player.controllers.maps.SetAllMapsEnabled(true);
            }
        }

        /// <summary>
        /// The action's value now or at the end of the last frame; 0 while its category's map is
        /// disabled for the player.
        /// </summary>
        internal static float Value(Player player, string action, bool lastFrame)
        {
            if (actionCategories.TryGetValue(action, out int category) && !player.controllers.maps.GetMap(category).enabled)
            {
                return 0f;
            }
            return (lastFrame ? lastFrameValues : values).TryGetValue(action, out float value) ? value : 0f;
        }
    }
}
