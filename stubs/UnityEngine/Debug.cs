// Stand-in for UnityEngine.Debug (Unity engine): prints "[frame] message" to the console and raises Debug.logged for tests.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>Raised with each printed line.</summary>
        public static event Action<string> logged;

        /// <summary>False stops printing to the console (logged is still raised).</summary>
        public static bool echo = true;

        public static void Log(object message)
        {
            Write("", message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning: ", message);
        }

        public static void LogWarning(object message, Object context)
        {
            Write("Warning: ", message);
        }

        public static void LogError(object message)
        {
            Write("Error: ", message);
        }

        public static void LogError(object message, Object context)
        {
            Write("Error: ", message);
        }

        public static void LogException(Exception exception)
        {
            Write("Error: ", exception);
        }

        private static void Write(string prefix, object message)
        {
            string line = "[" + Engine.frameCount + "] " + prefix + (message == null ? "Null" : message.ToString());
            if (echo) Console.Out.WriteLine(line);
            logged?.Invoke(line);
        }
    }
}
