// Starts the game in the console: reads commands from standard input until its end.
using System;
using UnityEngine;

namespace AllInOneWordGame.Host
{
    public static class Program
    {
        public static void Main()
        {
            Game.Boot();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Game.Run(line);
            }
            Application.Quit();
        }
    }
}
