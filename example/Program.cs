using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the host's part: loads the menu, then plays the commands read from standard input, one a line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Load("menu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Load(string level)
    {
        Scenes.Register();
        Application.LoadLevel(level);
        Engine.Frame();
    }

    /// <summary>
    /// down X Y, move X Y, up, key K, wait S, show.
    /// </summary>
    public static void Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length == 0 ? "" : words[0])
        {
            case "down":
            case "move":
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                Input.mouseHeld |= words[0] == "down";
                Engine.Frame();
                break;
            case "up":
                Input.mouseHeld = false;
                Engine.Frame();
                break;
            case "key":
                Input.keyPressed = Enum.Parse<KeyCode>(words[1]);
                Engine.Frame();
                break;
            case "wait":
                Engine.Run(Number(words[1]));
                break;
            case "show":
                Camera.main.Render();
                break;
            default:
                Console.WriteLine("commands: down X Y, move X Y, up, key K, wait S, show");
                break;
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
