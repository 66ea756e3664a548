using System;
using System.Globalization;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Plays the built game as Unity's player does: loads the first scene and runs frames.
    /// dotnet run --project host -- [--scene NAME] [--frames N] [--input FILE]
    /// </summary>
    public static class HostProgram
    {
        public static int Main(string[] args)
        {
            string scene = "Loading";
            int frames = 36000;
            InputScript input = new InputScript();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--scene": scene = args[i + 1]; break;
                    case "--frames": frames = int.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
                    case "--input": input = InputScript.Load(args[i + 1]); break;
                    default:
                        Console.Error.WriteLine("usage: [--scene NAME] [--frames N] [--input FILE]");
                        return 2;
                }
            }
            Game.Boot(scene);
            Game.Run(frames, input);
            Engine.Quit();
            Console.Write(ScreenPrinter.Describe());
            return 0;
        }
    }
}
