/*
 * Holds the game's global state in static fields that other scripts read and write directly: the
 * chosen airport, the game mode, audio volumes, session flags and tuning values. It turns that
 * state into level codes, display titles, saved best scores and unlocked awards. Start runs for
 * each GameManager component. Only the first instance survives scene loads, owns the music
 * AudioSource and starts the intro track, while every instance resets the platform flags and the
 * frame-rate cap. saveScore and the achievement methods read session counters from Stats and
 * compare them with PlayerPrefs values keyed by airport and mode. The award methods also report to
 * SteamAchievements and show messages through activeAirport, so that reference must be set before
 * they run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Unity.Services;
using Unity.Services.Core;
using Unity.Services.Core.Environments;
using UnityEngine.SceneManagement;
using Steamworks;
using Random = UnityEngine.Random;
using System.Security.Cryptography;
 
/// <summary>
/// The MonoBehaviour part only supplies Start and the lifetime of the music object. Nearly every
/// member is static, so values are shared by all instances and keep whatever was last assigned
/// across scene loads, no matter which GameManager object currently exists.
/// </summary>
public class GameManager : MonoBehaviour {
	public enum TrafficPattern { PatternA, PatternB };
	public static bool aPanelIsOpen = false;
	/// <summary>
	/// gameMode and airport together select the level code, both titles, the PlayerPrefs score keys
	/// and which awards can unlock; until something assigns them they start as time trial at
	/// Kingston.
	/// </summary>
	public static GameMode gameMode = GameMode.timeTrial;
	public static TrafficPattern trafficPattern = TrafficPattern.PatternA;
	public static Airport airport = Airport.KingstonJamaica;

	/// <summary>
	/// Start overwrites these two flags on every call (false and true), so their initial values do
	/// not survive past the first Start.
	/// </summary>
	public static bool forMobile;
	public static bool fullMobileVersion;
	/// <summary>
	/// Holds the first GameManager whose Start ran; Start tests it against null to decide which
	/// object becomes the persistent music owner.
	/// </summary>
	private static GameManager Instance = null;
	
	public static string chooseRunwayButtonA;
	public static string chooseRunwayButtonB;
	
	/// <summary>
	/// The crash and award methods send their messages, and the crash method its silencing step,
	/// through this static reference, so it must point at the running airport before those methods
	/// reach those steps or they will throw a NullReferenceException.
	/// </summary>
	public static AirportScript activeAirport;
	/// <summary>
	/// Created and assigned only in the first instance's Start; startIntroMusic and stopIntroMusic
	/// dereference it, so calling either before that Start has run fails.
	/// </summary>
	public static AudioSource musicAudioSource;
	public static bool allLevelsUnlocked = false;
	/// <summary>
	/// Scale factor derived in Start from the screen width against a 1440-pixel base and clamped so
	/// it is never below 1.
	/// </summary>
	public static float screenResAdjustment;

	[NonSerialized]
	public static float busyness;
	public static AicraftLabelSetting aircraftLabelSetting;

	public static SwipeDirection swipeDirection;
	
	public static float towerHeight;
	
	public static Weather weather;
	
	public static bool madTweetsOn;
	
	/// <summary>
	/// Of these volumes only musicVol is set in this class, loaded in Start from PlayerPrefs or
	/// defaulted, and applied by startIntroMusic when playback begins.
	/// </summary>
	public static float musicVol;
	public static float soundsVol;
	public static float voicesVol;
	
	public static bool newVersionAvailable;
	
	public static bool hideDirectDownloadUpdates;
	
	public static bool enableMASiap;  //For making the mobile version at a later date, with MAS iap.
	
	public static bool togglingFullScreenButton;
	public static bool fullScreenOn;
	
    /// <summary>
    /// Set outside this class; saveScore refuses to record a move 100 time unless it is true.
    /// </summary>
    public static bool m100_achieved;

	public static string currentPurchase_name;
	public static string currentPurchase_price;

	/// <summary>
	/// Unity calls this once per GameManager component before its first frame. The static flags
	/// below are reassigned on every call, while the music setup runs only for the first instance,
	/// so a scene holding another GameManager resets these statics without creating a second audio
	/// source.
	/// </summary>
	void Start() {
		// These assignments override the field initializers and any earlier value each time a
		// GameManager starts: all levels unlocked, forMobile false, fullMobileVersion true,
		// enableMASiap false, hideDirectDownloadUpdates true.
		allLevelsUnlocked = true;
		
		forMobile = false;
		fullMobileVersion = true;

		enableMASiap = false;

		hideDirectDownloadUpdates = true;

		// Screen.width and 1440 are both ints, so the division truncates before the result becomes
		// a float. A 2560-pixel screen gives 1, a 2880-pixel screen gives 2, and a 1280-pixel
		// screen gives 0, which the check below raises to 1.
		screenResAdjustment = Screen.width/1440;
		if (screenResAdjustment < 1f) {
			screenResAdjustment = 1f;
		}

        // The saved music volume is used only when the marker key holds exactly 2.
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install, or any other marker
        // value, falls back to the 0.15 default.
        if (PlayerPrefs.GetInt("settingsHaveBeenSaved") == 2) {
            musicVol = PlayerPrefs.GetFloat("musicVolume");
        }
        else {
            musicVol = .15f;
        }

		// Singleton guard. The first GameManager to start marks its GameObject to survive scene
		// loads and becomes the only owner of the music source. Later instances skip this block,
		// so they never add a second AudioSource or restart the track.
		if(Instance == null){
			DontDestroyOnLoad(gameObject);
			Instance = this;
			
			musicAudioSource = gameObject.AddComponent<AudioSource>();
			// The clip is loaded by name from a Resources folder; Resources.Load returns null when
			// no asset matches, and the cast passes that null through to the clip.
			musicAudioSource.clip = (AudioClip)Resources.Load("positively-motivating");
			// Must come after musicAudioSource is assigned and after musicVol is set above,
			// because startIntroMusic reads both.
			startIntroMusic();
		}

		checkForNotifications();
		// Unity ignores Application.targetFrameRate on desktop while vSync is on, so vSync is
		// turned off first to let the 60 fps cap take effect.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;
	}

	/// <summary>
	/// Maps the current airport and game mode to a numeric level code between 201 and 250, each
	/// code used by one pairing only. Most airports take four consecutive codes in the order
	/// building traffic, time trial, continuous play, move 100; for example, LaGuardia with
	/// continuous play gives 207. Any pairing without a branch, such as a fire mode at Boston,
	/// falls out of the switch and returns 0, so callers must treat 0 as no level code.
	/// </summary>
	public static int getLevelMode() {
		switch (airport) {
			case Airport.KingstonJamaica:
				if (gameMode == GameMode.buildingTraffic) 
					return 201;
				else if (gameMode == GameMode.timeTrial) 
					return 202;
				else if (gameMode == GameMode.continuousPlay) 
					return 203;
				else if (gameMode == GameMode.move100) 
					return 204;
				// Reached when this airport has no code for the current mode; the break leads to
				// the final return of 0.
				break;
				
			case Airport.LaGuardia:
				if (gameMode == GameMode.buildingTraffic) 
					return 205;
				else if (gameMode == GameMode.timeTrial) 
					return 206;
				else if (gameMode == GameMode.continuousPlay) 
					return 207;
				else if (gameMode == GameMode.move100) 
					return 208;
				break;
				
			case Airport.RockyMountain:
				if (gameMode == GameMode.buildingTraffic)
					return 209;
				else if (gameMode == GameMode.timeTrial)
					return 210;
				else if (gameMode == GameMode.continuousPlay)
					return 211;
				else if (gameMode == GameMode.move100)
					return 212;
				break;
				
			case Airport.TorontoIsland:
				if (gameMode == GameMode.buildingTraffic)
					return 213;
				else if (gameMode == GameMode.timeTrial)
					return 214;
				else if (gameMode == GameMode.continuousPlay)
					return 215;
				else if (gameMode == GameMode.move100)
					return 216;
				break;
				
			case Airport.Vancouver:
				if (gameMode == GameMode.buildingTraffic)
					return 217;
				else if (gameMode == GameMode.timeTrial)
					return 218;
				else if (gameMode == GameMode.continuousPlay)
					return 219;
				else if (gameMode == GameMode.move100)
					return 220;
				break;
				
			// Castlegar is the one airport here with six modes: building traffic 221, fire 222,
			// continuous play 223 and large fire 224, then time trial 233 and move 100 234. Those
			// last two sit between Boston's 229 to 232 and Seattle's 235 to 238.
			case Airport.Castlegar:
				if (gameMode == GameMode.buildingTraffic)
					return 221;
				else if (gameMode == GameMode.fire)
					return 222;
				else if (gameMode == GameMode.continuousPlay) 
					return 223;
				else if (gameMode == GameMode.largeFire) 
					return 224;
				else if (gameMode == GameMode.timeTrial) 
					return 233;
				else if (gameMode == GameMode.move100)
					return 234;
				break;
				
			case Airport.LosAngeles:
				if (gameMode == GameMode.buildingTraffic) 
					return 225;
				else if (gameMode == GameMode.timeTrial) 
					return 226;
				else if (gameMode == GameMode.continuousPlay) 
					return 227;
				else if (gameMode == GameMode.move100) 
					return 228;
				break;
				
			case Airport.Boston:
				if (gameMode == GameMode.buildingTraffic) 
					return 229;
				else if (gameMode == GameMode.timeTrial) 
					return 230;
				else if (gameMode == GameMode.continuousPlay) 
					return 231;
				else if (gameMode == GameMode.move100) 
					return 232;
				break;
			case Airport.Seattle:
				if (gameMode == GameMode.buildingTraffic)
					return 235;
				else if (gameMode == GameMode.timeTrial)
					return 236;
				else if (gameMode == GameMode.continuousPlay)
					return 237;
				else if (gameMode == GameMode.move100)
					return 238;
				break;
			case Airport.Gibraltar:
				if (gameMode == GameMode.buildingTraffic)
					return 239;
				else if (gameMode == GameMode.timeTrial)
					return 240;
				else if (gameMode == GameMode.continuousPlay)
					return 241;
				else if (gameMode == GameMode.move100)
					return 242;
				break;
			case Airport.SanDiego:
				if (gameMode == GameMode.buildingTraffic)
					return 243;
				else if (gameMode == GameMode.timeTrial)
					return 244;
				else if (gameMode == GameMode.continuousPlay)
					return 245;
				else if (gameMode == GameMode.move100)
					return 246;
				break;
			case Airport.Dallas:
				if (gameMode == GameMode.buildingTraffic)
					return 247;
				else if (gameMode == GameMode.timeTrial)
					return 248;
				else if (gameMode == GameMode.continuousPlay)
					return 249;
				else if (gameMode == GameMode.move100)
					return 250;
				break;
		}
		// Also returned when airport holds a value that has no case at all.
		return 0;
	}
	
	//MARK:  Create Title Factory
	public static string getAirportTitle() {
		// Returns the upper-case display name for the current airport. An airport value without a
		// case falls back to "KINGSTON", the same airport the field starts with.
		switch (airport) {
			case Airport.KingstonJamaica:
				return "KINGSTON";
			case Airport.LaGuardia:
				return "LAGUARDIA";
			case Airport.RockyMountain:
				return "ROCKY MOUNTAIN";
			case Airport.TorontoIsland:
				return "TORONTO ISLAND";
			case Airport.Vancouver:
				return "VANCOUVER";
			case Airport.Castlegar:
				return "CASTLEGAR";
			case Airport.LosAngeles:
				return "LOS ANGELES";
			case Airport.Boston:
				return "BOSTON";
			case Airport.Seattle:
				return "SEATTLE";
			case Airport.Gibraltar:
				return "GIBRALTAR";
			case Airport.SanDiego:
				return "SAN DIEGO";
			case Airport.Dallas:
				return "DALLAS";
		}
		return "KINGSTON";
	}
	
	/// <summary>
	/// Upper-case display name for the current mode. A mode value with no case falls back to "TIME
	/// TRIAL", matching the field's initial mode.
	/// </summary>
	public static string getGameModeTitle() {
		switch (gameMode) {
			case GameMode.buildingTraffic:
				return "BUILDING TRAFFIC";
			case GameMode.continuousPlay:
				return "CONTINUOUS PLAY";
			case GameMode.move100:
				return "MOVE 100";
			case GameMode.timeTrial:
				return "TIME TRIAL";
			case GameMode.fire:
				return "FIRE CHALLENGE";
			case GameMode.largeFire:
				return "LARGE FIRE";
		}
		return "TIME TRIAL";
	}
	
	/// <summary>
	/// Static values shared with gameplay code. As statics they start from these initializers when
	/// the program loads and keep whatever was last assigned across scene loads.
	/// </summary>
	public static bool firstPlay = true;
	public static bool emergencyInEffect = false;
	public static string newEmergencyTweet_string = "";
	public static int emergencyRate = 0;
	public static bool newEmergencyTweet = false;

	public static string debug_log_data = "";
	
	public static bool crashConsequencesOn = true;
	/// <summary>
	/// One list shared through the static field. It is created once and lives for the whole run, so
	/// its entries persist across scenes until some caller clears them.
	/// </summary>
	public static List<string> deniedRunways = new List<string>();
	
	public static void checkForNotifications () {
	}
    
	//MARK:  Settings
	public static float passengerSatisfaction_takeoff = 0.01f;
	/// <summary>
	/// Together with the takeoff value above, these are passenger satisfaction amounts named by
	/// event. Takeoff, landing, fast and immediate are positive; delay, go-around, abort, slow and
	/// hold are negative. They are plain statics, so changing one here changes it for every reader.
	/// </summary>
	public static float passengerSatisfaction_landing = 0.01f; 
	public static float passengerSatisfaction_delay = -0.002f; 
	public static float passengerSatisfaction_goaround = -0.02f; 
	public static float passengerSatisfaction_abort = -0.02f; 
	public static float passengerSatisfaction_fast = 0.003f; 
	public static float passengerSatisfaction_slow = -0.003f; 
	public static float passengerSatisfaction_immediate = 0.001f; 
	public static float passengerSatisfaction_hold = -0.001f;

	public static bool hideControlPopups = false;
    public static bool stickyPanForTesting = false;
	
	#region Save Data
    /// <summary>
    /// Starts the intro track only when it is not already playing, so repeated calls do not restart
    /// it from the beginning. The volume is then copied from musicVol, which means a change to
    /// musicVol made while the track plays is not picked up by this method until a later start.
    /// Requires musicAudioSource, which exists only after the first GameManager's Start.
    /// </summary>
    public static void startIntroMusic() {
    	if(musicAudioSource.isPlaying == false) {
			musicAudioSource.Play();
			musicAudioSource.volume = GameManager.musicVol;
    	}
    }
    
    /// <summary>
    /// AudioSource.Stop resets the play position, so the next startIntroMusic call begins the clip
    /// again from its start.
    /// </summary>
    public static void stopIntroMusic() {
    	musicAudioSource.Stop();
    }  

    public void saveSettings() {
    }
    
    public void applySettings() {
    }

    /// <summary>
    /// Stores the session's result as a personal best under a PlayerPrefs key built from an airport
    /// token and a mode suffix. The _bt, _cp and _tt keys keep the highest value, while _m100 keeps
    /// the lowest time. Fire and large-fire modes have no case, so for them only the final Save
    /// runs. The tokens (jamaica, newyork, rockymt, ontario and the city names) must stay as they
    /// are, since renaming one would leave the saved scores under the old key.
    /// </summary>
    public static void saveScore() {
    	// A move 100 session that has not reached its goal is not saved, because its shorter
    	// elapsed time could otherwise replace the stored best. This return also skips
    	// PlayerPrefs.Save.
    	if (gameMode == GameMode.move100 && m100_achieved == false) {
	    	return;
    	}

	 	// Continuous play and time trial are ranked by movements handled in the session, the sum
	 	// of landings and takeoffs; for example, 14 landings and 17 takeoffs give 31. Building
	 	// traffic is ranked by Stats.sessionScore instead.
	 	float landingsPlusTakeoffs = Stats.sessionLandings + Stats.sessionTakeoffs;
    	switch (airport) {
    		case Airport.Boston:
    			switch (gameMode) {
    				case GameMode.buildingTraffic:
    					// GetFloat returns 0 for a key that was never written, so the first
    					// session with a positive score sets the record. A score of 0 or below
    					// never does.
    					if (PlayerPrefs.GetFloat("boston_bt") < Stats.sessionScore) {
    						PlayerPrefs.SetFloat("boston_bt", Stats.sessionScore);
    					}
    					break;
    				case GameMode.move100:
    					// Lower is better here, and a stored 0 means no time yet, since GetFloat
    					// returns 0 for a missing key. Example: with 412.0 stored, a new 398.5
    					// replaces it and a new 430.0 does not; with nothing stored, any time is
    					// written.
    					if (PlayerPrefs.GetFloat("boston_m100") > Stats.sessionTimeElapsed || PlayerPrefs.GetFloat("boston_m100") == 0) {
    						PlayerPrefs.SetFloat("boston_m100", Stats.sessionTimeElapsed);
    					}
    					break;
    				case GameMode.continuousPlay:
    					// Only a strictly greater count replaces the record; a tie leaves the
    					// stored value and its key unchanged.
    					if (PlayerPrefs.GetFloat("boston_cp") < landingsPlusTakeoffs) {
    						PlayerPrefs.SetFloat("boston_cp", landingsPlusTakeoffs);
    					}
    					break;
    				case GameMode.timeTrial:
    					if (PlayerPrefs.GetFloat("boston_tt") < landingsPlusTakeoffs) {
    						PlayerPrefs.SetFloat("boston_tt", landingsPlusTakeoffs);
    					}
    					break;
    			}
    			break;
			case Airport.LosAngeles:
    			switch (gameMode) {
    				case GameMode.buildingTraffic:
    					if (PlayerPrefs.GetFloat("losangeles_bt") < Stats.sessionScore) {
    						PlayerPrefs.SetFloat("losangeles_bt", Stats.sessionScore);
    					}
    					break;
    				case GameMode.move100:
    					if (PlayerPrefs.GetFloat("losangeles_m100") > Stats.sessionTimeElapsed || PlayerPrefs.GetFloat("losangeles_m100") == 0) {
    						PlayerPrefs.SetFloat("losangeles_m100", Stats.sessionTimeElapsed);
    					}
    					break;
    				case GameMode.continuousPlay:
    					if (PlayerPrefs.GetFloat("losangeles_cp") < landingsPlusTakeoffs) {
    						PlayerPrefs.SetFloat("losangeles_cp", landingsPlusTakeoffs);
    					}
    					break;
    				case GameMode.timeTrial:
    					if (PlayerPrefs.GetFloat("losangeles_tt") < landingsPlusTakeoffs) {
    						PlayerPrefs.SetFloat("losangeles_tt", landingsPlusTakeoffs);
    					}
    					break;
    			}
    			break;
			case Airport.Castlegar:
    			switch (gameMode) {
    				case GameMode.buildingTraffic:
    					if (PlayerPrefs.GetFloat("castlegar_bt") < Stats.sessionScore) {
    						PlayerPrefs.SetFloat("castlegar_bt", Stats.sessionScore);
    					}
    					break;
    				case GameMode.move100:
    					if (PlayerPrefs.GetFloat("castlegar_m100") > Stats.sessionTimeElapsed || PlayerPrefs.GetFloat("castlegar_m100") == 0) {
    						PlayerPrefs.SetFloat("castlegar_m100", Stats.sessionTimeElapsed);
    					}
    					break;
    				case GameMode.continuousPlay:
    					if (PlayerPrefs.GetFloat("castlegar_cp") < landingsPlusTakeoffs) {
    						PlayerPrefs.SetFloat("castlegar_cp", landingsPlusTakeoffs);
    					}
    					break;
    				case GameMode.timeTrial:
    					if (PlayerPrefs.GetFloat("castlegar_tt") < landingsPlusTakeoffs) {
    						PlayerPrefs.SetFloat("castlegar_tt", landingsPlusTakeoffs);
    					}
    					break;
    			}
    			break;
			// Kingston's score keys use the token jamaica, the same token its award flags use in
			// checkForAndSaveAchievements.
			case Airport.KingstonJamaica:
    			switch (gameMode) {
    				case GameMode.buildingTraffic:
    					if (PlayerPrefs.GetFloat("jamaica_bt") < Stats.sessionScore) {
    						PlayerPrefs.SetFloat("jamaica_bt", Stats.sessionScore);
    					}
    					break;
    				case GameMode.move100:
    					if (PlayerPrefs.GetFloat("jamaica_m100") > Stats.sessionTimeElapsed || PlayerPrefs.GetFloat("jamaica_m100") == 0) {
    						PlayerPrefs.SetFloat("jamaica_m100", Stats.sessionTimeElapsed);
    					}
    					break;
    				case GameMode.continuousPlay:
    					if (PlayerPrefs.GetFloat("jamaica_cp") < landingsPlusTakeoffs) {
    						PlayerPrefs.SetFloat("jamaica_cp", landingsPlusTakeoffs);
    					}
    					break;
    				case GameMode.timeTrial:
    					if (PlayerPrefs.GetFloat("jamaica_tt") < landingsPlusTakeoffs) {
    						PlayerPrefs.SetFloat("jamaica_tt", landingsPlusTakeoffs);
    					}
    					break;
    			}
    			break;
			// LaGuardia's score keys use the token newyork, matching its award flags.
			case Airport.LaGuardia:
    			switch (gameMode) {
    				case GameMode.buildingTraffic:
    					if (PlayerPrefs.GetFloat("newyork_bt") < Stats.sessionScore) {
    						PlayerPrefs.SetFloat("newyork_bt", Stats.sessionScore);
    					}
    					break;
    				case GameMode.move100:
    					if (PlayerPrefs.GetFloat("newyork_m100") > Stats.sessionTimeElapsed || PlayerPrefs.GetFloat("newyork_m100") == 0) {
    						PlayerPrefs.SetFloat("newyork_m100", Stats.sessionTimeElapsed);
    					}
    					break;
    				case GameMode.continuousPlay:
    					if (PlayerPrefs.GetFloat("newyork_cp") < landingsPlusTakeoffs) {
    						PlayerPrefs.SetFloat("newyork_cp", landingsPlusTakeoffs);
    					}
    					break;
    				case GameMode.timeTrial:
    					if (PlayerPrefs.GetFloat("newyork_tt") < landingsPlusTakeoffs) {
    						PlayerPrefs.SetFloat("newyork_tt", landingsPlusTakeoffs);
    					}
    					break;
    			}
    			break;
			case Airport.RockyMountain:
    			switch (gameMode) {
    				case GameMode.buildingTraffic:
    					if (PlayerPrefs.GetFloat("rockymt_bt") < Stats.sessionScore) {
    						PlayerPrefs.SetFloat("rockymt_bt", Stats.sessionScore);
    					}
    					break;
    				case GameMode.move100:
    					if (PlayerPrefs.GetFloat("rockymt_m100") > Stats.sessionTimeElapsed || PlayerPrefs.GetFloat("rockymt_m100") == 0) {
    						PlayerPrefs.SetFloat("rockymt_m100", Stats.sessionTimeElapsed);
    					}
    					break;
    				case GameMode.continuousPlay:
    					if (PlayerPrefs.GetFloat("rockymt_cp") < landingsPlusTakeoffs) {
    						PlayerPrefs.SetFloat("rockymt_cp", landingsPlusTakeoffs);
    					}
    					break;
    				case GameMode.timeTrial:
    					if (PlayerPrefs.GetFloat("rockymt_tt") < landingsPlusTakeoffs) {
    						PlayerPrefs.SetFloat("rockymt_tt", landingsPlusTakeoffs);
    					}
    					break;
    			}
    			break;
			// Toronto Island's score keys use the token ontario, matching its award flags.
			case Airport.TorontoIsland:
    			switch (gameMode) {
    				case GameMode.buildingTraffic:
    					if (PlayerPrefs.GetFloat("ontario_bt") < Stats.sessionScore) {
    						PlayerPrefs.SetFloat("ontario_bt", Stats.sessionScore);
    					}
    					break;
    				case GameMode.move100:
    					if (PlayerPrefs.GetFloat("ontario_m100") > Stats.sessionTimeElapsed || PlayerPrefs.GetFloat("ontario_m100") == 0) {
    						PlayerPrefs.SetFloat("ontario_m100", Stats.sessionTimeElapsed);
    					}
    					break;
    				case GameMode.continuousPlay:
    					if (PlayerPrefs.GetFloat("ontario_cp") < landingsPlusTakeoffs) {
    						PlayerPrefs.SetFloat("ontario_cp", landingsPlusTakeoffs);
    					}
    					break;
    				case GameMode.timeTrial:
    					if (PlayerPrefs.GetFloat("ontario_tt") < landingsPlusTakeoffs) {
    						PlayerPrefs.SetFloat("ontario_tt", landingsPlusTakeoffs);
    					}
    					break;
    			}
    			break;
			case Airport.Vancouver:
    			switch (gameMode) {
    				case GameMode.buildingTraffic:
    					if (PlayerPrefs.GetFloat("vancouver_bt") < Stats.sessionScore) {
    						PlayerPrefs.SetFloat("vancouver_bt", Stats.sessionScore);
    					}
    					break;
    				case GameMode.move100:
    					if (PlayerPrefs.GetFloat("vancouver_m100") > Stats.sessionTimeElapsed || PlayerPrefs.GetFloat("vancouver_m100") == 0) {
    						PlayerPrefs.SetFloat("vancouver_m100", Stats.sessionTimeElapsed);
    					}
    					break;
    				case GameMode.continuousPlay:
    					if (PlayerPrefs.GetFloat("vancouver_cp") < landingsPlusTakeoffs) {
    						PlayerPrefs.SetFloat("vancouver_cp", landingsPlusTakeoffs);
    					}
    					break;
    				case GameMode.timeTrial:
    					if (PlayerPrefs.GetFloat("vancouver_tt") < landingsPlusTakeoffs) {
    						PlayerPrefs.SetFloat("vancouver_tt", landingsPlusTakeoffs);
    					}
    					break;
    			}
    			break;
			case Airport.Seattle:
				switch (gameMode) {
					case GameMode.buildingTraffic:
						if (PlayerPrefs.GetFloat("seattle_bt") < Stats.sessionScore) {
							PlayerPrefs.SetFloat("seattle_bt", Stats.sessionScore);
						}
						break;
					case GameMode.move100:
						if (PlayerPrefs.GetFloat("seattle_m100") > Stats.sessionTimeElapsed || PlayerPrefs.GetFloat("seattle_m100") == 0) {
							PlayerPrefs.SetFloat("seattle_m100", Stats.sessionTimeElapsed);
						}
						break;
					case GameMode.continuousPlay:
						if (PlayerPrefs.GetFloat("seattle_cp") < landingsPlusTakeoffs) {
							PlayerPrefs.SetFloat("seattle_cp", landingsPlusTakeoffs);
						}
						break;
					case GameMode.timeTrial:
						if (PlayerPrefs.GetFloat("seattle_tt") < landingsPlusTakeoffs) {
							PlayerPrefs.SetFloat("seattle_tt", landingsPlusTakeoffs);
						}
						break;
				}
				break;
			case Airport.Gibraltar:
				switch (gameMode) {
					case GameMode.buildingTraffic:
						if (PlayerPrefs.GetFloat("gibraltar_bt") < Stats.sessionScore) {
							PlayerPrefs.SetFloat("gibraltar_bt", Stats.sessionScore);
						}
						break;
					case GameMode.move100:
						if (PlayerPrefs.GetFloat("gibraltar_m100") > Stats.sessionTimeElapsed || PlayerPrefs.GetFloat("gibraltar_m100") == 0) {
							PlayerPrefs.SetFloat("gibraltar_m100", Stats.sessionTimeElapsed);
						}
						break;
					case GameMode.continuousPlay:
						if (PlayerPrefs.GetFloat("gibraltar_cp") < landingsPlusTakeoffs) {
							PlayerPrefs.SetFloat("gibraltar_cp", landingsPlusTakeoffs);
						}
						break;
					case GameMode.timeTrial:
						if (PlayerPrefs.GetFloat("gibraltar_tt") < landingsPlusTakeoffs) {
							PlayerPrefs.SetFloat("gibraltar_tt", landingsPlusTakeoffs);
						}
						break;
				}
				break;
			case Airport.SanDiego:
				switch (gameMode) {
					case GameMode.buildingTraffic:
						if (PlayerPrefs.GetFloat("sandiego_bt") < Stats.sessionScore) {
							PlayerPrefs.SetFloat("sandiego_bt", Stats.sessionScore);
						}
						break;
					case GameMode.move100:
						if (PlayerPrefs.GetFloat("sandiego_m100") > Stats.sessionTimeElapsed || PlayerPrefs.GetFloat("sandiego_m100") == 0) {
							PlayerPrefs.SetFloat("sandiego_m100", Stats.sessionTimeElapsed);
						}
						break;
					case GameMode.continuousPlay:
						if (PlayerPrefs.GetFloat("sandiego_cp") < landingsPlusTakeoffs) {
							PlayerPrefs.SetFloat("sandiego_cp", landingsPlusTakeoffs);
						}
						break;
					case GameMode.timeTrial:
						if (PlayerPrefs.GetFloat("sandiego_tt") < landingsPlusTakeoffs) {
							PlayerPrefs.SetFloat("sandiego_tt", landingsPlusTakeoffs);
						}
						break;
				}
				break;
			case Airport.Dallas:
				switch (gameMode) {
					case GameMode.buildingTraffic:
						if (PlayerPrefs.GetFloat("dallas_bt") < Stats.sessionScore) {
							PlayerPrefs.SetFloat("dallas_bt", Stats.sessionScore);
						}
						break;
					case GameMode.move100:
						if (PlayerPrefs.GetFloat("dallas_m100") > Stats.sessionTimeElapsed || PlayerPrefs.GetFloat("dallas_m100") == 0) {
							PlayerPrefs.SetFloat("dallas_m100", Stats.sessionTimeElapsed);
						}
						break;
					case GameMode.continuousPlay:
						if (PlayerPrefs.GetFloat("dallas_cp") < landingsPlusTakeoffs) {
							PlayerPrefs.SetFloat("dallas_cp", landingsPlusTakeoffs);
						}
						break;
					case GameMode.timeTrial:
						if (PlayerPrefs.GetFloat("dallas_tt") < landingsPlusTakeoffs) {
							PlayerPrefs.SetFloat("dallas_tt", landingsPlusTakeoffs);
						}
						break;
				}
				break;
		}

		// Writes the PlayerPrefs changes to disk at once instead of waiting for Unity's own write
		// on quit. It runs for every mode except an unfinished move 100, even when no record
		// changed.
		PlayerPrefs.Save();		
    }

	/// <summary>
	/// Records the fire award both locally and with Steam on every call, with no condition and no
	/// on-screen message. Unlike saveScore and checkForAndSaveAchievements it does not call
	/// PlayerPrefs.Save, so the flag reaches disk on the next Save or when the application quits.
	/// </summary>
	public static void checkForAndSaveFireAchievement(AirportScript airportScript) {
		Debug.Log("checkForAndSaveFireAchievement()");
		PlayerPrefs.SetInt("fire", 1);
 		SteamAchievements.setAchievement("fire");
	}
    
	/// <summary>
	/// Counts a crash in the lifetime total and considers at most one crash award per call: the
	/// else-if chain checks the highest threshold first, so only the largest tier reached is
	/// handled. The total grows by one per call, so each tier's message normally appears on the
	/// call that reaches it; the 25th crash shows the crash25 message and the 26th shows nothing
	/// new. Messages go through activeAirport, and PlayerPrefs is not saved here.
	/// </summary>
	public static void checkForAndSaveCrashAchievements(AirportScript airportScript) {
		// Outside continuous play, every crash silences the active airport's notifications; in
		// continuous play they are left as they are.
		if (gameMode != GameMode.continuousPlay) {
			activeAirport.silenceAllNotifications = true;
		}
		// A missing key reads as 0, so the first crash stores 1, and each later call adds exactly
		// one.
		int totalCrashes = PlayerPrefs.GetInt("totalCrashes");
		totalCrashes++;	
		PlayerPrefs.SetInt("totalCrashes", totalCrashes);
		// Steam is asked to set the achievement on every crash at or past the threshold, while the
		// PlayerPrefs flag limits the message to once. At 150 crashes, for example, crash100 is
		// sent to Steam on every call, but the message shows only if its flag is not yet 1.
		if (totalCrashes >= 100) {
			SteamAchievements.setAchievement("crash100");
			if (PlayerPrefs.GetInt("crash100") != 1) {
				activeAirport.displayAchievementNotification("You just earned the 100th CRASH award!  Try at least a little...", true);
				PlayerPrefs.SetInt("crash100", 1);
			}
		}
		else if (totalCrashes >= 50) {
			SteamAchievements.setAchievement("crash50");
			if (PlayerPrefs.GetInt("crash50") != 1) {
				activeAirport.displayAchievementNotification("You just earned the 50th CRASH award!  Oh, the humanity!", true);
				PlayerPrefs.SetInt("crash50", 1);
			}
		}
		else if (totalCrashes >= 25) {
			SteamAchievements.setAchievement("crash25");
			if (PlayerPrefs.GetInt("crash25") != 1) {
				activeAirport.displayAchievementNotification("Holy cow, your 25th CRASH!  Are you trying to set a world record?", true);
				PlayerPrefs.SetInt("crash25", 1);
			}
		}
		else if (totalCrashes >= 10) {
			SteamAchievements.setAchievement("crash10");
			if (PlayerPrefs.GetInt("crash10") != 1) {
				activeAirport.displayAchievementNotification("That was your 10th CRASH! There's actually an award for that!", true);
				PlayerPrefs.SetInt("crash10", 1);
			}
		}
		else if (totalCrashes >= 1) {
			SteamAchievements.setAchievement("crash1");
			if (PlayerPrefs.GetInt("crash1") != 1) {
				activeAirport.displayAchievementNotification("Ouch!  You just had your FIRST CRASH!", true);
				PlayerPrefs.SetInt("crash1", 1);
			}
		}
	}

    /// <summary>
    /// Called per movement with its type. It first handles the first-landing or first-takeoff
    /// award, then a per-mode award once the session's combined landings and takeoffs reach the
    /// mode's threshold, then the Airport Madness award for the current airport once all four of
    /// its mode awards are held. Each award shows its message only while its PlayerPrefs flag is
    /// not 1 and then sets the flag. PlayerPrefs.Save runs once at the end.
    /// </summary>
    public static void checkForAndSaveAchievements(AirportScript airportScript, MovementType movementType) {
    	// Session counters are read from Stats and summed as floats, so every threshold below
    	// compares movements from this session only, not lifetime totals.
    	float takeoffs = Stats.sessionTakeoffs;
    	float landings = Stats.sessionLandings;
	 	float total = takeoffs + landings;
	 	
	 	switch (movementType) {
	 		case MovementType.landing:
    			// The first-landing and first-takeoff achievements are sent to Steam on every
    			// matching call, and only the message is guarded by the flag. The mode awards
    			// below send to Steam only on the call that first sets their flag. Movement types
    			// other than landing and takeoff skip this block.
    			SteamAchievements.setAchievement("landing");  //Steam Achievement
    			if (PlayerPrefs.GetInt("landing") != 1) {
    				PlayerPrefs.SetInt("landing", 1);
    				activeAirport.displayAchievementNotification("Congrats! You just unlocked the FIRST LANDING award!", true);
    			}
	 			break;
	 		case MovementType.takeoff:
	 			SteamAchievements.setAchievement("takeoff");  //Steam Achievement
    			if (PlayerPrefs.GetInt("takeoff") != 1) {
    				PlayerPrefs.SetInt("takeoff", 1);
    				activeAirport.displayAchievementNotification("Congrats! You just unlocked the FIRST TAKEOFF award!", true);
    			}
	 			break;
	 	}
    	
    	// Thresholds on combined session movements are 200 for building traffic, 300 for
    	// continuous play, 100 for move 100 and 30 for time trial. Fire and large-fire modes have
    	// no case here and unlock no mode award. Each flag key is the mode prefix (BT, CP,
    	// move100, TT) plus the same airport token the score keys use.
    	switch (gameMode) {
    		case GameMode.buildingTraffic:
    			// Example: 120 landings and 80 takeoffs give 200, which unlocks the building
    			// traffic award for the current airport on that call. The check repeats on every
    			// later movement but does nothing once the flag is 1.
    			if (total >= 200) {
					switch (airport) {
						case Airport.Boston:
	    					if (PlayerPrefs.GetInt("BTboston") != 1) {
	    						PlayerPrefs.SetInt("BTboston", 1);
			 					SteamAchievements.setAchievement("BTboston");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You just unlocked the BUILDING TRAFFIC award for this airport!", true);
	    					}
							break;
						case Airport.LosAngeles:
	    					if (PlayerPrefs.GetInt("BTlosangeles") != 1) {
	    						PlayerPrefs.SetInt("BTlosangeles", 1);
			 					SteamAchievements.setAchievement("BTlosangeles");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You just unlocked the BUILDING TRAFFIC award for this airport!", true);
	    					}
							break;
						case Airport.Castlegar:
	    					if (PlayerPrefs.GetInt("BTcastlegar") != 1) {
	    						PlayerPrefs.SetInt("BTcastlegar", 1);
			 					SteamAchievements.setAchievement("BTcastlegar");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You just unlocked the BUILDING TRAFFIC award for this airport!", true);
	    					}
							break;
						case Airport.KingstonJamaica:
	    					if (PlayerPrefs.GetInt("BTjamaica") != 1) {
	    						PlayerPrefs.SetInt("BTjamaica", 1);
			 					SteamAchievements.setAchievement("BTjamaica");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You just unlocked the BUILDING TRAFFIC award for this airport!", true);
	    					}
							break;
						case Airport.LaGuardia:
	    					if (PlayerPrefs.GetInt("BTnewyork") != 1) {
	    						PlayerPrefs.SetInt("BTnewyork", 1);
			 					SteamAchievements.setAchievement("BTnewyork");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You just unlocked the BUILDING TRAFFIC award for this airport!", true);
	    					}
							break;
						case Airport.RockyMountain:
	    					if (PlayerPrefs.GetInt("BTrockymt") != 1) {
	    						PlayerPrefs.SetInt("BTrockymt", 1);
			 					SteamAchievements.setAchievement("BTrockymt");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You just unlocked the BUILDING TRAFFIC award for this airport!", true);
	    					}
							break;
						case Airport.TorontoIsland:
	    					if (PlayerPrefs.GetInt("BTontario") != 1) {
	    						PlayerPrefs.SetInt("BTontario", 1);
			 					SteamAchievements.setAchievement("BTontario");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You just unlocked the BUILDING TRAFFIC award for this airport!", true);
	    					}
							break;
						case Airport.Vancouver:
	    					if (PlayerPrefs.GetInt("BTvancouver") != 1) {
	    						PlayerPrefs.SetInt("BTvancouver", 1);
			 					SteamAchievements.setAchievement("BTvancouver");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You just unlocked the BUILDING TRAFFIC award for this airport!", true);
	    					}
							break;
						case Airport.Seattle:
							if (PlayerPrefs.GetInt("BTseattle") != 1) {
								PlayerPrefs.SetInt("BTseattle", 1);
								SteamAchievements.setAchievement("BTseattle");  //Steam Achievement
								activeAirport.displayAchievementNotification("Congrats! You just unlocked the BUILDING TRAFFIC award for this airport!", true);
							}
							break;
						case Airport.Gibraltar:
							if (PlayerPrefs.GetInt("BTgibraltar") != 1) {
								PlayerPrefs.SetInt("BTgibraltar", 1);
								SteamAchievements.setAchievement("BTgibraltar");  //Steam Achievement
								activeAirport.displayAchievementNotification("Congrats! You just unlocked the BUILDING TRAFFIC award for this airport!", true);
							}
							break;
						case Airport.SanDiego:
							if (PlayerPrefs.GetInt("BTsandiego") != 1) {
								PlayerPrefs.SetInt("BTsandiego", 1);
								SteamAchievements.setAchievement("BTsandiego");  //Steam Achievement
								activeAirport.displayAchievementNotification("Congrats! You just unlocked the BUILDING TRAFFIC award for this airport!", true);
							}
							break;
						case Airport.Dallas:
							if (PlayerPrefs.GetInt("BTdallas") != 1) {
								PlayerPrefs.SetInt("BTdallas", 1);
								SteamAchievements.setAchievement("BTdallas");  //Steam Achievement
								activeAirport.displayAchievementNotification("Congrats! You just unlocked the BUILDING TRAFFIC award for this airport!", true);
							}
							break;
					}
				}
    			break;
    		case GameMode.continuousPlay:
    			// Continuous play needs 300 movements in one session, for example 150 landings and
    			// 150 takeoffs.
    			if (total >= 300) {
					switch (airport) {
						case Airport.Boston:
	    					if (PlayerPrefs.GetInt("CPboston") != 1) {
	    						PlayerPrefs.SetInt("CPboston", 1);
			 					SteamAchievements.setAchievement("CPboston");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the CONTINUOUS PLAY award for this airport!", true);
	    					}
							break;
						case Airport.LosAngeles:
	    					if (PlayerPrefs.GetInt("CPlosangeles") != 1) {
	    						PlayerPrefs.SetInt("CPlosangeles", 1);
			 					SteamAchievements.setAchievement("CPlosangeles");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the CONTINUOUS PLAY award for this airport!", true);
	    					}
							break;
						case Airport.Castlegar:
	    					if (PlayerPrefs.GetInt("CPcastlegar") != 1) {
	    						PlayerPrefs.SetInt("CPcastlegar", 1);
			 					SteamAchievements.setAchievement("CPcastlegar");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the CONTINUOUS PLAY award for this airport!", true);
	    					}
							break;
						case Airport.KingstonJamaica:
	    					if (PlayerPrefs.GetInt("CPjamaica") != 1) {
	    						PlayerPrefs.SetInt("CPjamaica", 1);
			 					SteamAchievements.setAchievement("CPjamaica");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the CONTINUOUS PLAY award for this airport!", true);
	    					}
							break;
						case Airport.LaGuardia:
	    					if (PlayerPrefs.GetInt("CPnewyork") != 1) {
	    						PlayerPrefs.SetInt("CPnewyork", 1);
			 					SteamAchievements.setAchievement("CPnewyork");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the CONTINUOUS PLAY award for this airport!", true);
	    					}
							break;
						case Airport.RockyMountain:
	    					if (PlayerPrefs.GetInt("CProckymt") != 1) {
	    						PlayerPrefs.SetInt("CProckymt", 1);
			 					SteamAchievements.setAchievement("CProckymt");  //Steam Achievement	    						
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the CONTINUOUS PLAY award for this airport!", true);
	    					}
							break;
						case Airport.TorontoIsland:
	    					if (PlayerPrefs.GetInt("CPontario") != 1) {
	    						PlayerPrefs.SetInt("CPontario", 1);
			 					SteamAchievements.setAchievement("CPontario");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the CONTINUOUS PLAY award for this airport!", true);
	    					}
							break;
						case Airport.Vancouver:
	    					if (PlayerPrefs.GetInt("CPvancouver") != 1) {
	    						PlayerPrefs.SetInt("CPvancouver", 1);
			 					SteamAchievements.setAchievement("CPvancouver");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the CONTINUOUS PLAY award for this airport!", true);
	    					}
							break;
						case Airport.Seattle:
							if (PlayerPrefs.GetInt("CPseattle") != 1) {
								PlayerPrefs.SetInt("CPseattle", 1);
								SteamAchievements.setAchievement("CPseattle");  //Steam Achievement
								activeAirport.displayAchievementNotification("Congrats! You've unlocked the CONTINUOUS PLAY award for this airport!", true);
							}
							break;
						case Airport.Gibraltar:
							if (PlayerPrefs.GetInt("CPgibraltar") != 1) {
								PlayerPrefs.SetInt("CPgibraltar", 1);
								SteamAchievements.setAchievement("CPgibraltar");  //Steam Achievement
								activeAirport.displayAchievementNotification("Congrats! You've unlocked the CONTINUOUS PLAY award for this airport!", true);
							}
							break;
						case Airport.SanDiego:
							if (PlayerPrefs.GetInt("CPsandiego") != 1) {
								PlayerPrefs.SetInt("CPsandiego", 1);
								SteamAchievements.setAchievement("CPsandiego");  //Steam Achievement
								activeAirport.displayAchievementNotification("Congrats! You've unlocked the CONTINUOUS PLAY award for this airport!", true);
							}
							break;
						case Airport.Dallas:
							if (PlayerPrefs.GetInt("CPdallas") != 1) {
								PlayerPrefs.SetInt("CPdallas", 1);
								SteamAchievements.setAchievement("CPdallas");  //Steam Achievement
								activeAirport.displayAchievementNotification("Congrats! You've unlocked the CONTINUOUS PLAY award for this airport!", true);
							}
							break;
					}
				}
    			break;
    		
    		case GameMode.move100:
    			// The move 100 award depends only on the session total reaching 100 here;
    			// saveScore's m100_achieved flag plays no part in it.
    			if (total >= 100) {
					switch (airport) {
						case Airport.Boston:
	    					if (PlayerPrefs.GetInt("move100boston") != 1) {
	    						PlayerPrefs.SetInt("move100boston", 1);
			 					SteamAchievements.setAchievement("move100boston");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the MOVE 100 award for this airport!", true);
	    					}
							break;
						case Airport.LosAngeles:
	    					if (PlayerPrefs.GetInt("move100losangeles") != 1) {
	    						PlayerPrefs.SetInt("move100losangeles", 1);
	    						SteamAchievements.setAchievement("move100losangeles");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the MOVE 100 award for this airport!", true);
	    					}
							break;
						case Airport.Castlegar:
	    					if (PlayerPrefs.GetInt("move100castlegar") != 1) {
	    						PlayerPrefs.SetInt("move100castlegar", 1);
		 						SteamAchievements.setAchievement("move100castlegar");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the MOVE 100 award for this airport!", true);
	    					}
							break;
						case Airport.KingstonJamaica:
	    					if (PlayerPrefs.GetInt("move100jamaica") != 1) {
	    						PlayerPrefs.SetInt("move100jamaica", 1);
			 					SteamAchievements.setAchievement("move100jamaica");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the MOVE 100 award for this airport!", true);
	    					}
							break;
						case Airport.LaGuardia:
	    					if (PlayerPrefs.GetInt("move100newyork") != 1) {
	    						PlayerPrefs.SetInt("move100newyork", 1);
			 					SteamAchievements.setAchievement("move100newyork");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the MOVE 100 award for this airport!", true);
	    					}
							break;
						case Airport.RockyMountain:
	    					if (PlayerPrefs.GetInt("move100rockymt") != 1) {
	    						PlayerPrefs.SetInt("move100rockymt", 1);
			 					SteamAchievements.setAchievement("move100rockymt");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the MOVE 100 award for this airport!", true);
	    					}
							break;
						case Airport.TorontoIsland:
	    					if (PlayerPrefs.GetInt("move100ontario") != 1) {
	    						PlayerPrefs.SetInt("move100ontario", 1);
			 					SteamAchievements.setAchievement("move100ontario");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the MOVE 100 award for this airport!", true);
	    					}
							break;
						case Airport.Vancouver:
	    					if (PlayerPrefs.GetInt("move100vancouver") != 1) {
	    						PlayerPrefs.SetInt("move100vancouver", 1);
			 					SteamAchievements.setAchievement("move100vancouver");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the MOVE 100 award for this airport!", true);
	    					}
							break;
						case Airport.Seattle:
							if (PlayerPrefs.GetInt("move100seattle") != 1) {
								PlayerPrefs.SetInt("move100seattle", 1);
								SteamAchievements.setAchievement("move100seattle");  //Steam Achievement
								activeAirport.displayAchievementNotification("Congrats! You've unlocked the MOVE 100 award for this airport!", true);
							}
							break;
						case Airport.Gibraltar:
							if (PlayerPrefs.GetInt("move100gibraltar") != 1) {
								PlayerPrefs.SetInt("move100gibraltar", 1);
								SteamAchievements.setAchievement("move100gibraltar");  //Steam Achievement
								activeAirport.displayAchievementNotification("Congrats! You've unlocked the MOVE 100 award for this airport!", true);
							}
							break;
						case Airport.SanDiego:
							if (PlayerPrefs.GetInt("move100sandiego") != 1) {
								PlayerPrefs.SetInt("move100sandiego", 1);
								SteamAchievements.setAchievement("move100sandiego");  //Steam Achievement
								activeAirport.displayAchievementNotification("Congrats! You've unlocked the MOVE 100 award for this airport!", true);
							}
							break;
						case Airport.Dallas:
							if (PlayerPrefs.GetInt("move100dallas") != 1) {
								PlayerPrefs.SetInt("move100dallas", 1);
								SteamAchievements.setAchievement("move100dallas");  //Steam Achievement
								activeAirport.displayAchievementNotification("Congrats! You've unlocked the MOVE 100 award for this airport!", true);
							}
							break;
					}
				}
    			break;
    		
    		case GameMode.timeTrial:
    			// Time trial unlocks at 30 movements, for example 16 landings and 14 takeoffs; the
    			// float literal compares the same as 30.
    			if (total >= 30.0f) { 
					switch (airport) {
						case Airport.Boston:
	    					if (PlayerPrefs.GetInt("TTboston") != 1) {
	    						PlayerPrefs.SetInt("TTboston", 1);
			 					SteamAchievements.setAchievement("TTboston");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the 30-plane TIME TRIAL award for this airport!", true);
	    					}
							break;
						case Airport.LosAngeles:
	    					if (PlayerPrefs.GetInt("TTlosangeles") != 1) {
	    						PlayerPrefs.SetInt("TTlosangeles", 1);
								SteamAchievements.setAchievement("TTlosangeles");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the 30-plane TIME TRIAL award for this airport!", true);
	    					}
							break;
						case Airport.Castlegar:
	    					if (PlayerPrefs.GetInt("TTcastlegar") != 1) {
	    						PlayerPrefs.SetInt("TTcastlegar", 1);
								SteamAchievements.setAchievement("TTcastlegar");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the 30-plane TIME TRIAL award for this airport!", true);
	    					}
							break;
						case Airport.KingstonJamaica:
	    					if (PlayerPrefs.GetInt("TTjamaica") != 1) {
	    						PlayerPrefs.SetInt("TTjamaica", 1);
			 					SteamAchievements.setAchievement("TTjamaica");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the 30-plane TIME TRIAL award for this airport!", true);
	    					}
							break;
						case Airport.LaGuardia:
	    					if (PlayerPrefs.GetInt("TTnewyork") != 1) {
	    						PlayerPrefs.SetInt("TTnewyork", 1);
			 					SteamAchievements.setAchievement("TTnewyork");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the 30-plane TIME TRIAL award for this airport!", true);
	    					}
							break;
						case Airport.RockyMountain:
	    					if (PlayerPrefs.GetInt("TTrockymt") != 1) {
	    						PlayerPrefs.SetInt("TTrockymt", 1);
								SteamAchievements.setAchievement("TTrockymt");  //Steam Achievement
								activeAirport.displayAchievementNotification("Congrats! You've unlocked the 30-plane TIME TRIAL award for this airport!", true);
	    					}
							break;
						case Airport.TorontoIsland:
	    					if (PlayerPrefs.GetInt("TTontario") != 1) {
	    						PlayerPrefs.SetInt("TTontario", 1);
			 					SteamAchievements.setAchievement("TTontario");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the 30-plane TIME TRIAL award for this airport!", true);
	    					}
							break;
						case Airport.Vancouver:
	    					if (PlayerPrefs.GetInt("TTvancouver") != 1) {
	    						PlayerPrefs.SetInt("TTvancouver", 1);
			 					SteamAchievements.setAchievement("TTvancouver");  //Steam Achievement
	    						activeAirport.displayAchievementNotification("Congrats! You've unlocked the 30-plane TIME TRIAL award for this airport!", true);
	    					}
							break;
						case Airport.Seattle:
							if (PlayerPrefs.GetInt("TTseattle") != 1) {
								PlayerPrefs.SetInt("TTseattle", 1);
								SteamAchievements.setAchievement("TTseattle");  //Steam Achievement
								activeAirport.displayAchievementNotification("Congrats! You've unlocked the 30-plane TIME TRIAL award for this airport!", true);
							}
							break;
						case Airport.Gibraltar:
							if (PlayerPrefs.GetInt("TTgibraltar") != 1) {
								PlayerPrefs.SetInt("TTgibraltar", 1);
								SteamAchievements.setAchievement("TTgibraltar");  //Steam Achievement
								activeAirport.displayAchievementNotification("Congrats! You've unlocked the 30-plane TIME TRIAL award for this airport!", true);
							}
							break;
						case Airport.SanDiego:
							if (PlayerPrefs.GetInt("TTsandiego") != 1) {
								PlayerPrefs.SetInt("TTsandiego", 1);
								SteamAchievements.setAchievement("TTsandiego");  //Steam Achievement
								activeAirport.displayAchievementNotification("Congrats! You've unlocked the 30-plane TIME TRIAL award for this airport!", true);
							}
							break;
						case Airport.Dallas:
							if (PlayerPrefs.GetInt("TTdallas") != 1) {
								PlayerPrefs.SetInt("TTdallas", 1);
								SteamAchievements.setAchievement("TTdallas");  //Steam Achievement
								activeAirport.displayAchievementNotification("Congrats! You've unlocked the 30-plane TIME TRIAL award for this airport!", true);
							}
							break;
					}
				}
    			break;
    	}

	    //Check for AirportMadness
	    switch (airport) {
			// Airport Madness for the current airport requires its TT, BT, CP and move100 flags
			// all equal to 1 and its AM flag not yet set. This runs after the mode switch, so a
			// mode award unlocked earlier in the same call already counts, and the last missing
			// award and Airport Madness can unlock together. Only the current airport is checked,
			// so other airports' awards are never granted from here.
			case Airport.Boston:
				// For example, a player who already holds TTboston, BTboston and CPboston and then
				// reaches the 100th movement in move 100 at Boston gets move100boston and AMboston
				// on the same call.
				if (PlayerPrefs.GetInt("AMboston") != 1 && PlayerPrefs.GetInt("TTboston") == 1 && PlayerPrefs.GetInt("BTboston") == 1 && PlayerPrefs.GetInt("CPboston") == 1 && PlayerPrefs.GetInt("move100boston") == 1) {
					PlayerPrefs.SetInt("AMboston", 1);
					SteamAchievements.setAchievement("AMboston");  //Steam Achievement
					activeAirport.displayAchievementNotification("Congrats! You've unlocked the AIRPORT MADNESS award for this airport!", true);
				}
				break;
			case Airport.LosAngeles:
				if (PlayerPrefs.GetInt("AMlosangeles") != 1 && PlayerPrefs.GetInt("TTlosangeles") == 1 && PlayerPrefs.GetInt("BTlosangeles") == 1 && PlayerPrefs.GetInt("CPlosangeles") == 1 && PlayerPrefs.GetInt("move100losangeles") == 1) {
					PlayerPrefs.SetInt("AMlosangeles", 1);
					SteamAchievements.setAchievement("AMlosangeles");  //Steam Achievement
					activeAirport.displayAchievementNotification("Congrats! You've unlocked the AIRPORT MADNESS award for this airport!", true);
				}
				break;
			case Airport.Castlegar:
				if (PlayerPrefs.GetInt("AMcastlegar") != 1 && PlayerPrefs.GetInt("TTcastlegar") == 1 && PlayerPrefs.GetInt("BTcastlegar") == 1 && PlayerPrefs.GetInt("CPcastlegar") == 1 && PlayerPrefs.GetInt("move100castlegar") == 1) {
					PlayerPrefs.SetInt("AMcastlegar", 1);
					SteamAchievements.setAchievement("AMcastlegar");  //Steam Achievement
					activeAirport.displayAchievementNotification("Congrats! You've unlocked the AIRPORT MADNESS award for this airport!", true);
				}
				break;
			case Airport.KingstonJamaica:
				if (PlayerPrefs.GetInt("AMjamaica") != 1 && PlayerPrefs.GetInt("TTjamaica") == 1 && PlayerPrefs.GetInt("BTjamaica") == 1 && PlayerPrefs.GetInt("CPjamaica") == 1 && PlayerPrefs.GetInt("move100jamaica") == 1) {
					PlayerPrefs.SetInt("AMjamaica", 1);
					SteamAchievements.setAchievement("AMjamaica");  //Steam Achievement
					activeAirport.displayAchievementNotification("Congrats! You've unlocked the AIRPORT MADNESS award for this airport!", true);
				}
				break;
			case Airport.LaGuardia:
				if (PlayerPrefs.GetInt("AMnewyork") != 1 && PlayerPrefs.GetInt("TTnewyork") == 1 && PlayerPrefs.GetInt("BTnewyork") == 1 && PlayerPrefs.GetInt("CPnewyork") == 1 && PlayerPrefs.GetInt("move100newyork") == 1) {
					PlayerPrefs.SetInt("AMnewyork", 1);
					SteamAchievements.setAchievement("AMnewyork");  //Steam Achievement
					activeAirport.displayAchievementNotification("Congrats! You've unlocked the AIRPORT MADNESS award for this airport!", true);
				}
				break;
			case Airport.RockyMountain:
				if (PlayerPrefs.GetInt("AMrockymt") != 1 && PlayerPrefs.GetInt("TTrockymt") == 1 && PlayerPrefs.GetInt("BTrockymt") == 1 && PlayerPrefs.GetInt("CProckymt") == 1 && PlayerPrefs.GetInt("move100rockymt") == 1) {
					PlayerPrefs.SetInt("AMrockymt", 1);
					SteamAchievements.setAchievement("AMrockymt");  //Steam Achievement
					activeAirport.displayAchievementNotification("Congrats! You've unlocked the AIRPORT MADNESS award for this airport!", true);
				}
				break;
			case Airport.TorontoIsland:
				if (PlayerPrefs.GetInt("AMontario") != 1 && PlayerPrefs.GetInt("TTontario") == 1 && PlayerPrefs.GetInt("BTontario") == 1 && PlayerPrefs.GetInt("CPontario") == 1 && PlayerPrefs.GetInt("move100ontario") == 1) {
					PlayerPrefs.SetInt("AMontario", 1);
					SteamAchievements.setAchievement("AMontario");  //Steam Achievement
					activeAirport.displayAchievementNotification("Congrats! You've unlocked the AIRPORT MADNESS award for this airport!", true);
				}
				break;
			case Airport.Vancouver:
				if (PlayerPrefs.GetInt("AMvancouver") != 1 && PlayerPrefs.GetInt("TTvancouver") == 1 && PlayerPrefs.GetInt("BTvancouver") == 1 && PlayerPrefs.GetInt("CPvancouver") == 1 && PlayerPrefs.GetInt("move100vancouver") == 1) {
					PlayerPrefs.SetInt("AMvancouver", 1);
					SteamAchievements.setAchievement("AMvancouver");  //Steam Achievement				
					activeAirport.displayAchievementNotification("Congrats! You've unlocked the AIRPORT MADNESS award for this airport!", true);
				}
				break;
			case Airport.Seattle:
				if (PlayerPrefs.GetInt("AMseattle") != 1 && PlayerPrefs.GetInt("TTseattle") == 1 && PlayerPrefs.GetInt("BTseattle") == 1 && PlayerPrefs.GetInt("CPseattle") == 1 && PlayerPrefs.GetInt("move100seattle") == 1) {
					PlayerPrefs.SetInt("AMseattle", 1);
					SteamAchievements.setAchievement("AMseattle");  //Steam Achievement
					activeAirport.displayAchievementNotification("Congrats! You've unlocked the AIRPORT MADNESS award for this airport!", true);
				}
				break;
			case Airport.Gibraltar:
				if (PlayerPrefs.GetInt("AMgibraltar") != 1 && PlayerPrefs.GetInt("TTgibraltar") == 1 && PlayerPrefs.GetInt("BTgibraltar") == 1 && PlayerPrefs.GetInt("CPgibraltar") == 1 && PlayerPrefs.GetInt("move100gibraltar") == 1) {
					PlayerPrefs.SetInt("AMgibraltar", 1);
					SteamAchievements.setAchievement("AMgibraltar");  //Steam Achievement
					activeAirport.displayAchievementNotification("Congrats! You've unlocked the AIRPORT MADNESS award for this airport!", true);
				}
				break;
			case Airport.SanDiego:
				if (PlayerPrefs.GetInt("AMsandiego") != 1 && PlayerPrefs.GetInt("TTsandiego") == 1 && PlayerPrefs.GetInt("BTsandiego") == 1 && PlayerPrefs.GetInt("CPsandiego") == 1 && PlayerPrefs.GetInt("move100sandiego") == 1) {
					PlayerPrefs.SetInt("AMsandiego", 1);
					SteamAchievements.setAchievement("AMsandiego");  //Steam Achievement
					activeAirport.displayAchievementNotification("Congrats! You've unlocked the AIRPORT MADNESS award for this airport!", true);
				}
				break;
			case Airport.Dallas:
				if (PlayerPrefs.GetInt("AMdallas") != 1 && PlayerPrefs.GetInt("TTdallas") == 1 && PlayerPrefs.GetInt("BTdallas") == 1 && PlayerPrefs.GetInt("CPdallas") == 1 && PlayerPrefs.GetInt("move100dallas") == 1) {
					PlayerPrefs.SetInt("AMdallas", 1);
					SteamAchievements.setAchievement("AMdallas");  //Steam Achievement
					activeAirport.displayAchievementNotification("Congrats! You've unlocked the AIRPORT MADNESS award for this airport!", true);
				}
				break;
	    }
	    // One Save covers every flag set during this call, and it runs even when nothing was
	    // unlocked.
	    PlayerPrefs.Save();
    }
	#endregion
}
