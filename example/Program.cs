// The host's part of the engine: registers the scenes, loads the first one, runs the frame loop and
// takes the player's taps from standard input, one line at a time:
//   tap NAME | key Escape | touch NAME | wait SECONDS | quit
// At quit, at the end of input, or when the game quits, the run ends as the app's quit (Host.Quit).
// After each line it prints what the screen shows: the active panels and their texts.
using System;
using System.IO;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Host.DataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "heist-game");
            Directory.CreateDirectory(Host.DataPath);
            Scenes.Register();
            Host.LoadScene(args.Length > 0 ? args[0] : "Splash");
            Host.RunFrames(2);
            Screen.Print(Console.Out);
            string line;
            while (!Host.HasQuit && (line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0) continue;
                if (line == "quit") break;
                Console.WriteLine("> " + line);
                if (!Run(line)) Console.WriteLine("? " + line);
                Screen.Print(Console.Out);
            }
            Host.Quit();
            return 0;
        }

        // Carries out one line; false when it can't be done.
        public static bool Run(string line)
        {
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space);
            string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
            bool done = true;
            switch (verb)
            {
                case "tap": done = Screen.Tap(arg); break;
                case "key": Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg)); break;
                case "touch": done = Screen.Touch(arg); break;
                case "wait": Host.RunSeconds(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
                default: return false;
            }
            Host.RunFrames(2);
            return done;
        }
    }
}
