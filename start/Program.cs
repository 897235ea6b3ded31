// The start: builds the scene and runs the player loop on typed commands from standard input,
// until the input ends or the game quits.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Scene.Build();
        string line;
        while (!Application.QuitRequested && (line = Console.ReadLine()) != null)
            Commands.Run(line);
        PlayerPrefs.Save();
    }
}
