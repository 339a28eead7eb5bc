// The console player: starts the game in the current directory and reads one command a line.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Host.Start(Console.Out);
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            Host.Command(line);
        }
        Engine.Quit();
    }
}
