// Stand-in for UnityEngine.Resources (Unity engine core): the assets the player registers (prefabs), and for
// every other path a blank placeholder asset of the asked type, named by its path.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// Makes an asset (e.g. a prefab the player builds) loadable under a path.
        public static void Register(string path, Object asset) => assets[path] = asset;

        /// An unregistered path asked for without a type is one of the game's sound clips.
        public static Object Load(string path) => Load(path, typeof(AudioClip));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path, Type type)
        {
            if (assets.TryGetValue(path, out Object asset) && (type == typeof(AudioClip) || type.IsInstanceOfType(asset))) return asset;
            var placeholder = (Object)Activator.CreateInstance(type, true);
            placeholder.name = path.Substring(path.LastIndexOf('/') + 1);
            return assets[path] = placeholder;
        }

        public static T[] LoadAll<T>(string path) where T : Object =>
            assets.Where(kv => kv.Key.StartsWith(path.TrimEnd('/') + "/") && kv.Value is T).Select(kv => (T)kv.Value).ToArray();
    }
}
