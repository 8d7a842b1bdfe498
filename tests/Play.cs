// Starts the game as a new run of the player would: fresh objects and its own PlayerPrefs file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Player;
using UnityEngine;
using UnityEngine.StandIn;

namespace Tests
{
    /// <summary>
    /// Each instance is one run: the constructor resets the runtime, the seeded random, the game's
    /// statics and the prefs path before the session starts, and Dispose resets the runtime again
    /// and deletes the prefs file.
    /// </summary>
    public class Play : IDisposable
    {
        public readonly StringWriter Log = new StringWriter();
        public readonly Session Session;
        /// <summary>
        /// A new file name for each instance, so saved values from one run do not reach another.
        /// </summary>
        readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

        // the game's static fields as a new start of the program has them, put back before each run
        static readonly List<(FieldInfo field, object value)> statics = typeof(GameManager).Assembly.GetTypes()
            .Where(t => !t.IsGenericTypeDefinition)
            .SelectMany(t => { RuntimeHelpers.RunClassConstructor(t.TypeHandle); return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic); })
            .Where(f => !f.IsLiteral && !f.IsInitOnly)
            .Select(f => (f, Copy(f.GetValue(null)))).ToList();

        /// <summary>
        /// Generic lists are rebuilt from their items, so a run that adds to one leaves the
        /// captured start value as it was; arrays and every other value are returned as the same
        /// reference.
        /// </summary>
        static object Copy(object value) => value is IList list && value.GetType().IsGenericType ? Activator.CreateInstance(value.GetType(), list) : value;

        public Play(Action<Play> before = null)
        {
            Runtime.Reset();
            UnityEngine.Random.InitState(1);
            foreach (var (field, value) in statics) field.SetValue(null, Copy(value));
            PlayerPrefs.path = prefs;
            // Runs after the statics and prefs path are reset but before Session.Start, so prefs
            // set here are in place when the session begins.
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
