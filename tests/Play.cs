// Starts the game as a new run of the player would: fresh objects and its own PlayerPrefs file.
using System;
using System.IO;
using Player;
using UnityEngine;
using UnityEngine.StandIn;

namespace Tests
{
    public class Play : IDisposable
    {
        public readonly StringWriter Log = new StringWriter();
        public readonly Session Session;
        readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

        public Play(Action<Play> before = null)
        {
            Runtime.Reset();
            PlayerPrefs.path = prefs;
            before?.Invoke(this);
            Session = new Session(Log);
            Session.Start();
        }

        public string Scene => Session.Scene;
        public void Do(string commands) { foreach (string line in commands.Split('\n')) Session.Run(line); }
        public string Screen => Session.Screen();

        public void Dispose()
        {
            Runtime.Reset();
            File.Delete(prefs);
        }
    }
}
