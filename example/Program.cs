using System;
using System.IO;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Starts the game from its splash scene and plays the commands read from standard input, one a
    /// line, until the end of input or "quit". The argument "clear" ticks ClearPrefsData.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Host.UsePrefsFile(Path.Combine(Directory.GetCurrentDirectory(), "game.prefs"));
            Scenes.Register(Array.IndexOf(args, "clear") >= 0);
            Host.LoadScene("Splash");
            string line;
            while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                if (line.Trim() == "quit")
                {
                    break;
                }
                string shown = Commands.Execute(line);
                if (shown.Length > 0)
                {
                    Console.Write(shown);
                }
            }
        }
    }
}
