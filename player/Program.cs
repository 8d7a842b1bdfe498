// The start: registers the scenes, loads Intro and runs the game on the commands read from standard input.
using System;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var session = new Session(Console.Out);
            session.Start();
            string line;
            while (!Application.quitRequested && (line = Console.ReadLine()) != null)
            {
                if (!session.Run(line)) break;
            }
            PlayerPrefs.Save();
            return 0;
        }
    }
}
