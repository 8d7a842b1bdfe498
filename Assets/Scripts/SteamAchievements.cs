using Steamworks;

//Unlocks an achievement on the player's Steam account. Without a running Steam client nothing is recorded there;
//the game keeps its own copy of every award in PlayerPrefs.
public static class SteamAchievements {
	/// <summary>
	/// Init runs once, on first use of the class. If it fails, every later call returns without
	/// touching Steam.
	/// </summary>
	static bool steamInitialized = SteamAPI.Init();

	public static void setAchievement(string id) {
		if (!steamInitialized) {
			return;
		}
		SteamUserStats.SetAchievement(id);
		// StoreStats sends the unlock to Steam's servers.
		SteamUserStats.StoreStats();
	}
}
