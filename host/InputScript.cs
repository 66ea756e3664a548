using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The player's hands: one command a line, "FRAME VERB ARGS", '#' starts a comment.
    /// press ACTION (down for that frame only), hold ACTION, release ACTION, axis ACTION VALUE,
    /// click OBJECTNAME, key KEYCODE, button NAME (a legacy input button), screen, quit.
    /// </summary>
    public class InputScript
    {
        private readonly List<string[]> commands = new List<string[]>();
        private readonly List<string> releaseNextFrame = new List<string>();
        private readonly List<KeyCode> keysUpNextFrame = new List<KeyCode>();
        private readonly List<string> buttonsUpNextFrame = new List<string>();

        public bool quit;

        public static InputScript Parse(string text)
        {
            InputScript script = new InputScript();
            foreach (string rawLine in text.Split('\n'))
            {
                string line = rawLine;
                int comment = line.IndexOf('#');
                if (comment >= 0)
                {
                    line = line.Substring(0, comment);
                }
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length < 2)
                {
                    continue;
                }
                int.Parse(words[0], CultureInfo.InvariantCulture);
                script.commands.Add(words);
            }
            return script;
        }

        public static InputScript Load(string path)
        {
            return Parse(File.ReadAllText(path));
        }

        /// <summary>
        /// Sets this frame's input before the engine runs it; returns true where the screen is asked for.
        /// </summary>
        public bool Apply(int frame)
        {
            foreach (string action in releaseNextFrame)
            {
                Rewired.ReInput.SetButton(action, false);
            }
            releaseNextFrame.Clear();
            foreach (KeyCode key in keysUpNextFrame)
            {
                Input.SetKey(key, false);
            }
            keysUpNextFrame.Clear();
            foreach (string button in buttonsUpNextFrame)
            {
                Input.SetButton(button, false);
            }
            buttonsUpNextFrame.Clear();

            bool screen = false;
            foreach (string[] words in commands)
            {
                if (int.Parse(words[0], CultureInfo.InvariantCulture) != frame)
                {
                    continue;
                }
                switch (words[1])
                {
                    case "press":
                        Rewired.ReInput.SetButton(words[2], true);
                        releaseNextFrame.Add(words[2]);
                        break;
                    case "hold":
                        Rewired.ReInput.SetButton(words[2], true);
                        break;
                    case "release":
                        Rewired.ReInput.SetButton(words[2], false);
                        break;
                    case "axis":
                        Rewired.ReInput.SetAxis(words[2], float.Parse(words[3], CultureInfo.InvariantCulture));
                        break;
                    case "click":
                        Click(string.Join(" ", words, 2, words.Length - 2));
                        break;
                    case "key":
                        KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[2]);
                        Input.SetKey(key, true);
                        keysUpNextFrame.Add(key);
                        break;
                    case "button":
                        Input.SetButton(words[2], true);
                        buttonsUpNextFrame.Add(words[2]);
                        break;
                    case "screen":
                        screen = true;
                        break;
                    case "quit":
                        quit = true;
                        break;
                    default:
                        throw new FormatException("Unknown input command: " + string.Join(" ", words));
                }
            }
            return screen;
        }

        private static void Click(string objectName)
        {
            foreach (GameObject go in Engine.AllGameObjects())
            {
                if (go.name == objectName && go.activeInHierarchy)
                {
                    UnityEngine.EventSystems.EventSystem.current.Click(go);
                    return;
                }
            }
            Debug.LogWarning("click: no active object named " + objectName);
        }
    }
}
