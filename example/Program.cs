/*
 * Runs one frame after loading the menu, then reads commands from standard input until input runs
 * out or the engine requests quit, running one command per line followed by one frame.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the host's part: loads the menu, then turns each typed command into clicks, held axes or
/// waiting, and ends each command with one frame.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Menu");
        // LoadScene completes at the start of the next frame, so this frame makes the menu current
        // before input is read.
        Engine.Frame();
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            // Dropping empty entries makes a blank line produce no words, which Command silently
            // ignores.
            Command(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
            Engine.Frame();
        }
    }

    private static void Command(string[] words)
    {
        if (words.Length == 2 && words[0] == "click")
        {
            Action press;
            if (Scenes.Buttons.TryGetValue(words[1], out press))
            {
                press();
            }
            else
            {
                Console.WriteLine("buttons: " + string.Join(", ", Scenes.Buttons.Keys));
            }
        }
        else if (words.Length == 4 && words[0] == "move")
        {
            Input.SetAxis("Horizontal", Number(words[1]));
            Input.SetAxis("Vertical", Number(words[2]));
            Wait(Number(words[3]));
            Input.ReleaseAxes();
            GameObject player = GameObject.FindWithTag("Player");
            Console.WriteLine(player == null ? "no player here" : player.name + " stands at " + player.transform.position);
        }
        else if (words.Length == 2 && words[0] == "wait")
        {
            Wait(Number(words[1]));
        }
        else if (words.Length > 0)
        {
            Console.WriteLine("commands: click NAME, move X Y SECONDS, wait SECONDS");
        }
    }

    // Lets that much game time pass, a frame at a time.
    public static void Wait(float seconds)
    {
        // Zero or negative seconds runs no frames; for example, 0.5 seconds with a FrameTime of
        // 0.02 would round to 25 frames.
        for (int i = 0; i < Math.Round(seconds / Engine.FrameTime); i++)
        {
            Engine.Frame();
        }
    }

    private static float Number(string word)
    {
        // Invariant culture keeps the dot as the decimal separator, and a malformed number throws
        // uncaught here.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
