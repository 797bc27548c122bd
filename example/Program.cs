// The start: builds the game's main scene on the engine stand-in, runs it to the start menu, shows it, then
// takes typed commands: click PATH, press X Y, move X Y, release, wait SECONDS, show, quit. It ends as
// the application quits (PlayerPrefs written) on quit and at the end of its input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scene.Start();
        Console.WriteLine(Scene.Show());
        string line;
        // The loop stops on "quit" or when input runs out (ReadLine gives null). Both paths reach
        // Host.Quit below.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string[] words = line.Trim().Split(' ', 2);
            string arg = words.Length > 1 ? words[1].Trim() : "";
            // Numbers are parsed with the invariant culture, so "1.5" reads the same in any
            // locale. A word that does not parse becomes 0, e.g. "move 3 x" gives 3 and 0.
            float[] xy = Array.ConvertAll(arg.Split(' ', StringSplitOptions.RemoveEmptyEntries), s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0);
            switch (words[0])
            {
                case "click":
                    Console.WriteLine(Scene.Click(arg) ? "clicked " + arg : "no button at " + arg);
                    break;
                case "press":
                    // With fewer than two numbers the command prints the usage text instead of
                    // acting.
                    if (xy.Length < 2) goto default;
                    Host.Press(xy[0], xy[1]);
                    break;
                case "move":
                    if (xy.Length < 2) goto default;
                    Scene.MoveTo(xy[0], xy[1]);
                    break;
                case "release":
                    Host.Release();
                    break;
                case "wait":
                    if (xy.Length < 1) goto default;
                    Host.Run(xy[0]);
                    break;
                case "show":
                    Console.WriteLine(Scene.Show());
                    break;
                // A blank line is ignored without printing the usage text.
                case "":
                    break;
                default:
                    Console.WriteLine("commands: click PATH, press X Y, move X Y, release, wait SECONDS, show, quit");
                    break;
            }
        }
        Host.Quit();
    }
}
