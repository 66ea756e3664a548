using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Host;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts the game as a new process of the host would (fresh engine, input, online server,
    /// language and game statics, a save folder of its own), runs input scripts and reads the log
    /// and the screen.
    /// </summary>
    public class Play
    {
        public readonly List<string> log = new List<string>();
        public readonly string dataFolder;

        private Play(string dataFolder)
        {
            this.dataFolder = dataFolder;
        }

        public static Play Start(string scene = "Loading", string dataFolder = null, string gameJoltUser = null)
        {
            dataFolder = dataFolder ?? FolderWithSave(null);
            Environment.SetEnvironmentVariable("PROGRAM_DATA", dataFolder);
            Environment.SetEnvironmentVariable("PROGRAM_GAMEJOLT_USER", gameJoltUser);
            Rewired.ReInput.Reset();
            GameJolt.API.GameJoltAPI.ResetServer();
            I2.Loc.LocalizationManager.CurrentLanguage = "English";
            ResetStatics(typeof(App).Assembly);

            Play play = new Play(dataFolder);
            Debug.echo = false;
            Debug.logged -= lastLogHandler;
            lastLogHandler = play.log.Add;
            Debug.logged += lastLogHandler;
            Game.Boot(scene);
            return play;
        }

        private static Action<string> lastLogHandler;

        /// <summary>
        /// A new save folder holding the given save file content (JSON, as the save stand-in writes
        /// it); none for null.
        /// </summary>
        public static string FolderWithSave(string save)
        {
            string folder = Directory.CreateTempSubdirectory("program-test").FullName;
            if (save != null)
            {
                File.WriteAllText(Path.Combine(folder, "SaveFile.es3"), save);
            }
            return folder;
        }

        /// <summary>
        /// A new process starts with every static at its initial value: the first start records
        /// them, later starts put them back (arrays and collections as new copies).
        /// </summary>
        private static void ResetStatics(Assembly assembly)
        {
            if (initialStatics == null)
            {
                initialStatics = new Dictionary<FieldInfo, object>();
                foreach (Type type in assembly.GetTypes())
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!type.IsGenericTypeDefinition && !field.IsLiteral && !field.IsInitOnly)
                        {
                            initialStatics[field] = field.GetValue(null);
                        }
                    }
                }
            }
            foreach (KeyValuePair<FieldInfo, object> pair in initialStatics)
            {
                object value = pair.Value;
                if (value is Array array)
                {
                    value = array.Clone();
                }
                else if (value is System.Collections.ICollection)
                {
                    value = Activator.CreateInstance(value.GetType());
                }
                pair.Key.SetValue(null, value);
            }
        }

        private static Dictionary<FieldInfo, object> initialStatics;

        /// <summary>
        /// Runs the input script ("FRAME VERB ARGS" lines, frames counted from the start) until its
        /// last frame, or the given frame.
        /// </summary>
        public Play Run(string input, int untilFrame)
        {
            Game.Run(untilFrame - Time.frameCount, InputScript.Parse(input));
            return this;
        }

        public string Screen()
        {
            return ScreenPrinter.Describe();
        }

        public string Log()
        {
            return string.Join("\n", log);
        }

        public static GameObject Find(string name)
        {
            return Engine.AllGameObjects().Find(go => go.name == name && go.activeInHierarchy);
        }
    }
}
