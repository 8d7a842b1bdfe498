// Stand-in for Steamworks.NET (namespace Steamworks), written from the game's calls in SteamAchievements.cs:
// a Steam client that is running and records the achievements the game sets and stores.
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamAPI
    {
        public static bool Init() => true;
    }

    public static class SteamUserStats
    {
        static readonly HashSet<string> set = new HashSet<string>();
        static readonly HashSet<string> stored = new HashSet<string>();

        /// Achievements set on the client, and those sent to the server by StoreStats.
        public static IReadOnlyCollection<string> Achieved => set;
        public static IReadOnlyCollection<string> Stored => stored;

        public static bool SetAchievement(string pchName)
        {
            set.Add(pchName);
            return true;
        }

        public static bool StoreStats()
        {
            stored.UnionWith(set);
            return true;
        }
    }
}
