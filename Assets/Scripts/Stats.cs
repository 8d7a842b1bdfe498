/*
 * Holds the current session's counters in static fields and career totals in PlayerPrefs. Each
 * career stat is stored per airport under "<airport>_<stat>". The add methods increase only the
 * current airport's entry, and the get methods sum that stat over the fixed airportKeys list.
 */
using System;
using UnityEngine;

public static class Stats {
	public static float sessionScore;
	public static float sessionLandings;
	public static float sessionTakeoffs;
	public static float sessionMishaps;
	public static float sessionTimeElapsed;
	public static float sessionTimeElapsedSaved;
	public static float passengerSatisfaction = 1f;
	public static int numPlanesWaiting;

	static readonly string[] airportKeys = { "jamaica", "newyork", "ontario", "losangeles", "vancouver", "castlegar",
		"rockymt", "boston", "seattle", "gibraltar", "sandiego", "dallas" };

	/// <summary>
	/// Restores every session field to its starting value, with passengerSatisfaction going back to
	/// 1 rather than 0. The career totals in PlayerPrefs are left as they are.
	/// </summary>
	public static void reset() {
		sessionScore = 0;
		sessionLandings = 0;
		sessionTakeoffs = 0;
		sessionMishaps = 0;
		sessionTimeElapsed = 0;
		sessionTimeElapsedSaved = 0;
		passengerSatisfaction = 1f;
		numPlanesWaiting = 0;
	}

	//Same "m:ss" form as the in-game TIME ELAPSED counter; the saved time is the one a move100 score is made of
	public static string getSessionTime() {
		// Example: 125 saved seconds give minutes 2 and seconds 5, shown as "2:05"; the ":0" pads
		// single-digit seconds.
		float minutes = Mathf.Floor(sessionTimeElapsedSaved / 60);
		float seconds = Mathf.Floor(sessionTimeElapsedSaved % 60);
		return minutes + (seconds < 10 ? ":0" : ":") + seconds;
	}

	//Career totals, kept per airport under the keys CareerStats reads
	static string airportKey() {
		switch (GameManager.airport) {
			case Airport.LaGuardia: return "newyork";
			case Airport.TorontoIsland: return "ontario";
			case Airport.KingstonJamaica: return "jamaica";
			case Airport.RockyMountain: return "rockymt";
			// Airports not listed lower-case their enum name, e.g. LosAngeles to "losangeles".
			// Only keys in airportKeys are ever summed by total.
			default: return GameManager.airport.ToString().ToLower();
		}
	}

	static void addTo(string stat, float value) {
		string key = airportKey() + "_" + stat;
		// A key that is not set yet reads as 0, so the first add creates the entry with the added
		// value.
		PlayerPrefs.SetFloat(key, PlayerPrefs.GetFloat(key) + value);
	}

	static float total(string stat) {
		float sum = 0;
		foreach (string airport in airportKeys) {
			sum += PlayerPrefs.GetFloat(airport + "_" + stat);
		}
		return sum;
	}

	public static void addToCumulativeMovements() {
		addTo("movements", 1);
	}

	public static void addToCumulativeCrashes() {
		addTo("crashes", 1);
	}

	//Called once a minute by the airport script; time is kept in seconds
	public static void addToCumulativeTime() {
		addTo("time", 60);
	}

	public static float getCumulativeMovements() {
		return total("movements");
	}

	public static float getCumulativeCrashes() {
		return total("crashes");
	}

	public static string getCumulativeTime() {
		float time = total("time");
		// Example: 90061 seconds give 1 whole day and a remainder of 3661 s, shown as "1D
		// 01:01:01". Under a day the day part is left out, so 60 s shows as "00:01:00".
		TimeSpan interval = TimeSpan.FromSeconds(time % 86400);
		string days = Math.Floor(time / 86400) == 0 ? "" : Math.Floor(time / 86400) + "D ";
		return days + string.Format("{0:D2}:{1:D2}:{2:D2}", interval.Hours, interval.Minutes, interval.Seconds);
	}
}
