using System;
using UnityEngine;

/// <summary>
/// The start: launches the game as a phone would, with its PlayerPrefs in game.prefs in the working
/// folder, then reads one command a line until quit or the end of input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        PlayerPrefs.Use("game.prefs");
        Scenes.Launch();
        Engine.Print("Menu loaded. Commands: click NAME, tap X Y, key NAME, wait S, show, quit.");
        string line;
        while ((line = Console.ReadLine()) != null && Commands.Execute(line))
        {
        }
        Engine.Quit();
    }
}
