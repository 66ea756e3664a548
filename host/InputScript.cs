/*
 * Turns a text script of frame-numbered commands into simulated player input. Parse or Load keeps
 * every command line together with its frame number. Apply then sets one frame's input. It first
 * lets go of the presses, keys and buttons queued by the previous call. It then runs each command
 * for that frame, in file order, against Rewired's buttons and axes, the legacy Input, or the
 * event system. Held buttons and axis values stay until a later command changes them, and the quit
 * flag stays set once a quit command has run.
 */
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
        /// <summary>
        /// Each entry pairs the frame with the whole split line, so words[0] is the frame and
        /// words[1] the verb. Entries keep file order, and several may share a frame.
        /// </summary>
        private readonly List<KeyValuePair<int, string[]>> commands = new List<KeyValuePair<int, string[]>>();

        /// <summary>
        /// What a press, key or button lets go of at the start of the next frame.
        /// </summary>
        private readonly List<Action> releaseNextFrame = new List<Action>();

        public bool quit;

        /// <summary>
        /// Splits on '\n' only. A '\r' left by Windows line ends is whitespace, so the word split
        /// below drops it.
        /// </summary>
        public static InputScript Parse(string text)
        {
            InputScript script = new InputScript();
            foreach (string rawLine in text.Split('\n'))
            {
                string line = rawLine;
                // Everything from the first '#' on is dropped, so an argument cannot contain '#'.
                int comment = line.IndexOf('#');
                if (comment >= 0)
                {
                    line = line.Substring(0, comment);
                }
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                // Blank lines, comment-only lines and a frame number with no verb are skipped. The
                // verb itself is checked only when Apply reaches that frame.
                if (words.Length < 2)
                {
                    continue;
                }
                // int.Parse throws on a first word that is not a whole number, so a bad frame
                // fails when the script loads, not during play.
                script.commands.Add(new KeyValuePair<int, string[]>(int.Parse(words[0], CultureInfo.InvariantCulture), words));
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
            // Inputs queued by the previous call are released before this frame's commands run. So
            // "10 press Fire" reads as down during frame 10 only, and an "11 press Fire" sets it
            // down again after the release.
            foreach (Action release in releaseNextFrame)
            {
                release();
            }
            releaseNextFrame.Clear();

            bool screen = false;
            // Every command is scanned each frame. Commands for the same frame run in file order,
            // so "hold X" then "release X" on one frame leaves X up.
            foreach (KeyValuePair<int, string[]> command in commands)
            {
                if (command.Key != frame)
                {
                    continue;
                }
                string[] words = command.Value;
                switch (words[1])
                {
                    case "press":
                        Rewired.ReInput.SetButton(words[2], true);
                        releaseNextFrame.Add(() => Rewired.ReInput.SetButton(words[2], false));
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
                        // The object name is rejoined from the remaining words with single spaces.
                        // Names containing spaces work, but runs of spaces collapse to one.
                        Click(string.Join(" ", words, 2, words.Length - 2));
                        break;
                    case "key":
                        // Enum.Parse here is case-sensitive and throws on a key name KeyCode
                        // lacks.
                        KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[2]);
                        Input.SetKey(key, true);
                        releaseNextFrame.Add(() => Input.SetKey(key, false));
                        break;
                    case "button":
                        Input.SetButton(words[2], true);
                        releaseNextFrame.Add(() => Input.SetButton(words[2], false));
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

        /// <summary>
        /// Clicks the first active object whose name matches exactly, in the order
        /// Engine.AllGameObjects yields them. An absent or inactive object only logs a warning.
        /// </summary>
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
