using System;
using System.IO;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Starts the game and plays it from commands typed one a line: example [SAVE_FOLDER] [SEED].
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string data = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("ARCHERY_DATA");
            if (string.IsNullOrEmpty(data))
            {
                data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".archery-save");
            }
            string seedText = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("ARCHERY_SEED");
            Game.Setup(data, int.TryParse(seedText, out int seed) ? seed : 1);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                Console.WriteLine("> " + line);
                Game.Run(line);
                if (line == "quit")
                {
                    return;
                }
            }
            // The end of the input closes the game as quit does.
            Engine.Quit();
        }
    }
}
