/*
 * Runs one airport session for whichever airport GameManager.airport selects. Start looks up the
 * UI by scene path, builds a pool of 30 inactive aircraft clones with data-tag labels, seeds some
 * of them at gates, and sets the windsocks, traffic rate and audio. Timers then drive play: a
 * 0.1-second tick checks collisions, turns the radar, advances the clock and sets the traffic
 * rate, and one-second ticks count waiting aircraft, watch the fire and release the next pooled
 * arrival. aircraftList, aircraftScriptList and aircraftLabelList are parallel lists indexed by
 * each Aircraft's arrayPos. Crashes and met goals end the session through a fading popup that
 * pauses time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class KingstonJamaica : AirportScript
{
	public GameObject droneCamJoystick;
	public Light targetLight;
	/// <summary>
	/// Light intensity recorded in Start before any camera switch. Entering camera 2 sets the light
	/// to 60% of this value, and leaving camera 2 restores it exactly, so the value must be saved
	/// before toggleCameras first runs.
	/// </summary>
	private float targetLightIntensitySave;
	public GameObject newRadar;
	public GameObject newAsde;

	/// <summary>
	/// Index n - 1 holds gate n, because Start fills these lists from the numbered fields in order
	/// and createGatedPlanes indexes gateList and jeepList with gate - 1. Every Aircraft is handed
	/// a reference to these same list objects, not a copy, so changes made here are seen by all
	/// aircraft.
	/// </summary>
	public List<GameObject> gateList = new List<GameObject>();
	public List<GameObject> tankerList = new List<GameObject>();
	public List<GameObject> cargoTruckList = new List<GameObject>();

	public bool showPopup = true;
	public enum Path
	{
		Arrival_30,
	}
	/// <summary>
	/// Each flag is set the first time the time-trial clock passes its threshold (780, 600 and 300
	/// seconds elapsed), so each warning appears only once per session.
	/// </summary>
	public bool twoMinutesLeftNotification;
	public bool fiveMinutesLeftNotification;
	public bool tenMinutesLeftNotification;

	/// <summary>
	/// Re-found by name each time the quit popup opens. GameObject.Find returns only active
	/// objects, so once this text has been hidden the lookup yields null and the null check skips
	/// it.
	/// </summary>
	public GameObject GameOver_CannotSubmit_CastlegarText;
	/// <summary>
	/// Submit button on the quit popup. openQuitPopup hides it while a fire or move-100 goal is
	/// unmet, endGameDueCrash can hide it, and closeQuitPopup shows it again every time.
	/// </summary>
	public GameObject GameOver_SubmitButton;
	/// <summary>
	/// Submit button on the game-over popup; endGameDueCrash hides it in move100 mode when the 100
	/// movements were not reached.
	/// </summary>
	public GameObject EndOfGame_SubmitButton;

	/// <summary>
	/// Taken from this GameObject in Start only when a ForestFire component is present. The quit
	/// paths destroy it on Castlegar after clearing the static fire state.
	/// </summary>
	public ForestFire forestFire;

	//UI
	public Text trafficRateValueText;

	/// <summary>
	/// Flipped on every createReplayCrash call, so consecutive calls alternate between the
	/// explosion1/debris1 and explosion2/debris2 pairs. It starts false, so the first call uses the
	/// second pair.
	/// </summary>
	public bool toggleReplayExplosionAndDebrisObjects;

	/// <summary>
	/// The two aircraft of the most recent collision detected by collisionCheck.
	/// </summary>
	public Aircraft crashedAircraftScriptA;
	public Aircraft crashedAircraftScriptB;

	/// <summary>
	/// Recoloured by adjustPassengerSatisfactionSlider according to which quarter of the 0 to 1
	/// range the satisfaction value falls in.
	/// </summary>
	public Image sanityImage;

	/// <summary>
	/// Filled in Start from this GameObject's AudioSource components. Indexes 0 to 3 receive the
	/// music, sounds, voices and sounds volumes, so at least four sources must be attached.
	/// </summary>
	public AudioSource[] audioSources;

	/// <summary>
	/// Shown when the tower cab is off and hidden when it is on; towerCabOn and towerCabOff always
	/// switch the two together.
	/// </summary>
	public GameObject radarOverlayDisplays;

	public AchievementNotification achievementNotification;

	//Camera Config
	public GameObject towerCab;
	public GameObject towerCam;
	public GameObject thresholdCam;
	public GameObject skyCam;
	public GameObject radarCam;
	public GameObject ASDECam;
	/// <summary>
	/// Size of the aircraft pool. Start creates exactly this many clones and both activation loops
	/// scan indexes below it, so no more than 30 aircraft take part in a session.
	/// </summary>
	private int numPlanes = 30;

	/// <summary>
	/// Outer and inner canvas groups of the game-over popup. Both are set to 0 when the popup
	/// opens; the Fade coroutine then raises the outer one step by step and finally sets both to 1.
	/// </summary>
	public CanvasGroup gameOverCanvas;
	public CanvasGroup gameOverInternalCanvas;
	/// <summary>
	/// Built per game mode by the end-game methods and then copied into the two Text fields below.
	/// </summary>
	private string gameOverTitle;
	private string gameOverFeedback;
	public Text gameOverTitleText;
	public Text gameOverFeedbackText;

	//Dialogs
	public GameObject settings;
	/// <summary>
	/// Dialog panels. Start overwrites these and most other UI fields with GameObject.Find results,
	/// so any Inspector assignment is replaced by whatever the named scene paths hold.
	/// </summary>
	public GameObject popupPause;
	public GameObject popupQuit;
	public GameObject popupGameOver;

	//Gates
	public GameObject gate1;
	public GameObject gate2;
	public GameObject gate3;
	public GameObject gate4;
	public GameObject gate5;
	public GameObject gate6;
	public GameObject gate7;
	public GameObject gate8;
	public GameObject gate9;
	public GameObject gate10;
	public GameObject gate11;
	public GameObject gate12;

	//Jeeps
	public GameObject jeep1;
	/// <summary>
	/// One jeep per gate. Start disables every JeepMotion, and createGatedPlanes enables the jeep
	/// at index gate - 1 in the connected state for the aircraft it places there.
	/// </summary>
	public GameObject jeep2;
	public GameObject jeep3;
	public GameObject jeep4;
	public GameObject jeep5;
	public GameObject jeep6;
	public GameObject jeep7;
	public GameObject jeep8;
	public GameObject jeep9;
	public GameObject jeep10;
	public GameObject jeep11;
	public GameObject jeep12;

	//Tankers
	public GameObject tanker1;
	/// <summary>
	/// Collected into tankerList in order and passed by reference to every pooled Aircraft.
	/// </summary>
	public GameObject tanker2;
	public GameObject tanker3;
	public GameObject tanker4;
	public GameObject tanker5;
	public GameObject tanker6;
	public GameObject tanker7;
	public GameObject tanker8;
	public GameObject tanker9;
	public GameObject tanker10;
	public GameObject tanker11;
	public GameObject tanker12;

	//Cargo trucks
	public GameObject cargoTruck1;
	public GameObject cargoTruck2;
	public GameObject cargoTruck3;
	public GameObject cargoTruck4;
	public GameObject cargoTruck5;
	public GameObject cargoTruck6;
	public GameObject cargoTruck7;
	public GameObject cargoTruck8;
	public GameObject cargoTruck9;
	public GameObject cargoTruck10;
	public GameObject cargoTruck11;
	public GameObject cargoTruck12;

	//Main
	public Main main;

	//Static Vars
	public static KingstonJamaica kingstonJamaica;

	//Variables
	public GameObject activePlane;
	/// <summary>
	/// explosion is the prefab; explosion1 and explosion2 are the two instances made in Start.
	/// Every crash path moves, shows and hides these same two instances instead of creating new
	/// ones.
	/// </summary>
	public GameObject explosion1;
	public GameObject explosion2;
	public GameObject explosion;
	/// <summary>
	/// Debris instances currently in the scene. Each is destroyed 15 seconds after creation, and
	/// endGameDueCrash destroys them immediately.
	/// </summary>
	public GameObject debris1;
	public GameObject debris2;

	/// <summary>
	/// Debris prefabs picked by aircraft type in the crash methods; a type with no case keeps the
	/// default chosen at the start of each switch.
	/// </summary>
	public GameObject debris320;
	public GameObject debris747;
	public GameObject debris757;
	public GameObject debris767;
	public GameObject debrisDH8;
	public GameObject debris_floater;

	private float popupX;
	private float popupY;

	public static int aircraftCounter = 0;

	//Aircraft
	public GameObject Original747, Red747, Arc757, Peak757, Revolven757, blueDH8, redDH8,
		Original767, BlueStar767, SlamJet767, OriginalA320, redA320,
		B787a, B787b, A380a, A380b, A380c,
		C172F, DHC6F, DHC2F, CL215F, DHC3F,
		DH8C, DH8C2, Concorde, DC10, DC6, B737, B737max, GLF4, SW4, BER2, CL215L,
		MD80a, MD80b, MD11a, MD11b, B777a;
	/// <summary>
	/// Data-tag prefab. Start makes one clone per pooled aircraft and stores it in
	/// aircraftLabelList at the same index as the aircraft.
	/// </summary>
	public GameObject acLabel;

	clickScript myClickScript;
	Sounds sounds;
	public GameObject aircraftParent;

	public GameObject radarScreens;

	Text cameraToggleButtonText;

	int collisionCheckCounter;

	//Collision Variables
	private float xDist;
	private float yDist;
	private float separation;
	private float conflictDistance;
	private float dX;
	private float dZ;
	private float bearingA;
	private float bearingB;
	private float relativeBearingA;
	private float relativeBearingB;
	private float positiveRelativeBearingA;
	private float positiveRelativeBearingB;
	/// <summary>
	/// Both aircraft must be at or below this speed for a close approach to be handled as a
	/// right-of-way case; when either is faster, the same close approach is tested as a crash.
	/// </summary>
	private float conflictSpeed = 40;
	/// <summary>
	/// Largest height difference at which two horizontally close aircraft count as colliding.
	/// </summary>
	private float verticalConflictDistance = 25;
	/// <summary>
	/// Working values of collisionCheck kept as fields. createCrash reads aircraftScriptA/B and
	/// aircraftGameObjectA/B, so it must run while they still hold the pair that collided.
	/// </summary>
	private GameObject aircraftGameObjectA;
	private GameObject aircraftGameObjectB;
	private Aircraft aircraftScriptA;
	private Aircraft aircraftScriptB;
	private List<Aircraft> activeAircraftScriptList = new List<Aircraft>();
	private List<Aircraft> sortedAircraftLabelRectTrans = new List<Aircraft>();


	public Slider sanitySlider;

	public Text scoreText;
	public Text landingsText;
	public Text takeoffsText;
	public Text mishapsText;
	public Text timeElapsedText;

	private GameObject radar;

	/// <summary>
	/// NonSerialized keeps this public field out of the Inspector and scene data, so it always
	/// starts from its declared value. It counts the one-second ticks since the last arrival was
	/// released.
	/// </summary>
	[System.NonSerialized] public float aircraftInstantiateCounter;

	/// <summary>
	/// Tick count at which the next arrival is released. Starting at 1 means the first arrival
	/// appears on the first tick, one second after Start.
	/// </summary>
	[System.NonSerialized] public float currentRandomInstantiateNumber = 1f;

	public GameObject pauseButton;
	public GameObject playButton;

	/// <summary>
	/// Message text for a fire completion. checkNumPlanesWaiting and saveFireRecord write it, and
	/// endGameDueSuccess puts its final value in the game-over popup.
	/// </summary>
	private string fireCompletionTempString;
	private bool move100completed;
	private string move100CompletionTempString;


	/// <summary>
	/// Resumes play unless the settings panel is visible: swaps the pause and play buttons, clears
	/// main.pauseState and restores normal time. Invoke and InvokeRepeating run on scaled time, so
	/// the clock, collision checks and arrivals all stop while Time.timeScale is 0 and restart
	/// here.
	/// </summary>
	public override void playFunction()
	{
		if (settings.activeSelf)
		{
			return;
		}

		pauseButton.SetActive(true);
		playButton.SetActive(false);
		main.pauseState = false;
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Freezes the session by setting timeScale to 0 and swapping the buttons. It leaves panels and
	/// tags alone, so callers handle those themselves.
	/// </summary>
	public override void pauseFunction()
	{
		pauseButton.SetActive(false);
		playButton.SetActive(true);
		main.pauseState = true;
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Opens the settings panel, pauses and hides all tags. The guard returns whenever any panel is
	/// flagged open, so the toggle-close branch below runs only when the settings panel is visible
	/// while the flag is clear.
	/// </summary>
	public override void openSettings()
	{
		if (GameManager.aPanelIsOpen)
		{
			return;
		}

		// The flag is set before the toggle check; on that close path closeSettings clears it
		// again straight away.
		GameManager.aPanelIsOpen = true;

		if (settings.activeSelf)
		{
			closeSettings();
			return;
		}

		pauseFunction();
		settings.SetActive(true);
		main.settingsWindowActive = true;
		pauseButton.SetActive(false);
		playButton.SetActive(true);
		hideTags();
	}

	/// <summary>
	/// Clears the panel flag and stores the settings-saved marker value 2, which Start reads on
	/// later sessions to apply the saved control-room choice. It then resumes play and restores tag
	/// visibility and the tower cab from the current settings.
	/// </summary>
	public override void closeSettings()
	{
		GameManager.aPanelIsOpen = false;
		PlayerPrefs.SetInt("settingsHaveBeenSaved", 2);
		PlayerPrefs.Save();

		// This first call returns at once because the settings panel is still active; the call
		// after SetActive(false) is the one that actually restores time.
		playFunction();
		settings.SetActive(false);
		main.settingsWindowActive = false;
		playFunction();
		pauseButton.SetActive(true);
		playButton.SetActive(false);

		// Tag visibility follows the label setting: alwaysOn shows every tag, any other setting
		// keeps only the tags of aircraft requesting taxi.
		if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
		{
			setTagsOn();
		}
		else
		{
			setTagsOff();
		}

		if (Main.controlRoom == ControlRoom.on)
		{
			towerCabOn();
		}
		else
		{
			towerCabOff();
		}
	}

	/// <summary>
	/// Shows the quit dialog, pauses, hides tags and the pause popup, then hides the submit button
	/// when the current mode's goal has not been reached.
	/// </summary>
	public override void openQuitPopup()
	{
		if (GameManager.aPanelIsOpen)
		{
			return;
		}

		GameManager.aPanelIsOpen = true;

		if (popupQuit.activeSelf)
		{
			closeQuitPopup();
			return;
		}

		main.settingsWindowActive = true;
		popupQuit.SetActive(true);
		pauseFunction();
		pauseButton.SetActive(false);
		playButton.SetActive(true);
		popupPause.SetActive(false);
		hideTags();

		GameOver_CannotSubmit_CastlegarText = GameObject.Find("CannotSubmitText");
		if (GameOver_CannotSubmit_CastlegarText != null)
		{
			GameOver_CannotSubmit_CastlegarText.SetActive(false);
		}

		// Fire, largeFire and move100 hide the button while ForestFire.notification_extinguished
		// is false; move100 also hides it while m100_achieved is false.
		if (GameManager.gameMode == GameMode.fire || GameManager.gameMode == GameMode.largeFire ||
			GameManager.gameMode == GameMode.move100)
		{
			if (!ForestFire.notification_extinguished)
			{
				GameOver_SubmitButton.SetActive(false);
			}
		}

		if (GameManager.gameMode == GameMode.move100 && !GameManager.m100_achieved)
		{
			GameOver_SubmitButton.SetActive(false);
		}
	}

	/// <summary>
	/// Reverses openQuitPopup: clears both panel flags, resumes time and restores tags. The submit
	/// button is shown again unconditionally, and openQuitPopup re-applies its conditions the next
	/// time it opens.
	/// </summary>
	public override void closeQuitPopup()
	{
		GameManager.aPanelIsOpen = false;
		main.settingsWindowActive = false;
		popupQuit.SetActive(false);
		playFunction();
		pauseButton.SetActive(true);
		playButton.SetActive(false);

		if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
		{
			setTagsOn();
		}
		else
		{
			setTagsOff();
		}

		GameOver_SubmitButton.SetActive(true);
	}

	/// <summary>
	/// Pause dialog. It refuses when another panel is already open; otherwise it flags the panel,
	/// freezes time, shows the popup and hides every tag.
	/// </summary>
	public override void openPausePopup()
	{
		print("openPause: aPanelIsOpen = " + GameManager.aPanelIsOpen);

		if (GameManager.aPanelIsOpen)
		{
			return;
		}

		GameManager.aPanelIsOpen = true;
		main.settingsWindowActive = true;
		pauseFunction();
		popupPause.SetActive(true);
		hideTags();
	}

	/// <summary>
	/// Reverses openPausePopup. The settings panel is hidden at this point, so playFunction resumes
	/// time.
	/// </summary>
	public override void closePausePopup()
	{
		GameManager.aPanelIsOpen = false;
		main.settingsWindowActive = false;
		playFunction();
		popupPause.SetActive(false);

		if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
		{
			setTagsOn();
		}
		else
		{
			setTagsOff();
		}
	}

	/// <summary>
	/// Temporarily hides tags when the setting is always-on; unsuspendTags shows them again. With
	/// any other setting both methods do nothing, which leaves the requesting-taxi tags visible.
	/// </summary>
	public override void suspendTags()
	{
		if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
		{
			setTagsOff();
		}
	}

	public override void unsuspendTags()
	{
		if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
		{
			setTagsOn();
		}
	}

	/// <summary>
	/// Returns to the level menu after saving the score. ForestFire's list and flag are static and
	/// outlive the scene, so on Castlegar they are reset before the component is destroyed, letting
	/// a later fire session start from an empty fire list.
	/// </summary>
	public override void quitSceneFunction()
	{
		GameManager.saveScore();
		GameManager.startIntroMusic();

		if (forestFire != null && GameManager.airport == Airport.Castlegar)
		{
			ForestFire.fireList.Clear();
			ForestFire.notification_extinguished = false;
			Destroy(forestFire);
		}

		SceneManager.LoadScene("ChooseLevel");
	}

	/// <summary>
	/// PlayerPrefs.Save writes pending preference changes to disk before the application closes.
	/// </summary>
	public override void quitGame()
	{
		PlayerPrefs.Save();
		Application.Quit();
	}

	/// <summary>
	/// Goes to the score-submission scene. In fire and largeFire modes it does nothing until the
	/// fire is out, matching the hidden submit button; otherwise it resets the Castlegar fire state
	/// as quitSceneFunction does and saves the score first.
	/// </summary>
	public override void quitSceneAndSubmit()
	{
		if (GameManager.gameMode == GameMode.fire || GameManager.gameMode == GameMode.largeFire)
		{
			if (!ForestFire.notification_extinguished)
			{
				return;
			}
		}

		if (forestFire != null && GameManager.airport == Airport.Castlegar)
		{
			ForestFire.fireList.Clear();
			ForestFire.notification_extinguished = false;
			Destroy(forestFire);
		}

		GameManager.saveScore();
		SceneManager.LoadScene("SubmitScore");
	}

	/// <summary>
	/// The tower cab and the radar overlay are exclusive: turning one on turns the other off.
	/// </summary>
	public override void towerCabOn()
	{
		radarOverlayDisplays.SetActive(false);
		towerCab.SetActive(true);
	}

	public override void towerCabOff()
	{
		radarOverlayDisplays.SetActive(true);
		towerCab.SetActive(false);
	}

	/// <summary>
	/// Multiplies the x and z scale of every pooled aircraft, active or not, leaving y alone. The
	/// effect compounds, so toggleCameras pairs 1.5 on entering camera 2 with 0.667 on leaving it,
	/// which brings the scale back to about the original (1.5 × 0.667 ≈ 1.0).
	/// </summary>
	public void resizePlanes(float targetSize)
	{
		foreach (GameObject plane in aircraftList)
		{
			Vector3 scale = plane.transform.localScale;
			scale.x *= targetSize;
			scale.z *= targetSize;
			plane.transform.localScale = scale;
		}
	}

	/// <summary>
	/// Switches the view cameras: 1 enables cam1, 2 enables cam2, 3 enables cam3. Choosing the
	/// camera already active returns early, but only after the radar overlay has been re-shown when
	/// the control room is off.
	/// </summary>
	public override void toggleCameras(int cameraChoice)
	{
		if (Main.controlRoom == ControlRoom.off)
		{
			radarOverlayDisplays.SetActive(true);
		}

		if (cam1.enabled && cameraChoice == 1)
		{
			return;
		}

		if (cam2.enabled && cameraChoice == 2)
		{
			return;
		}

		if (cam3.enabled && cameraChoice == 3)
		{
			return;
		}

		//Threshold camera shows larger planes without fog
		if (!cam2.enabled && cameraChoice == 2)
		{
			resizePlanes(1.5f);
			targetLight.intensity = targetLightIntensitySave * 0.6f;
			RenderSettings.fog = false;
		}

		// Leaving camera 2 undoes its scale, light and fog changes. The enabled flags are read
		// before the switch below changes them, which is how these blocks tell entering from
		// leaving.
		if (cam2.enabled && cameraChoice != 2)
		{
			resizePlanes(0.667f);
			targetLight.intensity = targetLightIntensitySave;
			RenderSettings.fog = true;
		}

		// The drone joystick appears on entering camera 3 only when GameManager.forMobile is true,
		// and is hidden on leaving camera 3.
		if (!cam3.enabled && cameraChoice == 3)
		{
			droneCamJoystick.SetActive(GameManager.forMobile);
		}

		if (cam3.enabled && cameraChoice != 3)
		{
			droneCamJoystick.SetActive(false);
		}

		// The yaw of the camera being left is stored so the switch below can restore it the next
		// time that camera is chosen.
		if (cam1.enabled)
		{
			main.rememberCam1RadarY = cam1.transform.localEulerAngles.y;
		}

		if (cam3.enabled)
		{
			main.rememberCam3RadarY = cam3.transform.localEulerAngles.y;
		}

		switch (cameraChoice)
		{
			case 1:
				cam1.enabled = true;
				cam2.enabled = false;
				cam3.enabled = false;
				// The rain effect is pointed at the newly active camera and every aircraft's pilot
				// camera is turned off before weather is applied.
				main.rain.Camera = cam1;
				disablePilotCams();
				applyWeatherToCamera(cam1);
				// Pitch and roll are taken from Camera.main, while the yaw is the value stored the
				// last time cam1 was left.
				cam1.transform.localEulerAngles = new Vector3(Camera.main.transform.localEulerAngles.x,
					main.rememberCam1RadarY, Camera.main.transform.localEulerAngles.z);
				break;

			case 2:
				cam1.enabled = false;
				cam2.enabled = true;
				cam3.enabled = false;
				main.rain.Camera = cam2;
				disablePilotCams();
				applyWeatherToCamera(cam2);
				break;

			case 3:
				cam1.enabled = false;
				cam2.enabled = false;
				cam3.enabled = true;
				main.rain.Camera = cam3;
				disablePilotCams();
				applyWeatherToCamera(cam3);
				cam3.transform.localEulerAngles = new Vector3(Camera.main.transform.localEulerAngles.x,
					main.rememberCam3RadarY, Camera.main.transform.localEulerAngles.z);
				break;

			// Choice 4 only re-enables cam1 and turns off the pilot cameras; the rain target,
			// weather settings and yaw stay as they were.
			case 4:
				cam1.enabled = true;
				cam2.enabled = false;
				cam3.enabled = false;
				disablePilotCams();
				break;

			default:
				break;
		}
	}

	/// <summary>
	/// Turns off the PilotCam child of each pooled aircraft. Every aircraft prefab needs a child
	/// named PilotCam, otherwise Find returns null and the GetComponent call throws.
	/// </summary>
	void disablePilotCams()
	{
		for (int i = 0; i < aircraftList.Count; i++)
		{
			aircraftList[i].transform.Find("PilotCam").GetComponent<Camera>().enabled = false;
		}
	}

	/// <summary>
	/// Rain uses linear fog from 0 to 3000 units and a fixed solid background colour; other weather
	/// uses exponential-squared fog and the skybox. Only the fog mode and range are set here;
	/// toggleCameras decides whether fog is on.
	/// </summary>
	void applyWeatherToCamera(Camera cam)
	{
		if (GameManager.weather == Weather.rain)
		{
			RenderSettings.fogMode = FogMode.Linear;
			RenderSettings.fogStartDistance = 0f;
			RenderSettings.fogEndDistance = 3000f;
			cam.clearFlags = CameraClearFlags.SolidColor;
			cam.backgroundColor = new Color(0.612f, 0.69f, 0.808f);
		}
		else
		{
			RenderSettings.fogMode = FogMode.ExponentialSquared;
			cam.clearFlags = CameraClearFlags.Skybox;
		}
	}

	/// <summary>
	/// Turns an inverted record time back into elapsed seconds and formats it as minutes:seconds.
	/// Example: 99875 gives 100000 - 99875 = 125 seconds, so minutes 2 and seconds 5, returned as
	/// "2:05".
	/// </summary>
	string convertTimeForDisplay(float invertedTime)
	{
		float time = invertedTime * -1 + 100000;
		float minutes = Mathf.Floor(time / 60);
		float seconds = Mathf.Floor(time % 60);

		string minutesText = minutes.ToString();
		string secondsText = seconds.ToString();

		// Seconds below 10 get a leading zero so the seconds always show two digits.
		if (seconds < 10)
		{
			secondsText = "0" + seconds;
		}

		if (seconds == 60)
		{
			minutes++;
			minutesText = minutes.ToString();
			secondsText = "00";
		}

		return minutesText + ":" + secondsText;
	}

	/// <summary>
	/// Called every 60 seconds of scaled time by InvokeRepeating from Start, so the cumulative time
	/// advances only while the session is running.
	/// </summary>
	public void oncePerMinute()
	{
		Stats.addToCumulativeTime();
	}

	/// <summary>
	/// Runs every second. It counts active aircraft that are holding for traffic or standing still,
	/// other than those loading, into Stats.numPlanesWaiting, which UpdateTest turns into the
	/// traffic rate. On Castlegar in fire modes it then checks whether the fire is out or out of
	/// control.
	/// </summary>
	public void checkNumPlanesWaiting()
	{
		Stats.numPlanesWaiting = 0;
		for (int i = 0; i < aircraftScriptList.Count; i++)
		{
			// stopForTraffic holds the index of the aircraft being given way to, or -1 when free;
			// either a hold or zero speed counts as waiting. Index i is valid in both lists
			// because Start fills them in the same order.
			if (aircraftScriptList[i].stopForTraffic != -1 || aircraftScriptList[i].speed == 0)
			{
				if (aircraftScriptList[i].flightPhase != FlightPhase.loading && aircraftList[i].activeSelf)
				{
					Stats.numPlanesWaiting++;
				}
			}
		}

		// Everything below applies only to Castlegar in fire or largeFire mode.
		if (GameManager.airport != Airport.Castlegar)
		{
			return;
		}

		if (GameManager.gameMode != GameMode.fire && GameManager.gameMode != GameMode.largeFire)
		{
			return;
		}

		// notification_extinguished makes this block run once per session. Elapsed time is floored
		// first so the message, saved record and display all use whole seconds; for example 754.6
		// becomes 754, shown as 12 minutes, 34 seconds.
		if (ForestFire.fireIntensity == 0 && !ForestFire.notification_extinguished)
		{
			ForestFire.notification_extinguished = true;
			Stats.sessionTimeElapsed = Mathf.Floor(Stats.sessionTimeElapsed);

			string minutes = Mathf.Floor(Stats.sessionTimeElapsed / 60).ToString();
			string seconds = Mathf.Floor(Stats.sessionTimeElapsed % 60).ToString();

			fireCompletionTempString = "Congrats! You extinguished the fire in \n" + minutes + " minutes, " + seconds +
				" seconds!";

			if (GameManager.gameMode == GameMode.fire)
			{
				saveFireRecord("regfireExtinguishTime", "regFireExtinguishString", minutes, seconds);
			}

			if (GameManager.gameMode == GameMode.largeFire)
			{
				saveFireRecord("largefireExtinguishTime", "largeFireExtinguishString", minutes, seconds);
			}

			// The notification shows the congratulation text, or the new-record text when
			// saveFireRecord replaced it. The string is then swapped for plain text, which
			// endGameDueSuccess, invoked by name six seconds later, puts in the game-over popup.
			displayAchievementNotification(fireCompletionTempString, true);
			fireCompletionTempString = "You extinguished the fire in \n" + minutes + " minutes, " + seconds + " seconds.";
			Invoke("endGameDueSuccess", 6f);
			GameManager.checkForAndSaveFireAchievement(this);
		}

		// The out-of-control warning fires when intensity is exactly 40 and stays suppressed until
		// intensity drops below 30, so a fire that moves between 30 and 40 does not repeat the
		// message.
		if (ForestFire.fireIntensity == 40 && !ForestFire.notification_outOfControl)
		{
			ForestFire.notification_outOfControl = true;
			displayAchievementNotification("The forest fire is consuming the town!", false);
		}

		if (ForestFire.fireIntensity < 30)
		{
			ForestFire.notification_outOfControl = false;
		}
	}

	//Records are stored inverted, so a higher value is a faster time
	void saveFireRecord(string timeKey, string displayKey, string minutes, string seconds)
	{
		// Keeps the best time per fire mode in PlayerPrefs under timeKey, plus a display string
		// under displayKey. GetFloat returns 0 for an absent key, so the first completion is
		// stored outright; later ones replace it only when faster. Example: 600 seconds gives
		// 99400, which beats a stored 99200 (800 seconds). Only that second case swaps in the
		// new-record message.
		float invertedTime = 100000 - Stats.sessionTimeElapsed;

		if (PlayerPrefs.GetFloat(timeKey) == 0)
		{
			PlayerPrefs.SetFloat(timeKey, invertedTime);
			PlayerPrefs.SetString(displayKey, convertTimeForDisplay(invertedTime));
		}
		else if (invertedTime > PlayerPrefs.GetFloat(timeKey))
		{
			PlayerPrefs.SetFloat(timeKey, invertedTime);
			PlayerPrefs.SetString(displayKey, convertTimeForDisplay(invertedTime));
			fireCompletionTempString = "A new record! Just \n" + minutes + " minutes, " + seconds + " seconds!";
		}
	}

	/// <summary>
	/// Tutorial hints, scheduled from Start at 10, 25, 40 and 55 seconds when no newbie preference
	/// exists; each shows only if its newbie flag is still set when its timer fires. Invoke takes
	/// the method name as a string, so renaming any of these breaks its schedule without a compile
	/// error.
	/// </summary>
	void PopupTimer_pan()
	{
		if (newbie_pan)
		{
			GameObject.Find("PopupInfo").GetComponent<PopupMessage>().Show(
				"Use a finger or mouse to pan around your airport", new Vector2(400, -100), 0, true, null);
		}
	}

	void PopupTimer_taxi()
	{
		if (newbie_taxi)
		{
			GameObject.Find("PopupInfo").GetComponent<PopupMessage>().Show(
				"Click on each of the parked aircraft and assign them a runway", new Vector2(400, -100), 0, true, null);
		}
	}

	void PopupTimer_arrivals()
	{
		if (newbie_arrivals)
		{
			GameObject.Find("PopupInfo").GetComponent<PopupMessage>().Show(
				"Arrivals will land by themselves.  Click on them if you need to adjust their flight paths.",
				new Vector2(400, -100), 0, true, null);
		}
	}

	void PopupTimer_cameras()
	{
		if (newbie_cameras)
		{
			GameObject.Find("PopupInfo").GetComponent<PopupMessage>().Show(
				"Click on the camera icon above to choose your airport view.", new Vector2(400, -100), 0, true, null);
		}
	}

	/// <summary>
	/// Order matters here: UI references and the gate lists must exist before the pool is built,
	/// and the pool before gated planes. Gated planes are created in this same call, before the
	/// first arrival tick one second later, so they take the lowest pool slots.
	/// </summary>
	void Start()
	{
		// Tutorial hints run only when the newbie key has never been stored; this method does not
		// store it.
		if (!PlayerPrefs.HasKey("newbie"))
		{
			Invoke("PopupTimer_pan", 10f);
			Invoke("PopupTimer_taxi", 25f);
			Invoke("PopupTimer_arrivals", 40f);
			Invoke("PopupTimer_cameras", 55f);
		}


		// Stats is reset here and again after the timers are scheduled; the Text fields below are
		// filled from the values after this first reset.
		Stats.reset();

		// Each lookup uses a full scene path. If the object is absent, Find returns null and the
		// chained GetComponent throws, which stops the rest of Start.
		achievementNotification =
			GameObject.Find("UI/Panels/achievementNotification/bg").GetComponent<AchievementNotification>();
		radarOverlayDisplays = GameObject.Find("UI/Panels/Panel_Radar/Radar");
		newRadar = GameObject.Find("UI/Panels/Panel_Radar/newRadarScreens/NewRadarPanel");
		newAsde = GameObject.Find("UI/Panels/Panel_Radar/newRadarScreens/NewAsdePanel");

		GameOver_SubmitButton = GameObject.Find("UI/Panels/PopupQuit/Panel/submitButton");
		EndOfGame_SubmitButton = GameObject.Find("UI/Panels/PopupGameOver/Panel/submitButton");

		gameOverCanvas = GameObject.Find("UI/Panels/PopupGameOver").GetComponent<CanvasGroup>();
		gameOverInternalCanvas = GameObject.Find("UI/Panels/PopupGameOver/Panel").GetComponent<CanvasGroup>();
		gameOverTitleText = GameObject.Find("UI/Panels/PopupGameOver/Panel/title").GetComponent<Text>();
		gameOverFeedbackText = GameObject.Find("UI/Panels/PopupGameOver/Panel/feedback").GetComponent<Text>();

		//Settings		
		settings = GameObject.Find("UI/Panels/Settings");
		popupPause = GameObject.Find("UI/Panels/PopupPause");
		popupQuit = GameObject.Find("UI/Panels/PopupQuit");
		popupGameOver = GameObject.Find("UI/Panels/PopupGameOver");

		sanitySlider = GameObject.Find("UI/Panels/Panel_Toolbar/sanitySlider").GetComponent<Slider>();

		scoreText = GameObject.Find("ScoreText").GetComponent<Text>();
		landingsText = GameObject.Find("LandingsText").GetComponent<Text>();
		takeoffsText = GameObject.Find("TakeoffsText").GetComponent<Text>();
		mishapsText = GameObject.Find("MishapsText").GetComponent<Text>();
		timeElapsedText = GameObject.Find("TimeElapsedText").GetComponent<Text>();

		// Initial HUD text. The methods that later change these Stats rewrite the same Text
		// fields, with their own label wording.
		sanitySlider.value = Stats.passengerSatisfaction;
		scoreText.text = "SCORE: " + Stats.sessionScore;
		landingsText.text = "LANDINGS: " + Stats.sessionLandings;
		takeoffsText.text = "TAKEOFFS: " + Stats.sessionTakeoffs;
		mishapsText.text = "MISHAPS: " + Stats.sessionMishaps;
		timeElapsedText.text = "TIME ELAPSED: " + Stats.sessionTimeElapsed;

		droneCamJoystick.SetActive(false);
		// Must run before any camera switch, because toggleCameras sets and restores the light
		// relative to this saved value.
		targetLightIntensitySave = targetLight.intensity;

		// GameManager's fields are static and survive scene loads, so per-session flags left by a
		// previous game are cleared here.
		GameManager.m100_achieved = false;
		GameManager.aPanelIsOpen = false;
		GameManager.emergencyInEffect = false;
		GameManager.newEmergencyTweet = false;

		if (GetComponent<ForestFire>() != null)
		{
			forestFire = GetComponent<ForestFire>();
		}

		// The 0.01-second delay starts the 0.1-second, 1-second and 60-second loops almost at
		// once. All of them run on scaled time and stop while paused, and
		// updateTimeElapsedCounter, called from UpdateTest, assumes the 0.1-second period.
		InvokeRepeating("UpdateTest", 0.01f, .1f);
		InvokeRepeating("checkNumPlanesWaiting", 0.01f, 1);
		InvokeRepeating("oncePerMinute", 0.01f, 60);

		GameManager.activeAirport = this;

		Stats.reset();
		// All dialogs start hidden. This comes after the Find calls above, which only find active
		// objects, so these panels must be active in the scene when Start runs.
		settings.SetActive(false);
		popupQuit.SetActive(false);
		popupPause.SetActive(false);
		popupGameOver.SetActive(false);

		// Mode-specific clock labels replace the elapsed-time text until the first tick rewrites
		// it.
		if (GameManager.gameMode == GameMode.move100)
		{
			timeElapsedText.text = "PLANES LEFT: 100";
		}
		else if (GameManager.gameMode == GameMode.timeTrial)
		{
			timeElapsedText.text = "TIME LEFT: 15:00";
		}

		// Array order fixes the mapping: gate n is at index n - 1, and the same holds for jeeps,
		// tankers and cargo trucks.
		GameObject[] emptyGateList = { gate1, gate2, gate3, gate4, gate5, gate6, gate7, gate8, gate9, gate10, gate11, gate12 };
		gateList.AddRange(emptyGateList);

		GameObject[] emptyJeepList =
			{ jeep1, jeep2, jeep3, jeep4, jeep5, jeep6, jeep7, jeep8, jeep9, jeep10, jeep11, jeep12 };
		jeepList.AddRange(emptyJeepList);

		GameObject[] emptyTankerList =
			{ tanker1, tanker2, tanker3, tanker4, tanker5, tanker6, tanker7, tanker8, tanker9, tanker10, tanker11, tanker12 };
		tankerList.AddRange(emptyTankerList);

		GameObject[] emptyCargoTruckList =
		{
			cargoTruck1, cargoTruck2, cargoTruck3, cargoTruck4, cargoTruck5, cargoTruck6, cargoTruck7, cargoTruck8,
			cargoTruck9, cargoTruck10, cargoTruck11, cargoTruck12
		};
		cargoTruckList.AddRange(emptyCargoTruckList);

		// main is assigned only here, so the dialog and camera methods that use it depend on Start
		// having run.
		main = GameObject.Find("main").GetComponent<Main>();
		main.activeAirport = this;
		main.fieldElevation = 6.8f;

		aircraftParent = GameObject.Find("aircraftParent");
		trafficRateValueText = GameObject.Find("trafficRateValueText").GetComponent<Text>();

		pauseButton.SetActive(true);
		playButton.SetActive(false);

		// cam1 starts as the only enabled view, which matches the first branch of UpdateTest's
		// radar angle.
		cam1.enabled = true;
		cam2.enabled = false;
		cam3.enabled = false;

		// clickScript and Sounds are expected on this same GameObject; clickScript is given the
		// first pooled aircraft after the loop.
		myClickScript = GetComponent<clickScript>();
		sounds = GetComponent<Sounds>();

		// Create Prefab For Each Aircraft
		for (int i = 0; i < numPlanes; i++)
		{
			// The first prefab field is the fallback, kept whenever the roll below matches no
			// case.
			GameObject prefabToInstantiate = Original747;

			int prefabChoice;
			if (GameManager.airport == Airport.Castlegar)
			{
				// Range with int arguments excludes the upper bound, so this draws 1 to 12. Cases
				// 9 and 10 share a prefab, as do 8 and 12, so those two prefabs each have 2
				// chances in 12. The same prefabChoice is reused after instantiation to set type
				// and airline, so the two switches must stay in step.
				prefabChoice = UnityEngine.Random.Range(1, 13);

				switch (prefabChoice)
				{
					case 1:
						prefabToInstantiate = B737;
						break;

					case 2:
						prefabToInstantiate = B737max;
						break;

					case 3:
						prefabToInstantiate = OriginalA320;
						break;

					case 4:
						prefabToInstantiate = redA320;
						break;

					case 5:
						prefabToInstantiate = blueDH8;
						break;

					case 6:
						prefabToInstantiate = redDH8;
						break;

					case 7:
						prefabToInstantiate = DH8C;
						break;

					case 8:
						prefabToInstantiate = DH8C2;
						break;

					case 9:
						prefabToInstantiate = GLF4;
						break;

					case 10:
						prefabToInstantiate = GLF4;
						break;

					case 11:
						prefabToInstantiate = SW4;
						break;

					case 12:
						prefabToInstantiate = DH8C2;
						break;

					default:
						break;
				}
			}
			else if (GameManager.airport == Airport.Vancouver)
			{
				// Draws 1 to 5, one prefab per value.
				prefabChoice = UnityEngine.Random.Range(1, 6);
				switch (prefabChoice)
				{
					case 1:
						prefabToInstantiate = C172F;
						break;

					case 2:
						prefabToInstantiate = DHC2F;
						break;

					case 3:
						prefabToInstantiate = DHC3F;
						break;

					case 4:
						prefabToInstantiate = DHC6F;
						break;

					case 5:
						prefabToInstantiate = CL215F;
						break;

					default:
						break;
				}
			}
			else
			{
				// Draws 1 to 32, with several prefabs appearing under two cases. The value 32
				// matches no case, so it keeps the fallback prefab, and the type switch below has
				// no case for it either.
				prefabChoice = UnityEngine.Random.Range(1, 33);
				switch (prefabChoice)
				{
					case 1:
						prefabToInstantiate = Original747;
						break;

					case 2:
						prefabToInstantiate = Red747;
						break;

					case 3:
						prefabToInstantiate = Arc757;
						break;

					case 4:
						prefabToInstantiate = Peak757;
						break;

					case 5:
						prefabToInstantiate = Revolven757;
						break;

					case 6:
						prefabToInstantiate = blueDH8;
						break;

					case 7:
						prefabToInstantiate = redDH8;
						break;

					case 8:
						prefabToInstantiate = Original767;
						break;

					case 9:
						prefabToInstantiate = BlueStar767;
						break;

					case 10:
						prefabToInstantiate = SlamJet767;
						break;

					case 11:
						prefabToInstantiate = OriginalA320;
						break;

					case 12:
						prefabToInstantiate = redA320;
						break;

					case 13:
						prefabToInstantiate = A380a;
						break;

					case 14:
						prefabToInstantiate = A380b;
						break;

					case 15:
						prefabToInstantiate = A380c;
						break;

					case 16:
						prefabToInstantiate = B787a;
						break;

					case 17:
						prefabToInstantiate = B787b;
						break;

					case 18:
						prefabToInstantiate = DH8C;
						break;

					case 19:
						prefabToInstantiate = DH8C2;
						break;

					case 20:
						prefabToInstantiate = Concorde;
						break;

					case 21:
						prefabToInstantiate = Concorde;
						break;

					case 22:
						prefabToInstantiate = B737;
						break;

					case 23:
						prefabToInstantiate = B737max;
						break;

					case 24:
						prefabToInstantiate = SW4;
						break;

					case 25:
						prefabToInstantiate = DH8C2;
						break;

					case 26:
						prefabToInstantiate = MD11a;
						break;

					case 27:
						prefabToInstantiate = MD11b;
						break;

					case 28:
						prefabToInstantiate = MD80a;
						break;

					case 29:
						prefabToInstantiate = MD80b;
						break;

					case 30:
						prefabToInstantiate = B777a;
						break;

					case 31:
						prefabToInstantiate = B777a;
						break;

					default:
						break;
				}
			}

			// Every clone starts inactive at the same fixed position and rotation;
			// instantiateAnAircraft and createGatedPlanes later activate and place them.
			GameObject clone = Instantiate(prefabToInstantiate, new Vector3(6643, 400, 2660),
				Quaternion.Euler(new Vector3(350, 350, 0)));
			clone.SetActive(false);
			aircraftList.Add(clone);

			// Parented under aircraftParent, with its pilot camera off until something enables it.
			clone.transform.parent = aircraftParent.transform;
			clone.transform.Find("PilotCam").GetComponent<Camera>().enabled = false;

			//Link the aircraft to this airport
			Aircraft aircraftScript = clone.GetComponent<Aircraft>();
			// arrayPos equals the index in aircraftList, aircraftScriptList and aircraftLabelList.
			// stopForTraffic and holdingAircraft store these indexes, so reordering or removing
			// entries in these lists would break the links between aircraft.
			aircraftScript.arrayPos = i;
			aircraftScript.airportScript = this;
			aircraftScriptList.Add(aircraftScript);

			// The aircraft share these list objects with this script; they were filled above,
			// before the loop.
			aircraftScript.gateList = gateList;
			aircraftScript.jeepList = jeepList;
			aircraftScript.tankerList = tankerList;
			aircraftScript.cargoTruckList = cargoTruckList;

			//Set aircraft-specific variables
			if (GameManager.airport == Airport.Castlegar)
			{
				switch (prefabChoice)
				{
					case 1:
						aircraftScript.aircraftType = AircraftType.B737;
						aircraftScript.airline = "FTJ";
						break;

					case 2:
						aircraftScript.aircraftType = AircraftType.B737;
						aircraftScript.airline = "BZZ";
						break;

					case 3:
						aircraftScript.aircraftType = AircraftType.A320;
						aircraftScript.airline = "FTJ";
						break;

					case 4:
						aircraftScript.aircraftType = AircraftType.A320;
						aircraftScript.airline = "BZZ";
						break;

					case 5:
						aircraftScript.aircraftType = AircraftType.DH8;
						aircraftScript.airline = "FTJ";
						break;

					case 6:
						aircraftScript.aircraftType = AircraftType.DH8;
						aircraftScript.airline = "BZZ";
						break;

					case 7:
						aircraftScript.aircraftType = AircraftType.DH8C;
						aircraftScript.airline = "FTJ";
						break;

					case 8:
						aircraftScript.aircraftType = AircraftType.DH8C;
						aircraftScript.airline = "BZZ";
						break;

					case 9:
						aircraftScript.aircraftType = AircraftType.GLF4;
						aircraftScript.airline = "FTJ";
						break;

					case 10:
						aircraftScript.aircraftType = AircraftType.GLF4;
						aircraftScript.airline = "FTJ";
						break;

					case 11:
						aircraftScript.aircraftType = AircraftType.SW4;
						aircraftScript.airline = "BZZ";
						break;

					case 12:
						aircraftScript.aircraftType = AircraftType.DH8C;
						aircraftScript.airline = "BZZ";
						break;

					default:
						break;
				}
			}
			else if (GameManager.airport == Airport.Vancouver)
			{
				switch (prefabChoice)
				{
					case 1:
						aircraftScript.aircraftType = AircraftType.C172F;
						aircraftScript.airline = "STB";
						break;

					case 2:
						aircraftScript.aircraftType = AircraftType.DHC2F;
						aircraftScript.airline = "INF";
						break;

					case 3:
						aircraftScript.aircraftType = AircraftType.DHC3F;
						aircraftScript.airline = "STM";
						break;

					case 4:
						aircraftScript.aircraftType = AircraftType.DHC6F;
						aircraftScript.airline = "CPR";
						break;

					case 5:
						aircraftScript.aircraftType = AircraftType.CL215F;
						aircraftScript.airline = "NTM";
						break;

					default:
						break;
				}
			}
			else
			{
				switch (prefabChoice)
				{
					case 1:
						aircraftScript.aircraftType = AircraftType.B747;
						aircraftScript.airline = "FTJ";
						break;

					case 2:
						aircraftScript.aircraftType = AircraftType.B747;
						aircraftScript.airline = "BZZ";
						break;

					case 3:
						aircraftScript.aircraftType = AircraftType.B757;
						aircraftScript.airline = "STM";
						break;

					case 4:
						aircraftScript.aircraftType = AircraftType.B757;
						aircraftScript.airline = "INF";
						break;

					case 5:
						aircraftScript.aircraftType = AircraftType.B757;
						aircraftScript.airline = "CPR";
						break;

					case 6:
						aircraftScript.aircraftType = AircraftType.DH8;
						aircraftScript.airline = "FTJ";
						break;

					case 7:
						aircraftScript.aircraftType = AircraftType.DH8;
						aircraftScript.airline = "BZZ";
						break;

					case 8:
						aircraftScript.aircraftType = AircraftType.B767;
						aircraftScript.airline = "FTJ";
						break;

					case 9:
						aircraftScript.aircraftType = AircraftType.B767;
						aircraftScript.airline = "BLS";
						break;

					case 10:
						aircraftScript.aircraftType = AircraftType.B767;
						aircraftScript.airline = "SLJ";
						break;

					case 11:
						aircraftScript.aircraftType = AircraftType.A320;
						aircraftScript.airline = "FTJ";
						break;

					case 12:
						aircraftScript.aircraftType = AircraftType.A320;
						aircraftScript.airline = "BZZ";
						break;

					case 13:
						aircraftScript.aircraftType = AircraftType.A380;
						aircraftScript.airline = "NTM";
						break;

					case 14:
						aircraftScript.aircraftType = AircraftType.A380;
						aircraftScript.airline = "STL";
						break;

					case 15:
						aircraftScript.aircraftType = AircraftType.A380;
						aircraftScript.airline = "SLJ";
						break;

					case 16:
						aircraftScript.aircraftType = AircraftType.B787;
						aircraftScript.airline = "NTM";
						break;

					case 17:
						aircraftScript.aircraftType = AircraftType.B787;
						aircraftScript.airline = "STL";
						break;

					case 18:
						aircraftScript.aircraftType = AircraftType.DH8C;
						aircraftScript.airline = "BZZ";
						break;

					case 19:
						aircraftScript.aircraftType = AircraftType.DH8C;
						aircraftScript.airline = "BZZ";
						break;

					case 20:
						aircraftScript.aircraftType = AircraftType.Concorde;
						aircraftScript.airline = "NTM";
						break;

					case 21:
						aircraftScript.aircraftType = AircraftType.Concorde;
						aircraftScript.airline = "NTM";
						break;

					case 22:
						aircraftScript.aircraftType = AircraftType.B737;
						aircraftScript.airline = "FTJ";
						break;

					case 23:
						aircraftScript.aircraftType = AircraftType.B737;
						aircraftScript.airline = "BZZ";
						break;

					case 24:
						aircraftScript.aircraftType = AircraftType.SW4;
						aircraftScript.airline = "BZZ";
						break;

					case 25:
						aircraftScript.aircraftType = AircraftType.DH8C;
						aircraftScript.airline = "BZZ";
						break;

					case 26:
						aircraftScript.aircraftType = AircraftType.MD11;
						aircraftScript.airline = "SLJ";
						break;

					case 27:
						aircraftScript.aircraftType = AircraftType.MD11;
						aircraftScript.airline = "STL";
						break;

					case 28:
						aircraftScript.aircraftType = AircraftType.MD80;
						aircraftScript.airline = "SLJ";
						break;

					case 29:
						aircraftScript.aircraftType = AircraftType.MD80;
						aircraftScript.airline = "STL";
						break;

					case 30:
						aircraftScript.aircraftType = AircraftType.B777;
						aircraftScript.airline = "NTM";
						break;

					case 31:
						aircraftScript.aircraftType = AircraftType.B777;
						aircraftScript.airline = "NTM";
						break;

					default:
						break;
				}
			}

			// Called after type and airline are set on the script it receives.
			SetAircraftProperties.setAircraftProperties(aircraftScript);

			//Instantiate Data Tag for Aircraft Panel
			GameObject aircraftLabelClone = Instantiate(acLabel, new Vector3(6643, 400, 2660),
				Quaternion.Euler(new Vector3(350, 350, 0)));
			// The label is created inactive at the same fixed position and parented under
			// aircraftParent; on mobile its DataTagPanel is set to unit scale.
			aircraftLabelClone.SetActive(false);
			if (GameManager.forMobile)
			{
				aircraftLabelClone.GetComponent<RectTransform>().Find("DataTagPanel").GetComponent<RectTransform>()
					.localScale = new Vector3(1f, 1f, 1f);
			}

			aircraftLabelList.Add(aircraftLabelClone);
			aircraftLabelClone.transform.SetParent(aircraftParent.transform);

			// Every label starts with the same text; createGatedPlanes replaces it with READY for
			// aircraft placed at gates.
			aircraftLabelClone.transform.Find("DataTagPanel/SuperText").GetComponent<Text>().text = "ARR\n" +
				"RWY 30";

			aircraftScript.aircraftLabel = aircraftLabelClone;

		}

		// clickScript starts with the first pooled aircraft selected.
		myClickScript.activePlane = aircraftList[0];

		// Default occupancy after initialize: gates 1 to 4, 6 and 7 free, gates 5 and 8 to 12
		// taken. The airport checks below then free or take specific gates, and createGatedPlanes
		// marks taken each gate it fills.
		GateManager.initialize();
		GateManager.gate1.taken = false;
		GateManager.gate2.taken = false;
		GateManager.gate3.taken = false;
		GateManager.gate4.taken = false;
		GateManager.gate5.taken = true;
		GateManager.gate6.taken = false;
		GateManager.gate7.taken = false;
		GateManager.gate8.taken = true;
		GateManager.gate9.taken = true;
		GateManager.gate10.taken = true;
		GateManager.gate11.taken = true;
		GateManager.gate12.taken = true;
		// LaGuardia frees gates 8 and 9, Castlegar frees gate 8, and Los Angeles and Boston free
		// gates 5, 8 and 9.
		if (GameManager.airport == Airport.LaGuardia)
		{
			GateManager.gate8.taken = false;
			GateManager.gate9.taken = false;
		}

		if (GameManager.airport == Airport.Castlegar)
		{
			GateManager.gate8.taken = false;
		}

		if (GameManager.airport == Airport.LosAngeles || GameManager.airport == Airport.Boston)
		{
			GateManager.gate5.taken = false;
			GateManager.gate8.taken = false;
			GateManager.gate9.taken = false;
		}

		// These four airports begin with every gate taken.
		if (GameManager.airport == Airport.Seattle || GameManager.airport == Airport.Dallas ||
			GameManager.airport == Airport.Gibraltar || GameManager.airport == Airport.SanDiego)
		{
			GateManager.gate1.taken = true;
			GateManager.gate2.taken = true;
			GateManager.gate3.taken = true;
			GateManager.gate4.taken = true;
			GateManager.gate5.taken = true;
			GateManager.gate6.taken = true;
			GateManager.gate7.taken = true;
			GateManager.gate8.taken = true;
			GateManager.gate9.taken = true;
			GateManager.gate10.taken = true;
			GateManager.gate11.taken = true;
			GateManager.gate12.taken = true;
		}

		// All jeeps are disabled by default.
		for (int i = 0; i < jeepList.Count; i++)
		{
			jeepList[i].transform.GetComponent<JeepMotion>().enabled = false;
		}

		// Arrivals are checked every second starting one second from now; instantiateAnAircraft
		// decides when one is actually released.
		InvokeRepeating("instantiateAnAircraft", 1f, 1f);

		// Each call puts the next inactive pooled aircraft at the given gate and apron. Gibraltar
		// and SanDiego match this first branch, so the later branch listing them runs only for
		// Seattle and Dallas.
		if (GameManager.airport == Airport.LosAngeles || GameManager.airport == Airport.Gibraltar ||
			GameManager.airport == Airport.SanDiego)
		{
			createGatedPlanes(1, 1);
			createGatedPlanes(2, 1);
			createGatedPlanes(3, 1);
			createGatedPlanes(4, 1);
			createGatedPlanes(5, 1);
			createGatedPlanes(6, 2);
			createGatedPlanes(7, 2);
			createGatedPlanes(8, 2);
			createGatedPlanes(9, 2);
		}
		else if (GameManager.airport == Airport.Boston)
		{
			createGatedPlanes(1, 1);
			createGatedPlanes(2, 1);
			createGatedPlanes(4, 1);
			createGatedPlanes(6, 2);
			createGatedPlanes(7, 2);
			createGatedPlanes(9, 2);
			// Boston fills gates 1, 2, 4, 6, 7 and 9, and gates 3, 5 and 8 (indexes 2, 4 and 7)
			// get both their pivot-arm and height states changed.
			gateList[2].transform.Find("PivotArm")
				.GetComponent<DoorScript>()
				.ChangeDoorState(); //Close the door immediately
			gateList[4].transform.Find("PivotArm")
				.GetComponent<DoorScript>()
				.ChangeDoorState(); //Close the door immediately
			gateList[7].transform.Find("PivotArm")
				.GetComponent<DoorScript>()
				.ChangeDoorState(); //Close the door immediately
			gateList[2].transform
				.GetComponent<GateHeightScript>()
				.ChangeDoorState(); //Close the door immediately
			gateList[4].transform
				.GetComponent<GateHeightScript>()
				.ChangeDoorState(); //Close the door immediately
			gateList[7].transform
				.GetComponent<GateHeightScript>()
				.ChangeDoorState(); //Close the door immediately
		}
		else if (GameManager.airport == Airport.Seattle || GameManager.airport == Airport.Dallas ||
			GameManager.airport == Airport.Gibraltar || GameManager.airport == Airport.SanDiego)
		{
			createGatedPlanes(1, 1);
			createGatedPlanes(2, 1);
			createGatedPlanes(3, 1);
			createGatedPlanes(4, 1);
			createGatedPlanes(5, 1);
			createGatedPlanes(6, 1);
			createGatedPlanes(7, 2);
			createGatedPlanes(8, 2);
			createGatedPlanes(9, 2);
			createGatedPlanes(10, 2);
			createGatedPlanes(11, 2);
			createGatedPlanes(12, 2);
		}
		else
		{
			createGatedPlanes(1, 1);
			createGatedPlanes(2, 1);
			createGatedPlanes(3, 1);
			createGatedPlanes(4, 1);
			// The default branch fills gates 1 to 4 and changes the door states of gates 6 to 9
			// (indexes 5 to 8); gate 5 is left as it is.
			gateList[5].transform.Find("PivotArm")
				.GetComponent<DoorScript>()
				.ChangeDoorState(); //Close the door immediately
			gateList[6].transform.Find("PivotArm")
				.GetComponent<DoorScript>()
				.ChangeDoorState(); //Close the door immediately
			gateList[7].transform.Find("PivotArm")
				.GetComponent<DoorScript>()
				.ChangeDoorState(); //Close the door immediately
			gateList[8].transform.Find("PivotArm")
				.GetComponent<DoorScript>()
				.ChangeDoorState(); //Close the door immediately
			gateList[5].transform
				.GetComponent<GateHeightScript>()
				.ChangeDoorState(); //Close the door immediately
			gateList[6].transform
				.GetComponent<GateHeightScript>()
				.ChangeDoorState(); //Close the door immediately
			gateList[7].transform
				.GetComponent<GateHeightScript>()
				.ChangeDoorState(); //Close the door immediately
			gateList[8].transform
				.GetComponent<GateHeightScript>()
				.ChangeDoorState(); //Close the door immediately
		}

		//Find and assign radar
		radar = GameObject.Find("Airport/Tower/radar");

		// Rain is first attached to cam1, the initial view.
		main.rain.Camera = cam1;

		// Each airport and traffic pattern gives both windsocks the same three values; Vancouver
		// sets only windsock1. An airport with no case leaves the windsocks as they are.
		switch (GameManager.airport)
		{
			case Airport.Castlegar:
				if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(20, 360, 340);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(20, 360, 340);
				}
				else
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(200, 180, 160);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(200, 180, 160);
				}

				break;

			case Airport.KingstonJamaica:
				if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(133, 113, 93);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(133, 113, 93);
				}
				else
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(313, 293, 273);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(313, 293, 273);
				}

				break;

			case Airport.Boston:
				if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(65, 45, 25);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(65, 45, 25);
				}
				else
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(225, 205, 185);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(225, 205, 185);
				}

				break;

			case Airport.TorontoIsland:
				if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(133, 113, 93);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(133, 113, 93);
				}
				else
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(313, 293, 273);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(313, 293, 273);
				}

				break;

			case Airport.RockyMountain:
				if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(185, 165, 145);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(185, 165, 145);
				}
				else
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(005, 345, 325);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(005, 345, 325);
				}

				break;

			case Airport.LosAngeles:
				if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(110, 90, 070);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(110, 90, 070);
				}
				else
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(290, 270, 250);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(290, 270, 250);
				}

				break;

			case Airport.LaGuardia:
				if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(285, 265, 245);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(285, 265, 245);
				}
				else
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(105, 085, 065);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(105, 085, 065);
				}

				break;

			case Airport.Vancouver:
				if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(110, 90, 070);
				}
				else
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(290, 270, 250);
				}

				break;

			case Airport.Seattle:
				if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(40, 20, 0);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(40, 20, 0);
				}
				else
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(220, 200, 180);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(220, 200, 180);
				}

				break;

			case Airport.Gibraltar:
				if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(020, 180, 340);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(020, 180, 340);
				}
				else
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(200, 360, 160);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(200, 360, 160);
				}

				break;

			case Airport.SanDiego:
				if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(020, 360, 340);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(020, 360, 340);
				}
				else
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(200, 180, 160);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(200, 180, 160);
				}

				break;

			case Airport.Dallas:
				if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(020, 360, 340);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(020, 360, 340);
				}
				else
				{
					GameObject.Find("windsock1").GetComponent<Wind>().setParams(200, 180, 160);
					GameObject.Find("windsock2").GetComponent<Wind>().setParams(200, 180, 160);
				}

				break;
		}

		//Find ASDE and Radar Cameras
		radarCam = GameObject.Find("radarCams/radarCam");
		// UpdateTest rotates both radar cameras on every tick, so these two paths must resolve.
		ASDECam = GameObject.Find("radarCams/ASDECam");

		// The overlay is hidden first; towerCabOff below shows it again when the control room is
		// off.
		radarOverlayDisplays.SetActive(false);

		GameManager.stopIntroMusic();

		if (Main.controlRoom == ControlRoom.on) { towerCabOn(); }
		else { towerCabOff(); }

		// Time.timeScale is global and persists across scene loads, so a value of 0 left by a
		// paused earlier session is reset here.
		Time.timeScale = 1f;

		audioSources = GetComponents<AudioSource>();

		audioSources[0].volume = GameManager.musicVol;
		audioSources[1].volume = GameManager.soundsVol;
		audioSources[2].volume = GameManager.voicesVol;
		audioSources[3].volume = GameManager.soundsVol;

		// The traffic rate is capped at 10 and the cap is written back to the saved trafficRate.
		// buildingTraffic and move100 then start at 5, and UpdateTest or takeActionForGameMode
		// adjust the rate during play.
		if (GameManager.busyness > 10)
		{
			GameManager.busyness = 10;
			PlayerPrefs.SetFloat("trafficRate", 10);
		}
		if (GameManager.gameMode == GameMode.buildingTraffic)
		{
			GameManager.busyness = 5;
		}
		if (GameManager.gameMode == GameMode.move100)
		{
			GameManager.busyness = 5;
		}

		trafficRateValueText.text = "FLOW RATE: " + GameManager.busyness;

		// Castlegar pushes the terrain's basemap distance out to 10000.
		if (GameManager.airport == Airport.Castlegar)
		{
			Terrain.activeTerrain.basemapDistance = 10000;
		}

		// Fire modes get their traffic from ForestFire and an opening challenge message.
		if (GameManager.gameMode == GameMode.fire)
		{
			ForestFire.generateCastlegarTraffic(this);
			displayAchievementNotification("Can you extinguish the forest fire in less than 30 minutes?", false);
		}
		if (GameManager.gameMode == GameMode.largeFire)
		{
			ForestFire.generateCastlegarTraffic(this);
			displayAchievementNotification("Can you extinguish the forest fire in less than 60 minutes?", false);
		}

		// Los Angeles raises this GameObject to the saved tower height times 400; a stored 0 is
		// treated as unset and becomes 0.5, giving 200. The tower cab is then placed 2 below that,
		// at 198.
		if (GameManager.airport == Airport.LosAngeles)
		{
			Vector3 posTemp = transform.position;
			if (PlayerPrefs.GetFloat("towerHeight") == 0)
			{
				PlayerPrefs.SetFloat("towerHeight", 0.5f);
			}

			posTemp.y = PlayerPrefs.GetFloat("towerHeight") * 400;
			transform.position = posTemp;

			//Adjust the height of the tower cab
			float towerCamAdjust = transform.position.y - 2;
			towerCab.transform.position = new Vector3(towerCab.transform.position.x, towerCamAdjust,
				towerCab.transform.position.z);
		}

		// Emergency is added at runtime and initialised with this airport; instantiateAnAircraft
		// hands it each new flight and endGameDueSuccess stops its coroutines.
		emergency = gameObject.AddComponent(typeof(Emergency)) as Emergency;
		emergency.init(this);

		setNumArrivalRunways();

		// Both explosion instances are created far from the field and shown once; the Invoke hides
		// them after 8 seconds, and every crash path later moves and re-shows these same two
		// objects.
		explosion1 = Instantiate(explosion, new Vector3(10000, 10000, 10000), new Quaternion(0, 0, 0, 0));
		explosion2 = Instantiate(explosion, new Vector3(10000, 10000, 10000), new Quaternion(0, 0, 0, 0));

		explosion1.SetActive(false);
		explosion2.SetActive(false);

		explosion1.SetActive(true);
		explosion2.SetActive(true);

		Invoke("deactivateExplosions", 8f);

		sounds.preloadExplosion();

		// Once settings have been saved, the stored controlRoom preference overrides the tower-cab
		// choice made above, with 0 meaning cab on.
		if (PlayerPrefs.GetInt("settingsHaveBeenSaved") == 2)
		{
			if (PlayerPrefs.GetFloat("controlRoom") == 0)
			{
				towerCabOn();
			}
			else
			{
				towerCabOff();
			}
		}

		// Logs the saved radar and ASDE panel layout; -999 is printed for any key that has never
		// been stored.
		Debug.Log("=== ASDE ===");
		Debug.Log($"savedAsdeX: {PlayerPrefs.GetFloat("savedAsdeX", -999)}");
		Debug.Log($"savedAsdeY: {PlayerPrefs.GetFloat("savedAsdeY", -999)}");
		Debug.Log($"savedAsdeSizeDeltaX: {PlayerPrefs.GetFloat("savedAsdeSizeDeltaX", -999)}");
		Debug.Log($"savedAsdeSizeDeltaY: {PlayerPrefs.GetFloat("savedAsdeSizeDeltaY", -999)}");
		Debug.Log($"savedAsdeResolution: {PlayerPrefs.GetFloat("savedAsdeResolution", -999)}");

		Debug.Log("=== Radar ===");
		Debug.Log($"savedRadarX: {PlayerPrefs.GetFloat("savedRadarX", -999)}");
		Debug.Log($"savedRadarY: {PlayerPrefs.GetFloat("savedRadarY", -999)}");
		Debug.Log($"savedRadarSizeDeltaX: {PlayerPrefs.GetFloat("savedRadarSizeDeltaX", -999)}");
		Debug.Log($"savedRadarSizeDeltaY: {PlayerPrefs.GetFloat("savedRadarSizeDeltaY", -999)}");
		Debug.Log($"savedRadarResolution: {PlayerPrefs.GetFloat("savedRadarResolution", -999)}");
	}

	/// <summary>
	/// Hides both explosion instances together, even when only one was shown. Several paths invoke
	/// this by name 8 seconds after showing an explosion.
	/// </summary>
	void deactivateExplosions()
	{
		explosion1.SetActive(false);
		explosion2.SetActive(false);
	}

	/// <summary>
	/// Sets numArrivalRunways by airport; an airport with no case keeps whatever value the base
	/// class holds.
	/// </summary>
	void setNumArrivalRunways()
	{
		switch (GameManager.airport)
		{
			case Airport.Boston:
				numArrivalRunways = 3;
				break;

			case Airport.Castlegar:
				numArrivalRunways = 1;
				break;

			case Airport.KingstonJamaica:
				numArrivalRunways = 1;
				break;

			case Airport.LaGuardia:
				numArrivalRunways = 2;
				break;

			case Airport.LosAngeles:
				numArrivalRunways = 4;
				break;

			case Airport.RockyMountain:
				numArrivalRunways = 3;
				break;

			case Airport.TorontoIsland:
				numArrivalRunways = 3;
				break;

			case Airport.Vancouver:
				numArrivalRunways = 2;
				break;

			case Airport.Seattle:
				numArrivalRunways = 3;
				break;

			case Airport.Gibraltar:
				numArrivalRunways = 1;
				break;

			case Airport.SanDiego:
				numArrivalRunways = 1;
				break;

			case Airport.Dallas:
				numArrivalRunways = 4;
				break;

			default:
				break;
		}
	}

	/// <summary>
	/// Called every 0.1 seconds of scaled time: runs the collision pass, turns the radar, advances
	/// the clock, rotates the radar panels and cameras, and updates the traffic rate.
	/// </summary>
	void UpdateTest() // this runs every .1 seconds
	{
		collisionCheck();

		// The radar object is optional; airports without Airport/Tower/radar skip the sweep.
		if (radar != null)
		{
			radar.transform.Rotate(0, 360 * Time.deltaTime, 0);
		}

		updateTimeElapsedCounter();

		// angle comes from the enabled view camera's yaw plus a fixed per-camera offset. It
		// rotates the radar and ASDE panels and becomes the z angle of both radar cameras, so the
		// displays turn with the view.
		float angle = 0;
		if (cam1.enabled)
		{
			angle = -towerCam.transform.localEulerAngles.y + 93;
		}
		else if (cam2.enabled)
		{
			angle = -thresholdCam.transform.localEulerAngles.y + 93;
		}
		else if (cam3.enabled)
		{
			angle = -skyCam.transform.localEulerAngles.y + 68;
		}
		else
		{
			angle = 0;
		}

		Quaternion angleRotation = new Quaternion();
		// The panels use -angle + 90 as their z rotation; for example cam1 at yaw 0 gives angle 93
		// and a rotation of -3 degrees.
		angleRotation.eulerAngles = new Vector3(0, 0, -angle + 90);
		newRadar.transform.rotation = angleRotation;
		newAsde.transform.rotation = angleRotation;

		Quaternion radarCamRotation = new Quaternion();
		radarCamRotation.eulerAngles =
			new Vector3(radarCam.transform.localEulerAngles.x, radarCam.transform.localEulerAngles.x, angle);
		radarCam.transform.rotation = radarCamRotation;

		Quaternion asdeCamRotation = new Quaternion();
		asdeCamRotation.eulerAngles =
			new Vector3(ASDECam.transform.localEulerAngles.x, ASDECam.transform.localEulerAngles.x, angle);
		ASDECam.transform.rotation = asdeCamRotation;

		//UI
		trafficRateValueText.text = "FLOW RATE: " + GameManager.busyness;

		//Busyness level is determined by # of planes awaiting taxi clearance
		if (GameManager.gameMode == GameMode.timeTrial || GameManager.gameMode == GameMode.move100)
		{
			// Time trial and move100 derive the rate from congestion: 10 minus the waiting
			// aircraft, minus 2 more before any movement and 1 after the first, never below 2.
			// Example: 3 waiting after one movement gives 10 - 3 - 1 = 6; 9 waiting with none
			// gives -1, raised to 2.
			GameManager.busyness = 10 - (Stats.numPlanesWaiting);

			float numMovements = Stats.sessionLandings + Stats.sessionTakeoffs;
			if (numMovements == 0)
			{
				GameManager.busyness -= 2;
			}

			if (numMovements == 1)
			{
				GameManager.busyness -= 1;
			}

			if (GameManager.busyness < 2)
			{
				GameManager.busyness = 2;
			}
		}
		// Fire modes set the rate to 1 on every tick, overriding any other value.
		if (GameManager.gameMode == GameMode.fire || GameManager.gameMode == GameMode.largeFire)
		{
			GameManager.busyness = 1;
		}
	}

	/// <summary>
	/// Keys I, O and P select cameras 1, 2 and 3; the else chain handles at most one per frame.
	/// </summary>
	void Update()
	{
		//Camera hotkeys
		if (Input.GetKeyDown(KeyCode.I))
		{
			toggleCameras(1);
		}
		else if (Input.GetKeyDown(KeyCode.O))
		{
			toggleCameras(2);
		}
		else if (Input.GetKeyDown(KeyCode.P))
		{
			toggleCameras(3);
		}
	}

	/// <summary>
	/// Runs every second. It counts ticks and, when the count reaches
	/// currentRandomInstantiateNumber, draws the next interval and activates one inactive pooled
	/// aircraft as an arrival. If all 30 are already active, no arrival is released but the counter
	/// still restarts.
	/// </summary>
	void instantiateAnAircraft()
	{
		aircraftInstantiateCounter++;
		if (aircraftInstantiateCounter == currentRandomInstantiateNumber)
		{
			aircraftInstantiateCounter = 0;
			// Next interval in seconds: 38 plus 1 to 20, minus three times the traffic rate.
			// Example: rate 5 and a roll of 10 give 38 + 10 - 15 = 33; Los Angeles subtracts 5
			// more, Seattle 2, a burning Castlegar fire doubles the result, and the interval never
			// drops below 8.
			currentRandomInstantiateNumber =
				38 + UnityEngine.Random.Range(1, 21) - (GameManager.busyness * 3);
			if (GameManager.airport == Airport.LosAngeles)
			{
				currentRandomInstantiateNumber -= 5;
			}
			if (GameManager.airport == Airport.Seattle)
			{
				currentRandomInstantiateNumber -= 2;
			}

			if (GameManager.airport == Airport.Castlegar)
			{
				if (ForestFire.fireIntensity > 1)
				{
					if (GameManager.gameMode == GameMode.fire || GameManager.gameMode == GameMode.largeFire)
					{
						currentRandomInstantiateNumber *= 2;
					}
				}
			}

			if (currentRandomInstantiateNumber < 8)
			{
				currentRandomInstantiateNumber = 8;
			}
		}
		else
		{
			return;
		}

		// Takes the lowest inactive index, so freed slots are reused in index order.
		for (int i = 0; i < numPlanes; i++)
		{
			if (aircraftList[i].activeSelf ==
				false) //Stops us once the next inactive prefab has been found and activated
			{
				aircraftList[i].SetActive(true);

				SetAircraftProperties.setArrivalPath(aircraftList[i].GetComponent<Aircraft>());

				// With any setting other than always-on, the new arrival's tag stays hidden.
				if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
				{
					aircraftLabelList[i].SetActive(true);
				}

				aircraftList[i].GetComponent<Aircraft>().resetAircraft();
				aircraftList[i].GetComponent<Aircraft>().startPathLineDisplay();
				aircraftList[i].GetComponent<Aircraft>().targetPropSpeed = 1440;

				// Clears smoke, chute and fire effects that a reused slot may still carry from an
				// earlier flight.
				aircraftScriptList[i].deactivateSmokeObject();
				aircraftScriptList[i].stopChutes();
				aircraftScriptList[i].stopCabinFire();
				aircraftScriptList[i].stopEngineFire();

				emergency.newFlight(aircraftList[i], aircraftScriptList[i]);

				break;
			}
		}
	}

	/// <summary>
	/// Activates the next inactive pooled aircraft as a departure parked at a gate: silent,
	/// stopped, marked taken in GateManager, placed and turned per airport and gate, set to
	/// requestingTaxi with a READY tag, and linked to the gate's jeep. gate is 1-based; apron is
	/// only stored on the aircraft.
	/// </summary>
	void createGatedPlanes(int gate, int apron)
	{
		for (int i = 0; i < numPlanes; i++)
		{
			if (aircraftList[i].activeSelf ==
				false) //Stops us once the next inactive prefab has been found and activated
			{
				aircraftList[i].SetActive(true);
				aircraftLabelList[i].SetActive(true);

				Aircraft aircraftScript = aircraftList[i].GetComponent<Aircraft>();

				// Sound and prop speed start at 0; prop speed is set to 1440 at the end, after the
				// gate equipment has been reset.
				aircraftScript.baseSoundVolume = 0;
				aircraftScript.targetPropSpeed = 0.0f;
				aircraftScript.deactivateSmokeObject();
				aircraftScript.stopChutes();
				aircraftScript.stopCabinFire();
				aircraftScript.stopEngineFire();
				// The aircraft's radar child is hidden while it waits at the gate.
				aircraftScript.transform.Find("radar").gameObject.SetActive(false);

				aircraftScript.gate = gate;
				aircraftScript.apron = apron;

				//Specify bay positions
				switch (GameManager.airport)
				{
					// Positions come from AdjustPositionByAngle with the aircraft type and the
					// gate angle, so each type is offset from the bay point. A gate or airport
					// with no case here leaves the aircraft at its current position.
					case Airport.Castlegar:
						switch (gate)
						{
							case 1:
								GateManager.gate1.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(785.15f, aircraftScript.aircraftType,
										270),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-1029.5f, aircraftScript.aircraftType,
										270));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 270, 0);
								break;

							case 2:
								GateManager.gate2.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(785.97f, aircraftScript.aircraftType,
										270),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-1212.8f, aircraftScript.aircraftType,
										270));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 270, 0);
								break;

							case 3:
								GateManager.gate3.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(787.11f, aircraftScript.aircraftType,
										270),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-1392.7f, aircraftScript.aircraftType,
										270));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 270, 0);
								break;

							case 4:
								GateManager.gate4.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(789.9f, aircraftScript.aircraftType,
										270),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-1578.8f, aircraftScript.aircraftType,
										270));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 270, 0);
								break;

							case 6:
								GateManager.gate6.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(1017, aircraftScript.aircraftType, 90),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-2456, aircraftScript.aircraftType, 90));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 90, 0);
								break;

							case 7:
								GateManager.gate7.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(1017, aircraftScript.aircraftType, 90),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-2602, aircraftScript.aircraftType, 90));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 90, 0);
								break;

							case 8:
								GateManager.gate8.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(1017, aircraftScript.aircraftType, 90),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-2762, aircraftScript.aircraftType, 90));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 90, 0);
								break;

							default:
								break;
						}

						break;

					case Airport.KingstonJamaica:
						switch (gate)
						{
							case 1:
								GateManager.gate1.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(4883.5f, aircraftScript.aircraftType,
										22.5f),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(5237.5f, aircraftScript.aircraftType,
										22.5f));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 22.5f, 0);
								break;

							case 2:
								GateManager.gate2.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(5053.1f, aircraftScript.aircraftType,
										22.5f),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(5168.5f, aircraftScript.aircraftType,
										22.5f));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 22.5f, 0);
								break;

							case 3:
								GateManager.gate3.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(5222.2f, aircraftScript.aircraftType,
										22.5f),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(5099.8f, aircraftScript.aircraftType,
										22.5f));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 22.5f, 0);
								break;

							case 4:
								GateManager.gate4.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(5394.1f, aircraftScript.aircraftType,
										22.5f),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(5030.1f, aircraftScript.aircraftType,
										22.5f));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 22.5f, 0);
								break;

							case 6:
								GateManager.gate6.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(4993.2f, aircraftScript.aircraftType,
										202.5f),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(4360.7f, aircraftScript.aircraftType,
										22.5f));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 22.5f, 0);
								break;

							case 7:
								GateManager.gate7.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(5126.7f, aircraftScript.aircraftType,
										202.5f),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(4314.5f, aircraftScript.aircraftType,
										22.5f));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 22.5f, 0);
								break;
						}

						break;

					case Airport.TorontoIsland:
						switch (gate)
						{
							case 1:
								GateManager.gate1.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(4290, aircraftScript.aircraftType, 5), 0,
									AdjustPositionByAngle.adjustInstantiationZ(5209, aircraftScript.aircraftType, 5));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 5, 0);
								break;

							case 2:
								GateManager.gate2.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(4443, aircraftScript.aircraftType, 350),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(5238, aircraftScript.aircraftType, 350));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 350, 0);
								break;

							case 3:
								GateManager.gate3.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(4620.6f, aircraftScript.aircraftType,
										350),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(5270.4f, aircraftScript.aircraftType,
										350));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 350, 0);
								break;

							case 4:
								GateManager.gate4.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(4797.4f, aircraftScript.aircraftType,
										350),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(5301.8f, aircraftScript.aircraftType,
										350));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 350, 0);
								break;
						}

						break;

					case Airport.RockyMountain:
						switch (gate)
						{
							case 1:
								GateManager.gate1.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(13712.4f, aircraftScript.aircraftType,
										35),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(45.2f, aircraftScript.aircraftType, 35));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 35, 0);
								break;

							case 2:
								GateManager.gate2.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(13830.1f, aircraftScript.aircraftType,
										35),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-121.6f, aircraftScript.aircraftType,
										35));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 35, 0);
								break;

							case 3:
								GateManager.gate3.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(14017.6f, aircraftScript.aircraftType,
										35),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-208.3f, aircraftScript.aircraftType,
										35));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 35, 0);
								break;

							case 4:
								GateManager.gate4.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(14180.3f, aircraftScript.aircraftType,
										35),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-331.53f, aircraftScript.aircraftType,
										35));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 35, 0);
								break;
						}

						break;

					case Airport.Boston:
						switch (gate)
						{
							case 1:
								GateManager.gate1.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(14444.9f, aircraftScript.aircraftType,
										208),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4705.4f, aircraftScript.aircraftType,
										208));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 208, 0);
								break;

							case 2:
								GateManager.gate2.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(14589.5f, aircraftScript.aircraftType,
										208),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4790, aircraftScript.aircraftType, 208));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 208, 0);
								break;

							case 3:
								GateManager.gate3.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(14736.9f, aircraftScript.aircraftType,
										208),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4876.6f, aircraftScript.aircraftType,
										208));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 208, 0);
								break;

							case 4:
								GateManager.gate4.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(14879.6f, aircraftScript.aircraftType,
										208),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4957.3f, aircraftScript.aircraftType,
										208));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 208, 0);
								break;

							case 5:
								GateManager.gate5.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(14994.2f, aircraftScript.aircraftType,
										224),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5051.3f, aircraftScript.aircraftType,
										224));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 224, 0);
								break;

							case 6:
								GateManager.gate6.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(14779.4f, aircraftScript.aircraftType,
										015),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5429.4f, aircraftScript.aircraftType,
										015));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 015, 0);
								break;

							case 7:
								GateManager.gate7.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(14637.6f, aircraftScript.aircraftType,
										30),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5380.6f, aircraftScript.aircraftType,
										30));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 30, 0);
								break;

							case 8:
								GateManager.gate8.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(14494.9f, aircraftScript.aircraftType,
										30),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5299.2f, aircraftScript.aircraftType,
										30));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 30, 0);
								break;

							case 9:
								GateManager.gate9.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(14351.5f, aircraftScript.aircraftType,
										30),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5212.5f, aircraftScript.aircraftType,
										30));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 30, 0);
								break;
						}

						break;

					case Airport.LosAngeles:
						switch (gate)
						{
							case 1:
								GateManager.gate1.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16689.3f, aircraftScript.aircraftType,
										173),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4581, aircraftScript.aircraftType, 173));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 173, 0);
								break;

							case 2:
								GateManager.gate2.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16379.8f, aircraftScript.aircraftType,
										173),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4621, aircraftScript.aircraftType, 173));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 173, 0);
								break;

							case 3:
								GateManager.gate3.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16058.44f, aircraftScript.aircraftType,
										173),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4661.29f, aircraftScript.aircraftType,
										173));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 173, 0);
								break;

							case 4:
								GateManager.gate4.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15716.20f, aircraftScript.aircraftType,
										83),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4972.60f, aircraftScript.aircraftType,
										83));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 83, 0);
								break;

							case 5:
								GateManager.gate5.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15738.4f, aircraftScript.aircraftType,
										83),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5172.8f, aircraftScript.aircraftType,
										83));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 83, 0);
								break;

							case 6:
								GateManager.gate6.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15764.32f, aircraftScript.aircraftType,
										83),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5390.09f, aircraftScript.aircraftType,
										83));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 83, 0);
								break;

							case 7:
								GateManager.gate7.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16199.22f, aircraftScript.aircraftType,
										353),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5617.03f, aircraftScript.aircraftType,
										353));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 353, 0);
								break;

							case 8:
								GateManager.gate8.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16509.1f, aircraftScript.aircraftType,
										353),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5567.7f, aircraftScript.aircraftType,
										353));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 353, 0);
								break;

							case 9:
								GateManager.gate9.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16825, aircraftScript.aircraftType,
										353),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5528.8f, aircraftScript.aircraftType,
										353));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 353, 0);
								break;
						}

						break;

					case Airport.LaGuardia:
						switch (gate)
						{
							case 1:
								GateManager.gate1.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(13835.3f, aircraftScript.aircraftType,
										73),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-837, aircraftScript.aircraftType, 73));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 73, 0);
								break;

							case 2:
								GateManager.gate2.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(13776.5f, aircraftScript.aircraftType,
										87),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-626, aircraftScript.aircraftType, 87));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 87, 0);
								break;

							case 3:
								GateManager.gate3.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(13836.2f, aircraftScript.aircraftType,
										166),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-518.3f, aircraftScript.aircraftType,
										166));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 166, 0);
								break;

							case 4:
								GateManager.gate4.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(13948.1f, aircraftScript.aircraftType,
										226),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-591.7f, aircraftScript.aircraftType,
										226));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 226, 0);
								break;

							case 6:
								GateManager.gate6.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(14353.8f, aircraftScript.aircraftType,
										136),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-591.9f, aircraftScript.aircraftType,
										136));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 136, 0);
								break;

							case 7:
								GateManager.gate7.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(14464.5f, aircraftScript.aircraftType,
										203),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-545.1f, aircraftScript.aircraftType,
										203));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 203, 0);
								break;

							case 8:
								GateManager.gate8.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(14503.3f, aircraftScript.aircraftType,
										288),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-663.6f, aircraftScript.aircraftType,
										288));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 288, 0);
								break;

							case 9:
								GateManager.gate9.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(14433.2f, aircraftScript.aircraftType,
										280),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-847.3f, aircraftScript.aircraftType,
										280));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 280, 0);
								break;
						}

						break;

					case Airport.Vancouver:
						switch (gate)
						{
							case 1:
								GateManager.gate1.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(4759.8f, aircraftScript.aircraftType,
										223),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(5441.8f, aircraftScript.aircraftType,
										223));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 223, 0);
								break;

							case 2:
								GateManager.gate2.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(4717.6f, aircraftScript.aircraftType,
										223),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(5484.6f, aircraftScript.aircraftType,
										223));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 223, 0);
								break;

							case 3:
								GateManager.gate3.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(4634.5f, aircraftScript.aircraftType,
										223),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(5559.3f, aircraftScript.aircraftType,
										223));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 223, 0);
								break;

							case 4:
								GateManager.gate4.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(4600.8f, aircraftScript.aircraftType,
										223),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(5594.2f, aircraftScript.aircraftType,
										223));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 223, 0);
								break;
						}

						break;

					case Airport.Seattle:
						switch (gate)
						{
							case 1:
								GateManager.gate1.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15910.04f, aircraftScript.aircraftType,
										90),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-367.87f, aircraftScript.aircraftType,
										90));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 90, 0);
								break;

							case 2:
								GateManager.gate2.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15908.86f, aircraftScript.aircraftType,
										90),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-159.73f, aircraftScript.aircraftType,
										90));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 90, 0);
								break;

							case 3:
								GateManager.gate3.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15803.3f, aircraftScript.aircraftType,
										46),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(113.7f, aircraftScript.aircraftType,
										46));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 46, 0);
								break;

							case 4:
								GateManager.gate4.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15672.20f, aircraftScript.aircraftType,
										46),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(245f, aircraftScript.aircraftType, 46));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 46, 0);
								break;

							case 5:
								GateManager.gate5.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15614.66f, aircraftScript.aircraftType,
										98),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(365.61f, aircraftScript.aircraftType,
										98));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 98, 0);
								break;

							case 6:
								GateManager.gate6.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15712.40f, aircraftScript.aircraftType,
										133),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(490.2f, aircraftScript.aircraftType,
										133));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 133, 0);
								break;

							case 7:
								GateManager.gate7.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15845.16f, aircraftScript.aircraftType,
										133),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(625.54f, aircraftScript.aircraftType,
										133));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 133, 0);
								break;

							case 8:
								GateManager.gate8.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15707f, aircraftScript.aircraftType, 45),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(1006.4f, aircraftScript.aircraftType,
										45));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 45, 0);
								break;

							case 9:
								GateManager.gate9.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15578.9f, aircraftScript.aircraftType,
										45),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(1135.9f, aircraftScript.aircraftType,
										45));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 45, 0);
								break;

							case 10:
								GateManager.gate10.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15596.50f, aircraftScript.aircraftType,
										135),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(1260f, aircraftScript.aircraftType, 135));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 135, 0);
								break;

							case 11:
								GateManager.gate11.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15716.70f, aircraftScript.aircraftType,
										225),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(1287.9f, aircraftScript.aircraftType,
										225));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 225, 0);
								break;

							case 12:
								GateManager.gate12.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15844.3f, aircraftScript.aircraftType,
										225),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(1161.8f, aircraftScript.aircraftType,
										225));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 225, 0);
								break;
						}

						break;

					case Airport.Gibraltar:
						switch (gate)
						{
							case 1:
								GateManager.gate1.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16689.3f, aircraftScript.aircraftType,
										173),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4581, aircraftScript.aircraftType, 173));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 173, 0);
								break;

							case 2:
								GateManager.gate2.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16379.8f, aircraftScript.aircraftType,
										173),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4621, aircraftScript.aircraftType, 173));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 173, 0);
								break;

							case 3:
								GateManager.gate3.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16058.44f, aircraftScript.aircraftType,
										173),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4661.29f, aircraftScript.aircraftType,
										173));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 173, 0);
								break;

							case 4:
								GateManager.gate4.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15716.20f, aircraftScript.aircraftType,
										83),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4972.60f, aircraftScript.aircraftType,
										83));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 83, 0);
								break;

							case 5:
								GateManager.gate5.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15738.4f, aircraftScript.aircraftType,
										83),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5172.8f, aircraftScript.aircraftType,
										83));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 83, 0);
								break;

							case 6:
								GateManager.gate6.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15764.32f, aircraftScript.aircraftType,
										83),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5390.09f, aircraftScript.aircraftType,
										83));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 83, 0);
								break;

							case 7:
								GateManager.gate7.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16199.22f, aircraftScript.aircraftType,
										353),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5617.03f, aircraftScript.aircraftType,
										353));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 353, 0);
								break;

							case 8:
								GateManager.gate8.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16509.1f, aircraftScript.aircraftType,
										353),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5567.7f, aircraftScript.aircraftType,
										353));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 353, 0);
								break;

							case 9:
								GateManager.gate9.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16825, aircraftScript.aircraftType,
										353),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5528.8f, aircraftScript.aircraftType,
										353));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 353, 0);
								break;
						}

						break;

					case Airport.SanDiego:
						switch (gate)
						{
							case 1:
								GateManager.gate1.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16689.3f, aircraftScript.aircraftType,
										173),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4581, aircraftScript.aircraftType, 173));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 173, 0);
								break;

							case 2:
								GateManager.gate2.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16379.8f, aircraftScript.aircraftType,
										173),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4621, aircraftScript.aircraftType, 173));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 173, 0);
								break;

							case 3:
								GateManager.gate3.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16058.44f, aircraftScript.aircraftType,
										173),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4661.29f, aircraftScript.aircraftType,
										173));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 173, 0);
								break;

							case 4:
								GateManager.gate4.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15716.20f, aircraftScript.aircraftType,
										83),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4972.60f, aircraftScript.aircraftType,
										83));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 83, 0);
								break;

							case 5:
								GateManager.gate5.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15738.4f, aircraftScript.aircraftType,
										83),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5172.8f, aircraftScript.aircraftType,
										83));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 83, 0);
								break;

							case 6:
								GateManager.gate6.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15764.32f, aircraftScript.aircraftType,
										83),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5390.09f, aircraftScript.aircraftType,
										83));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 83, 0);
								break;

							case 7:
								GateManager.gate7.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16199.22f, aircraftScript.aircraftType,
										353),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5617.03f, aircraftScript.aircraftType,
										353));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 353, 0);
								break;

							case 8:
								GateManager.gate8.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16509.1f, aircraftScript.aircraftType,
										353),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5567.7f, aircraftScript.aircraftType,
										353));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 353, 0);
								break;

							case 9:
								GateManager.gate9.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16825, aircraftScript.aircraftType,
										353),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5528.8f, aircraftScript.aircraftType,
										353));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 353, 0);
								break;
						}

						break;

					case Airport.Dallas:
						switch (gate)
						{
							case 1:
								GateManager.gate1.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16689.3f, aircraftScript.aircraftType,
										173),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4581, aircraftScript.aircraftType, 173));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 173, 0);
								break;

							case 2:
								GateManager.gate2.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16379.8f, aircraftScript.aircraftType,
										173),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4621, aircraftScript.aircraftType, 173));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 173, 0);
								break;

							case 3:
								GateManager.gate3.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16058.44f, aircraftScript.aircraftType,
										173),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4661.29f, aircraftScript.aircraftType,
										173));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 173, 0);
								break;

							case 4:
								GateManager.gate4.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15716.20f, aircraftScript.aircraftType,
										83),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-4972.60f, aircraftScript.aircraftType,
										83));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 83, 0);
								break;

							case 5:
								GateManager.gate5.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15738.4f, aircraftScript.aircraftType,
										83),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5172.8f, aircraftScript.aircraftType,
										83));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 83, 0);
								break;

							case 6:
								GateManager.gate6.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(15764.32f, aircraftScript.aircraftType,
										83),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5390.09f, aircraftScript.aircraftType,
										83));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 83, 0);
								break;

							case 7:
								GateManager.gate7.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16199.22f, aircraftScript.aircraftType,
										353),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5617.03f, aircraftScript.aircraftType,
										353));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 353, 0);
								break;

							case 8:
								GateManager.gate8.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16509.1f, aircraftScript.aircraftType,
										353),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5567.7f, aircraftScript.aircraftType,
										353));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 353, 0);
								break;

							case 9:
								GateManager.gate9.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16825, aircraftScript.aircraftType,
										353),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5528.8f, aircraftScript.aircraftType,
										353));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 353, 0);
								break;

							case 10:
								GateManager.gate10.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16825, aircraftScript.aircraftType,
										353),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5528.8f, aircraftScript.aircraftType,
										353));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 353, 0);
								break;

							case 11:
								GateManager.gate11.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16825, aircraftScript.aircraftType,
										353),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5528.8f, aircraftScript.aircraftType,
										353));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 353, 0);
								break;

							case 12:
								GateManager.gate12.taken = true;
								aircraftList[i].transform.position = new Vector3(
									AdjustPositionByAngle.adjustInstantiationX(16825, aircraftScript.aircraftType,
										353),
									0,
									AdjustPositionByAngle.adjustInstantiationZ(-5528.8f, aircraftScript.aircraftType,
										353));
								aircraftList[i].transform.rotation = Quaternion.Euler(359.9f, 353, 0);
								break;
						}

						break;

					default:
						break;
				}

				// Parked aircraft start with zero actual and assigned speed, which also lets
				// collisionCheck skip any pair of two parked aircraft.
				aircraftScript.speed = 0;
				aircraftScript.speedAssigned = 0;

				//Specify bay headings
				switch (GameManager.airport)
				{
					// heading and headingAssigned are given the same value for each airport and
					// gate.
					case Airport.Castlegar:
						switch (gate)
						{
							case 1:
								aircraftScript.heading = aircraftScript.headingAssigned = 270;
								break;

							case 2:
								aircraftScript.heading = aircraftScript.headingAssigned = 270;
								break;

							case 3:
								aircraftScript.heading = aircraftScript.headingAssigned = 270;
								break;

							case 4:
								aircraftScript.heading = aircraftScript.headingAssigned = 270;
								break;

							case 6:
								aircraftScript.heading = aircraftScript.headingAssigned = 90;
								break;

							case 7:
								aircraftScript.heading = aircraftScript.headingAssigned = 90;
								break;

							case 8:
								aircraftScript.heading = aircraftScript.headingAssigned = 90;
								break;
						}

						break;

					case Airport.KingstonJamaica:
						switch (gate)
						{
							case 1:
								aircraftScript.heading = aircraftScript.headingAssigned = 22.5f;
								break;

							case 2:
								aircraftScript.heading = aircraftScript.headingAssigned = 22.5f;
								break;

							case 3:
								aircraftScript.heading = aircraftScript.headingAssigned = 22.5f;
								break;

							case 4:
								aircraftScript.heading = aircraftScript.headingAssigned = 22.5f;
								break;

							case 5:
								aircraftScript.heading = aircraftScript.headingAssigned = 22.5f;
								break;

							case 6:
								aircraftScript.heading = aircraftScript.headingAssigned = 202.5f;
								break;

							case 7:
								aircraftScript.heading = aircraftScript.headingAssigned = 202.5f;
								break;
						}

						break;

					case Airport.TorontoIsland:
						switch (gate)
						{
							case 1:
								aircraftScript.heading = aircraftScript.headingAssigned = 5;
								break;

							case 2:
								aircraftScript.heading = aircraftScript.headingAssigned = 350;
								break;

							case 3:
								aircraftScript.heading = aircraftScript.headingAssigned = 350;
								break;

							case 4:
								aircraftScript.heading = aircraftScript.headingAssigned = 350;
								break;

							case 5:
								aircraftScript.heading = aircraftScript.headingAssigned = 350;
								break;
						}

						break;

					case Airport.RockyMountain:
						switch (gate)
						{
							case 1:
								aircraftScript.heading = aircraftScript.headingAssigned = 35;
								break;

							case 2:
								aircraftScript.heading = aircraftScript.headingAssigned = 35;
								break;

							case 3:
								aircraftScript.heading = aircraftScript.headingAssigned = 35;
								break;

							case 4:
								aircraftScript.heading = aircraftScript.headingAssigned = 35;
								break;
						}

						break;

					case Airport.LosAngeles:
						switch (gate)
						{
							case 1:
								aircraftScript.heading = aircraftScript.headingAssigned = 173;
								break;

							case 2:
								aircraftScript.heading = aircraftScript.headingAssigned = 173;
								break;

							case 3:
								aircraftScript.heading = aircraftScript.headingAssigned = 173;
								break;

							case 4:
								aircraftScript.heading = aircraftScript.headingAssigned = 083;
								break;

							case 5:
								aircraftScript.heading = aircraftScript.headingAssigned = 083;
								break;

							case 6:
								aircraftScript.heading = aircraftScript.headingAssigned = 083;
								break;

							case 7:
								aircraftScript.heading = aircraftScript.headingAssigned = 353;
								break;

							case 8:
								aircraftScript.heading = aircraftScript.headingAssigned = 353;
								break;

							case 9:
								aircraftScript.heading = aircraftScript.headingAssigned = 353;
								break;
						}

						break;

					case Airport.Boston:
						switch (gate)
						{
							case 1:
								aircraftScript.heading = aircraftScript.headingAssigned = 211;
								break;

							case 2:
								aircraftScript.heading = aircraftScript.headingAssigned = 211;
								break;

							case 3:
								aircraftScript.heading = aircraftScript.headingAssigned = 211;
								break;

							case 4:
								aircraftScript.heading = aircraftScript.headingAssigned = 211;
								break;

							case 5:
								aircraftScript.heading = aircraftScript.headingAssigned = 224;
								break;

							case 6:
								aircraftScript.heading = aircraftScript.headingAssigned = 15;
								break;

							case 7:
							case 8:
							case 9:
								aircraftScript.heading = aircraftScript.headingAssigned = 31;
								break;
						}

						break;

					case Airport.LaGuardia:
						switch (gate)
						{
							case 1:
								aircraftScript.heading = aircraftScript.headingAssigned = 73;
								break;

							case 2:
								aircraftScript.heading = aircraftScript.headingAssigned = 87;
								break;

							case 3:
								aircraftScript.heading = aircraftScript.headingAssigned = 166;
								break;

							case 4:
								aircraftScript.heading = aircraftScript.headingAssigned = 226;
								break;

							case 6:
								aircraftScript.heading = aircraftScript.headingAssigned = 136;
								break;

							case 7:
								aircraftScript.heading = aircraftScript.headingAssigned = 203;
								break;

							case 8:
								aircraftScript.heading = aircraftScript.headingAssigned = 288;
								break;

							case 9:
								aircraftScript.heading = aircraftScript.headingAssigned = 280;
								break;
						}

						break;

					case Airport.Vancouver:
						switch (gate)
						{
							case 1:
								aircraftScript.heading = aircraftScript.headingAssigned = 223;
								break;

							case 2:
								aircraftScript.heading = aircraftScript.headingAssigned = 223;
								break;

							case 3:
								aircraftScript.heading = aircraftScript.headingAssigned = 223;
								break;

							case 4:
								aircraftScript.heading = aircraftScript.headingAssigned = 223;
								break;
						}

						break;

					case Airport.Seattle:
						switch (gate)
						{
							case 1:
								aircraftScript.heading = aircraftScript.headingAssigned = 90;
								break;

							case 2:
								aircraftScript.heading = aircraftScript.headingAssigned = 90;
								break;

							case 3:
								aircraftScript.heading = aircraftScript.headingAssigned = 46;
								break;

							case 4:
								aircraftScript.heading = aircraftScript.headingAssigned = 46;
								break;

							case 5:
								aircraftScript.heading = aircraftScript.headingAssigned = 98;
								break;

							case 6:
								aircraftScript.heading = aircraftScript.headingAssigned = 133;
								break;

							case 7:
								aircraftScript.heading = aircraftScript.headingAssigned = 133;
								break;

							case 8:
								aircraftScript.heading = aircraftScript.headingAssigned = 45;
								break;

							case 9:
								aircraftScript.heading = aircraftScript.headingAssigned = 45;
								break;

							case 10:
								aircraftScript.heading = aircraftScript.headingAssigned = 135;
								break;

							case 11:
								aircraftScript.heading = aircraftScript.headingAssigned = 225;
								break;

							case 12:
								aircraftScript.heading = aircraftScript.headingAssigned = 225;
								break;
						}

						break;

					case Airport.Gibraltar:
						switch (gate)
						{
							case 1:
								aircraftScript.heading = aircraftScript.headingAssigned = 211;
								break;

							case 2:
								aircraftScript.heading = aircraftScript.headingAssigned = 211;
								break;

							case 3:
								aircraftScript.heading = aircraftScript.headingAssigned = 211;
								break;

							case 4:
								aircraftScript.heading = aircraftScript.headingAssigned = 211;
								break;

							case 5:
								aircraftScript.heading = aircraftScript.headingAssigned = 224;
								break;

							case 6:
								aircraftScript.heading = aircraftScript.headingAssigned = 015;
								break;

							case 7:
								aircraftScript.heading = aircraftScript.headingAssigned = 031;
								break;

							case 8:
								aircraftScript.heading = aircraftScript.headingAssigned = 031;
								break;

							case 9:
								aircraftScript.heading = aircraftScript.headingAssigned = 031;
								break;
						}

						break;

					case Airport.SanDiego:
						switch (gate)
						{
							case 1:
								aircraftScript.heading = aircraftScript.headingAssigned = 211;
								break;

							case 2:
								aircraftScript.heading = aircraftScript.headingAssigned = 211;
								break;

							case 3:
								aircraftScript.heading = aircraftScript.headingAssigned = 211;
								break;

							case 4:
								aircraftScript.heading = aircraftScript.headingAssigned = 211;
								break;

							case 5:
								aircraftScript.heading = aircraftScript.headingAssigned = 224;
								break;

							case 6:
								aircraftScript.heading = aircraftScript.headingAssigned = 015;
								break;

							case 7:
								aircraftScript.heading = aircraftScript.headingAssigned = 031;
								break;

							case 8:
								aircraftScript.heading = aircraftScript.headingAssigned = 031;
								break;

							case 9:
								aircraftScript.heading = aircraftScript.headingAssigned = 031;
								break;
						}

						break;

					case Airport.Dallas:
						switch (gate)
						{
							case 1:
								aircraftScript.heading = aircraftScript.headingAssigned = 211;
								break;

							case 2:
								aircraftScript.heading = aircraftScript.headingAssigned = 211;
								break;

							case 3:
								aircraftScript.heading = aircraftScript.headingAssigned = 211;
								break;

							case 4:
								aircraftScript.heading = aircraftScript.headingAssigned = 211;
								break;

							case 5:
								aircraftScript.heading = aircraftScript.headingAssigned = 224;
								break;

							case 6:
								aircraftScript.heading = aircraftScript.headingAssigned = 015;
								break;

							case 7:
								aircraftScript.heading = aircraftScript.headingAssigned = 031;
								break;

							case 8:
								aircraftScript.heading = aircraftScript.headingAssigned = 031;
								break;

							case 9:
								aircraftScript.heading = aircraftScript.headingAssigned = 031;
								break;

							case 10:
								aircraftScript.heading = aircraftScript.headingAssigned = 031;
								break;

							case 11:
								aircraftScript.heading = aircraftScript.headingAssigned = 031;
								break;

							case 12:
								aircraftScript.heading = aircraftScript.headingAssigned = 031;
								break;
						}

						break;

					default:
						break;
				}

				// requestingTaxi keeps this aircraft's tag visible even when tags are set off (see
				// setTagsOff).
				aircraftScript.flightPhase = FlightPhase.requestingTaxi;
				aircraftScript.airborne = false;
				// Records, from Time.time, when waiting at the gate began.
				aircraftScript.timeStartedWaitingAtGate = Time.time;

				//Activate green radar marker
				aircraftScript.transform.Find("asdeGreen").GetComponent<MeshRenderer>().enabled = true;
				aircraftScript.transform.Find("asde").GetComponent<MeshRenderer>().enabled = false;

				// The label and its Text are looked up again and stored on the script so later
				// text changes go straight to it.
				aircraftScript.aircraftLabel = aircraftLabelList[i];
				aircraftScript.aircraftLabelText = aircraftLabelList[i].transform.Find("DataTagPanel/SuperText").GetComponent<Text>();
				aircraftScript.aircraftLabelText.text = "READY";

				gateList[gate - 1].transform.Find("PivotArm")
						.transform.GetComponent<DoorScript>().open =
					false; //Resets the gate open & close to default positioning from closing/opening planes earlier

				// The gate's height script is reset to closed and given the aircraft's gateAngle.
				// gate - 1 indexes gateList and jeepList, so gate must be between 1 and 12.
				GateHeightScript gateHeightScript = gateList[gate - 1].transform.GetComponent<GateHeightScript>();
				gateHeightScript.open = false;
				gateHeightScript.gateAngle = aircraftScript.gateAngle;

				// The gate's jeep is enabled in the connected state and attached to this aircraft,
				// with its wheel speed target starting at -300.
				JeepMotion jeepMotionScript = jeepList[gate - 1].transform.GetComponent<JeepMotion>();
				jeepMotionScript.aircraft = aircraftScript;
				jeepMotionScript.state = "connected";
				jeepMotionScript.enabled = true;
				jeepMotionScript.targetJeepWheelSpeed = -300;

				aircraftScript.targetPropSpeed = 1440;

				// break stops after one aircraft, so each call fills at most one gate; when no
				// inactive aircraft remains, nothing happens.
				break;
			}
		}
	}

	/// <summary>
	/// Pairwise pass over the active pool on each 0.1-second tick, visiting every pair once (j &gt;
	/// i). For each pair it assigns right of way when the two are close and slow, declares a crash
	/// when they are close, faster and at similar height, or releases a hold once they have
	/// separated. It returns after the first crash, so remaining pairs wait for the next tick.
	/// </summary>
	public void collisionCheck()
	{
		// aircraftList and aircraftScriptList are read at the same index; inactive slots are
		// skipped entirely.
		for (int i = 0; i < aircraftList.Count; i++)
		{
			if (aircraftList[i].activeSelf)
			{
				// taxiAnyway exempts an aircraft from all holds: its stopForTraffic and givingWay
				// are cleared on every pass and it is skipped whether it is the first or second
				// member of a pair.
				if (aircraftScriptList[i].taxiAnyway)
				{
					aircraftScriptList[i].stopForTraffic = -1;
					aircraftScriptList[i].givingWay = false;
					continue;
				}

				aircraftGameObjectA = aircraftList[i];
				aircraftScriptA = aircraftScriptList[i];

				for (int j = i + 1; j < aircraftList.Count; j++)
				{
					if (aircraftList[j].activeSelf)
					{
						if (aircraftScriptList[j].taxiAnyway)
						{
							aircraftScriptList[j].stopForTraffic = -1;
							aircraftScriptList[j].givingWay = false;
							continue;
						}

						aircraftGameObjectB = aircraftList[j];
						aircraftScriptB = aircraftScriptList[j];

						//if neither aircraft is moving, skip the expensive calc steps
						if (aircraftScriptA.speed == 0 && aircraftScriptB.speed == 0)
						{
							continue;
						}

						//// Start Collision-and-Recovery Block ////
						xDist = aircraftGameObjectB.transform.position.x - aircraftGameObjectA.transform.position.x;
						// Separation is measured in the horizontal x-z plane; height only matters
						// for the crash test.
						yDist = aircraftGameObjectB.transform.position.z - aircraftGameObjectA.transform.position.z;
						separation = Mathf.Sqrt(xDist * xDist + yDist * yDist);
						conflictDistance = aircraftScriptA.conflictDistance + aircraftScriptB.conflictDistance; //Sum two composite radii
						// When both are at or below their own taxi speeds, the sum of their bump
						// distances is used instead.
						if (aircraftScriptA.speed <= aircraftScriptA.taxiSpeed &&
							aircraftScriptB.speed <= aircraftScriptB.taxiSpeed)
						{
							conflictDistance = aircraftScriptA.bumpConflictDistance + aircraftScriptB.bumpConflictDistance;
						}

						//Is the aircraft within conflict distance?
						if (separation < conflictDistance && aircraftScriptA.speed <= conflictSpeed &&
							aircraftScriptB.speed <= conflictSpeed)
						{
							//Are they at a 90 degree difference?
							dX = aircraftGameObjectB.transform.position.x - aircraftGameObjectA.transform.position.x;
							// bearingA is the compass bearing from A to B: Atan2 gives a math
							// angle measured counterclockwise from +x, and negating it and adding
							// 90 makes it clockwise from +z. Example: B straight along +z gives
							// Atan2 = 90, so bearing 0; along +x gives bearing 90.
							dZ = aircraftGameObjectB.transform.position.z - aircraftGameObjectA.transform.position.z;
							bearingA = -(Mathf.Atan2(dZ, dX) * 57.3f) + 90;     //convert to degrees for ease of use
							// The offset from A's heading is folded into 0 to 180 degrees.
							// Example: bearing 10 and heading 350 give -340, absolute 340, folded
							// to 360 - 340 = 20.
							relativeBearingA = bearingA - aircraftScriptA.heading;
							positiveRelativeBearingA = relativeBearingA >= 0 ? relativeBearingA : -relativeBearingA;
							if (positiveRelativeBearingA > 360)
							{
								positiveRelativeBearingA -= 360;
							}

							if (positiveRelativeBearingA > 180)
							{
								positiveRelativeBearingA = 360 - positiveRelativeBearingA;
							}

							// Pushback replaces the offset with 180 minus it, measuring from the
							// opposite end of the aircraft.
							if (aircraftScriptA.pushback)
							{
								positiveRelativeBearingA = 180 - positiveRelativeBearingA;
							}

							// The same computation from B toward A.
							dX = aircraftGameObjectA.transform.position.x - aircraftGameObjectB.transform.position.x;
							dZ = aircraftGameObjectA.transform.position.z - aircraftGameObjectB.transform.position.z;
							bearingB = -(Mathf.Atan2(dZ, dX) * 57.3f) + 90;     //convert to degrees for ease of use
							relativeBearingB = bearingB - aircraftScriptB.heading;
							positiveRelativeBearingB = relativeBearingB >= 0 ? relativeBearingB : -relativeBearingB;
							if (positiveRelativeBearingB > 360)
							{
								positiveRelativeBearingB -= 360;
							}

							if (positiveRelativeBearingB > 180)
							{
								positiveRelativeBearingB = 360 - positiveRelativeBearingB;
							}

							if (aircraftScriptB.pushback)
							{
								positiveRelativeBearingB = 180 - positiveRelativeBearingB;
							}

							//Who's giving way?
							//The aircraft with a greater positiveRelativeBearing gives a wide berth to the other aircraft
							if (positiveRelativeBearingA < positiveRelativeBearingB && !aircraftScriptA.givingWay)
							{
								// The aircraft whose nose points more nearly at the other gets the
								// hold: its stopForTraffic names the other, the other's
								// holdingAircraft names it, and its heading target is frozen at
								// its current heading after the old target is saved. Equal offsets
								// leave both free, and an aircraft already giving way is not
								// reassigned.
								aircraftScriptA.stopForTraffic = aircraftScriptB.arrayPos;
								aircraftScriptB.holdingAircraft = aircraftScriptA.arrayPos;
								aircraftScriptA.givingWay = true;
								aircraftScriptA.headingAssignedBeforeGivingWay = aircraftScriptA.headingAssigned;
								aircraftScriptA.headingAssigned = aircraftScriptA.heading;
							}
							else if (positiveRelativeBearingB < positiveRelativeBearingA && !aircraftScriptB.givingWay)
							{
								aircraftScriptB.stopForTraffic = aircraftScriptA.arrayPos;
								aircraftScriptA.holdingAircraft = aircraftScriptB.arrayPos;
								aircraftScriptB.givingWay = true;
								aircraftScriptB.headingAssignedBeforeGivingWay = aircraftScriptB.headingAssigned;
								aircraftScriptB.headingAssigned = aircraftScriptB.heading;
							}

							//They're heading right at one another... Both must stop.
							if (aircraftScriptA.stopForTraffic == aircraftScriptB.arrayPos &&
								aircraftScriptB.stopForTraffic == aircraftScriptA.arrayPos)
							{
								// Each can end up giving way to the other only on different ticks;
								// when that happens both holds are cleared and both saved heading
								// targets restored.
								aircraftScriptA.stopForTraffic = aircraftScriptB.stopForTraffic = -1;
								aircraftScriptA.givingWay = aircraftScriptB.givingWay = false;
								aircraftScriptA.headingAssigned = aircraftScriptA.headingAssignedBeforeGivingWay;
								aircraftScriptB.headingAssigned = aircraftScriptB.headingAssignedBeforeGivingWay;
							}
						}
						else if (separation < conflictDistance)
						{
							// Close while at least one aircraft is above conflictSpeed: this is a
							// crash if their heights differ by less than verticalConflictDistance.
							if (Mathf.Abs(aircraftGameObjectA.transform.position.y - aircraftGameObjectB.transform.position.y) < verticalConflictDistance)
							{
								//Crash

								if (aircraftScriptA.crashed && aircraftScriptB.crashed)
								{
									continue; // prevents repeated calls to the crash function, which fails because the activeSelf is already false
								}
								else if (aircraftGameObjectA.transform.position.y > 500 || aircraftGameObjectB.transform.position.y > 500)
								{
									continue; // prevents a crash when planes are not close enough to the ground to actually crash
								}

								// The pair is kept in fields and marked crashed; the crashed check
								// above then skips this pair on later ticks.
								crashedAircraftScriptA = aircraftScriptA;
								crashedAircraftScriptB = aircraftScriptB;

								crashedAircraftScriptA.stopPathLineDisplay();
								crashedAircraftScriptB.stopPathLineDisplay();

								aircraftScriptA.crashed = true;
								aircraftScriptB.crashed = true;

								if (aircraftScriptA.emergencyInEffect || aircraftScriptB.emergencyInEffect)
								{
									emergencyOver(); //Straggler tweets
								}

								// With crash consequences off, the aircraft are still marked
								// crashed but no score, effects or session end follow.
								if (GameManager.crashConsequencesOn)
								{
									// replaying is set by endGameDueCrash, so crashes detected
									// after that add nothing to the cumulative crash total.
									if (!replaying) { Stats.addToCumulativeCrashes(); }

									createCrash();

									// These three modes end the session 5 seconds after a crash;
									// other modes carry on.
									if (GameManager.gameMode == GameMode.buildingTraffic ||
										GameManager.gameMode == GameMode.timeTrial)
									{
										Invoke("endGameDueCrash", 5f);
									}
									else if (GameManager.gameMode == GameMode.move100)
									{
										Invoke("endGameDueCrash", 5f);
									}

									adjustPassengerSatisfactionSlider(50); //Cut sanity in half
								}

								return;
							}
						}
						else if (separation > conflictDistance * 1.1f)
						{
							//Check to see if either aircraft had as stopForTraffic thing going on
							//Clear it or set it back to their original heading, depending on which it was
							if (aircraftScriptA.givingWay && aircraftScriptA.stopForTraffic == aircraftScriptB.arrayPos)
							{
								// Holds are released only beyond 110% of the conflict distance;
								// for example with a conflict distance of 100, a hold set inside
								// 100 is kept until separation exceeds 110.
								aircraftScriptA.stopForTraffic = -1;
								aircraftScriptA.givingWay = false;
								aircraftScriptA.holdingAircraft = -1;
								aircraftScriptA.headingAssigned = aircraftScriptA.headingAssignedBeforeGivingWay;
							}

							if (aircraftScriptB.givingWay && aircraftScriptB.stopForTraffic == aircraftScriptA.arrayPos)
							{
								aircraftScriptB.stopForTraffic = -1;
								aircraftScriptB.holdingAircraft = -1;
								aircraftScriptB.givingWay = false;
								aircraftScriptB.headingAssigned = aircraftScriptB.headingAssignedBeforeGivingWay;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Turns the tower camera's yaw toward newRot each frame by Lerp with factor 8 × deltaTime,
	/// moving a fixed share of the remaining angle per frame, and stops once within 3 degrees.
	/// </summary>
	private IEnumerator CameraAimCoroutine(float newRot)
	{
		while (Mathf.Abs(towerCam.transform.localEulerAngles.y - newRot) > 3)
		{
			towerCam.transform.localEulerAngles = new Vector3(towerCam.transform.localEulerAngles.x,
				Mathf.Lerp(towerCam.transform.localEulerAngles.y, newRot,
					8 * Time.deltaTime), towerCam.transform.localEulerAngles.z);
			yield return null;
		}
	}

	/// <summary>
	/// Handles a single aircraft crashing on its own: hides its tag, leaves the pilot view, shows
	/// explosion1, drops debris chosen by type and moving with the aircraft, marks it for replay,
	/// removes it and plays the sound. Unlike createCrash it changes no score or mishap count.
	/// </summary>
	public override void crashLanding(GameObject crashedAircraftGameObject)
	{
		Aircraft crashedAircraftScript = crashedAircraftGameObject.GetComponent<Aircraft>();

		crashedAircraftScript.aircraftLabel.SetActive(false);

		//Camera
		if (main.aircraftWithActiveCamera != null)
		{
			// With a pilot camera active, any view other than cam1 or cam2 is first switched to
			// camera 1; then the pilot camera is turned off and forgotten.
			if (!cam1.enabled && !cam2.enabled)
			{
				toggleCameras(1);
			}

			main.aircraftWithActiveCamera.transform.Find("PilotCam").GetComponent<Camera>().enabled = false;
			main.aircraftWithActiveCamera = null;
		}

		explosion1.SetActive(true);
		Invoke("deactivateExplosions", 8f);

		GameObject debris = debris320; //Default
		switch (crashedAircraftScript.aircraftType)
		{
			case AircraftType.A320:
				debris = debris320;
				break;
			case AircraftType.MD80:
				debris = debris320;
				break;
			case AircraftType.B747:
				debris = debris747;
				break;
			case AircraftType.B777:
				debris = debris747;
				break;
			case AircraftType.B757:
				debris = debris757;
				break;
			case AircraftType.B767:
				debris = debris767;
				break;
			case AircraftType.DH8:
				debris = debrisDH8;
				break;
			case AircraftType.B787:
				debris = debris767;
				break;
			case AircraftType.A380:
				debris = debris747;
				break;
			case AircraftType.A340:
				debris = debris747;
				break;
			case AircraftType.MD11:
				debris = debris747;
				break;
			case AircraftType.DH8C:
				debris = debrisDH8;
				break;
			case AircraftType.Concorde:
				debris = debris757;
				break;
			case AircraftType.C172F:
				debris = debris_floater;
				break;
			case AircraftType.DHC2F:
				debris = debris_floater;
				break;
			case AircraftType.DHC3F:
				debris = debris_floater;
				break;
			case AircraftType.DHC6F:
				debris = debris_floater;
				break;
			case AircraftType.CL215F:
				debris = debris_floater;
				break;
			case AircraftType.CL215L:
				debris = debris_floater;
				break;
			case AircraftType.DC10:
				debris = debris767;
				break;
			case AircraftType.DC6:
				debris = debrisDH8;
				break;
			case AircraftType.BER2:
				debris = debrisDH8;
				break;
			case AircraftType.GLF4:
				debris = debrisDH8;
				break;
			case AircraftType.SW4:
				debris = debrisDH8;
				break;
			case AircraftType.B737:
				debris = debris320;
				break;
		}

		debris1 = Instantiate(debris, crashedAircraftGameObject.transform.position,
			crashedAircraftGameObject.transform.localRotation);
		foreach (Transform child in debris1.transform)
		{
			// Each debris piece gets the aircraft's ground velocity: cos(heading - 90) equals
			// sin(heading) on x and sin(90 - heading) equals cos(heading) on z. Example: heading
			// 90 at speed 50 gives (50, 0, 0); heading 0 gives (0, 0, 50). Every child of the
			// debris prefab needs a Rigidbody.
			child.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(
				Mathf.Cos((-90 + crashedAircraftScript.heading) * Mathf.Deg2Rad) * crashedAircraftScript.speed, 0,
				Mathf.Sin((90 - crashedAircraftScript.heading) * Mathf.Deg2Rad) * crashedAircraftScript.speed);
		}
		Destroy(debris1, 15f);

		//Replay
		crashedAircraftScript.enabledForReplay = true;

		// enabledForReplay is set before removal so replay can reactivate this aircraft later.
		crashedAircraftScript.removeExpiredAircraft();

		sounds.playExplosion();
	}

	/// <summary>
	/// Shows the result of the collision that collisionCheck has just found, using the A/B fields
	/// it set: hides both tags, leaves the pilot view, may turn the tower camera, counts a mishap
	/// and -2000 points, releases aircraft holding for either one, shows both explosions and
	/// debris, then flags both for replay and removes them.
	/// </summary>
	void createCrash()
	{
		aircraftScriptA.aircraftLabel.SetActive(false);
		aircraftScriptB.aircraftLabel.SetActive(false);

		//Camera
		if (main.aircraftWithActiveCamera != null)
		{
			if (!cam1.enabled && !cam2.enabled)
			{
				toggleCameras(1);
			}

			main.aircraftWithActiveCamera.transform.Find("PilotCam").GetComponent<Camera>().enabled = false;
			main.aircraftWithActiveCamera = null;
		}

		// goalRot is the compass bearing from the tower camera to aircraft A, since Atan2(x, z)
		// gives 0 along +z and 90 along +x. Results below 1 get 360 added; for example -90 (toward
		// -x) becomes 270.
		float xpos = aircraftScriptA.transform.position.x - towerCam.transform.position.x;
		float zpos = aircraftScriptA.transform.position.z - towerCam.transform.position.z;
		float goalRot = Mathf.Atan2(xpos, zpos) * 57.3f;
		if (goalRot < 1)
		{
			goalRot += 360;
		}

		// The camera turns only when it is off by between 25 and 335 degrees; for example a camera
		// at 350 and a goal of 10 differ by 340, which counts as within 20 degrees, so it stays
		// put.
		if (Mathf.Abs(towerCam.transform.localEulerAngles.y - goalRot) > 25f &&
			Mathf.Abs(towerCam.transform.localEulerAngles.y - goalRot) < 335f)
		{
			explosion2.transform.position = aircraftGameObjectB.transform.position;
			StartCoroutine(CameraAimCoroutine(goalRot));
		}

		adjustMishaps(1);

		adjustScore(-2000);

		// Aircraft holding for either crashed aircraft are released so they do not keep waiting on
		// one that has left play.
		if (aircraftScriptA.holdingAircraft != -1)
		{
			aircraftScriptList[aircraftScriptA.holdingAircraft].stopForTraffic = -1;
		}

		if (aircraftScriptB.holdingAircraft != -1)
		{
			aircraftScriptList[aircraftScriptB.holdingAircraft].stopForTraffic = -1;
		}

		explosion1.transform.position = aircraftGameObjectA.transform.position;
		explosion2.transform.position = aircraftGameObjectB.transform.position;
		explosion1.SetActive(true);
		explosion2.SetActive(true);
		Invoke("deactivateExplosions", 8f);

		GameObject debris = debris320; //Default
		switch (aircraftScriptA.aircraftType)
		{
			case AircraftType.A320:
				debris = debris320;
				break;
			case AircraftType.MD80:
				debris = debris320;
				break;
			case AircraftType.B747:
				debris = debris747;
				break;
			case AircraftType.B777:
				debris = debris747;
				break;
			case AircraftType.B757:
				debris = debris757;
				break;
			case AircraftType.B767:
				debris = debris767;
				break;
			case AircraftType.DH8:
				debris = debrisDH8;
				break;
			case AircraftType.B787:
				debris = debris767;
				break;
			case AircraftType.A380:
				debris = debris747;
				break;
			case AircraftType.MD11:
				debris = debris747;
				break;
			case AircraftType.DH8C:
				debris = debrisDH8;
				break;
			case AircraftType.Concorde:
				debris = debris757;
				break;
			case AircraftType.C172F:
				debris = debris_floater;
				break;
			case AircraftType.DHC2F:
				debris = debris_floater;
				break;
			case AircraftType.DHC3F:
				debris = debris_floater;
				break;
			case AircraftType.DHC6F:
				debris = debris_floater;
				break;
			case AircraftType.CL215F:
				debris = debris_floater;
				break;
			case AircraftType.CL215L:
				debris = debris_floater;
				break;
			case AircraftType.DC10:
				debris = debris767;
				break;
			case AircraftType.DC6:
				debris = debrisDH8;
				break;
			case AircraftType.BER2:
				debris = debrisDH8;
				break;
			case AircraftType.GLF4:
				debris = debrisDH8;
				break;
			case AircraftType.SW4:
				debris = debrisDH8;
				break;
			case AircraftType.B737:
				debris = debris320;
				break;
		}

		debris1 = Instantiate(debris, aircraftGameObjectA.transform.position,
			aircraftGameObjectA.transform.localRotation);
		switch (aircraftScriptB.aircraftType)
		{
			case AircraftType.A320:
				debris = debris320;
				break;
			case AircraftType.MD80:
				debris = debris320;
				break;
			case AircraftType.B747:
				debris = debris747;
				break;
			case AircraftType.B777:
				debris = debris747;
				break;
			case AircraftType.B757:
				debris = debris757;
				break;
			case AircraftType.B767:
				debris = debris767;
				break;
			case AircraftType.DH8:
				debris = debrisDH8;
				break;
			case AircraftType.B787:
				debris = debris767;
				break;
			case AircraftType.A380:
				debris = debris747;
				break;
			case AircraftType.MD11:
				debris = debris747;
				break;
			case AircraftType.DH8C:
				debris = debrisDH8;
				break;
			case AircraftType.Concorde:
				debris = debris757;
				break;
			case AircraftType.C172F:
				debris = debris_floater;
				break;
			case AircraftType.DHC2F:
				debris = debris_floater;
				break;
			case AircraftType.DHC3F:
				debris = debris_floater;
				break;
			case AircraftType.DHC6F:
				debris = debris_floater;
				break;
			case AircraftType.CL215F:
				debris = debris_floater;
				break;
			case AircraftType.CL215L:
				debris = debris_floater;
				break;
			case AircraftType.DC10:
				debris = debris767;
				break;
			case AircraftType.DC6:
				debris = debrisDH8;
				break;
			case AircraftType.BER2:
				debris = debrisDH8;
				break;
			case AircraftType.GLF4:
				debris = debrisDH8;
				break;
			case AircraftType.SW4:
				debris = debrisDH8;
				break;
			case AircraftType.B737:
				debris = debris320;
				break;
		}

		debris2 = Instantiate(debris, aircraftGameObjectB.transform.position,
			aircraftGameObjectB.transform.localRotation);
		// As in crashLanding, every piece moves with its own aircraft's heading and speed.
		foreach (Transform child in debris1.transform)
		{
			child.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(
				Mathf.Cos((-90 + aircraftScriptA.heading) * Mathf.Deg2Rad) * aircraftScriptA.speed, 0,
				Mathf.Sin((90 - aircraftScriptA.heading) * Mathf.Deg2Rad) * aircraftScriptA.speed);
		}

		foreach (Transform child in debris2.transform)
		{
			child.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(
				Mathf.Cos((-90 + aircraftScriptB.heading) * Mathf.Deg2Rad) * aircraftScriptB.speed, 0,
				Mathf.Sin((90 - aircraftScriptB.heading) * Mathf.Deg2Rad) * aircraftScriptB.speed);
		}

		Destroy(debris1, 15f);
		Destroy(debris2, 15f);

		//Replay
		aircraftScriptA.enabledForReplay = true;
		aircraftScriptB.enabledForReplay = true;

		aircraftScriptA.removeExpiredAircraft();
		aircraftScriptB.removeExpiredAircraft();

		sounds.playExplosion();
	}

	/// <summary>
	/// Public hook adding a fixed 2000 points.
	/// </summary>
	public void add2000points()
	{
		adjustScore(2000);
	}

	/// <summary>
	/// Public hook counting one landing through adjustLandings.
	/// </summary>
	public void add1movement()
	{
		adjustLandings(1);
	}

	/// <summary>
	/// Adds the floored value to the session score, never below 0, then refreshes the score text
	/// and the mode's high-score entry. Example: 1500 - 2000 gives 0, not -500. Passing 0 only
	/// refreshes the display.
	/// </summary>
	public override void adjustScore(float value)
	{
		Stats.sessionScore += Mathf.Floor(value);
		if (Stats.sessionScore < 0)
		{
			Stats.sessionScore = 0;
		}

		scoreText.text = "SCORE:  " + Stats.sessionScore;
		// Continuous play and time trial show total movements in place of points, and their
		// high-score entry is also movements.
		if (GameManager.gameMode == GameMode.continuousPlay || GameManager.gameMode == GameMode.timeTrial)
		{
			int movements = (int)Stats.sessionLandings + (int)Stats.sessionTakeoffs;
			scoreText.text = "TOTAL:   " + movements;
		}

		switch (GameManager.gameMode)
		{
			case GameMode.continuousPlay:
				// PopupHighScores is looked up by name on every call; GameObject.Find returns only
				// active objects, so that panel must be active.
				GameObject.Find("PopupHighScores").GetComponent<HighScoreManager>()
					.UpdatePlayerScore((int)Stats.sessionLandings + (int)Stats.sessionTakeoffs);
				break;

			case GameMode.buildingTraffic:
				GameObject.Find("PopupHighScores").GetComponent<HighScoreManager>()
					.UpdatePlayerScore((int)Stats.sessionScore);
				break;

			case GameMode.timeTrial:
				GameObject.Find("PopupHighScores").GetComponent<HighScoreManager>()
					.UpdatePlayerScore((int)Stats.sessionLandings + (int)Stats.sessionTakeoffs);
				break;

			case GameMode.move100:
				GameObject.Find("PopupHighScores").GetComponent<HighScoreManager>()
					.UpdatePlayerScore((int)Stats.sessionScore);
				break;
		}
	}

	/// <summary>
	/// Counts landings, triggers mode milestones, refreshes the move100 remaining count, checks
	/// achievements and refreshes score text through adjustScore(0). Example in move100: 40
	/// landings and 35 takeoffs leave 25.
	/// </summary>
	public override void adjustLandings(int value)
	{
		Stats.addToCumulativeMovements();

		Stats.sessionLandings += value;
		landingsText.text = "ARRIVALS:  " + Stats.sessionLandings;
		// takeActionForGameMode must see the updated count, so it runs after the increment.
		takeActionForGameMode();
		if (GameManager.gameMode == GameMode.move100)
		{
			float planesLeft = (100f - Stats.sessionLandings - Stats.sessionTakeoffs);
			timeElapsedText.text = "PLANES LEFT: " + planesLeft;
		}

		GameManager.checkForAndSaveAchievements(this, MovementType.landing);
		adjustScore(0);
	}

	/// <summary>
	/// Same sequence for departures, counted in sessionTakeoffs.
	/// </summary>
	public override void adjustTakeoffs(int value)
	{
		Stats.addToCumulativeMovements();

		Stats.sessionTakeoffs += value;
		takeoffsText.text = "DEPARTURES:  " + Stats.sessionTakeoffs;
		takeActionForGameMode();
		if (GameManager.gameMode == GameMode.move100)
		{
			float planesLeft = (100f - Stats.sessionLandings - Stats.sessionTakeoffs);
			timeElapsedText.text = "PLANES LEFT: " + planesLeft;
		}

		GameManager.checkForAndSaveAchievements(this, MovementType.takeoff);
		adjustScore(0);
	}

	/// <summary>
	/// Counts crashes, updates their text and checks the crash achievements.
	/// </summary>
	public override void adjustMishaps(int value)
	{
		Stats.sessionMishaps += value;
		mishapsText.text = "CRASHES:  " + Stats.sessionMishaps;

		GameManager.checkForAndSaveCrashAchievements(this);
	}

	/// <summary>
	/// Adds 0.1 second per call, which matches UpdateTest's repeat period, then raises time-trial
	/// warnings, ends a time trial at 900 seconds and rewrites the clock text.
	/// </summary>
	public override void updateTimeElapsedCounter()
	{
		Stats.sessionTimeElapsed += 0.1f;

		float minutes = Mathf.Floor(Stats.sessionTimeElapsed / 60);
		float seconds = Mathf.Floor(Stats.sessionTimeElapsed % 60);

		// In a 900-second time trial, 300, 600 and 780 seconds elapsed leave 10, 5 and 2 minutes;
		// each flag limits its message to one showing.
		if (GameManager.gameMode == GameMode.timeTrial && Stats.sessionTimeElapsed >= 300 &&
			tenMinutesLeftNotification == false)
		{
			displayAchievementNotification("10 minutes to go!  Keep those planes moving!", false);
			tenMinutesLeftNotification = true;
		}

		if (GameManager.gameMode == GameMode.timeTrial && Stats.sessionTimeElapsed >= 600 &&
			fiveMinutesLeftNotification == false)
		{
			displayAchievementNotification("Only 5 minutes left!  Let's push some tin!", false);
			fiveMinutesLeftNotification = true;
		}

		if (GameManager.gameMode == GameMode.timeTrial && Stats.sessionTimeElapsed >= 780 &&
			twoMinutesLeftNotification == false)
		{
			displayAchievementNotification("Hurry!  Only 2 minutes left!", false);
			twoMinutesLeftNotification = true;
		}

		// endGameDueSuccess returns early once the popup is open, so calls on later ticks have no
		// further effect.
		if (GameManager.gameMode == GameMode.timeTrial && Stats.sessionTimeElapsed >= 900)
		{
			endGameDueSuccess();
		}

		if (seconds < 10)
		{
			timeElapsedText.text = "TIME ELAPSED:  " + minutes + ":0" + seconds;
		}
		else
		{
			timeElapsedText.text = "TIME ELAPSED:  " + minutes + ":" + seconds;
		}

		// Countdown from 15:00: minutes left is 14 minus whole minutes and seconds left is 60
		// minus seconds. Example: 125.3 seconds gives 12:55; exactly 120 gives 60 seconds left,
		// shown as 13:00; at 900 the 60 branch gives -1 + 1, shown as 0:00.
		if (GameManager.gameMode == GameMode.timeTrial)
		{
			float minutesLeft = 14 - minutes;
			float secondsLeft = 60 - seconds;

			if (secondsLeft < 10)
			{
				timeElapsedText.text = "TIME LEFT: " + minutesLeft + ":0" + secondsLeft;
			}
			else if (secondsLeft == 60)
			{
				float convertedMinutes = minutesLeft + 1;
				timeElapsedText.text = "TIME LEFT: " + convertedMinutes + ":00";
			}
			else if (minutes >= 15)
			{
				timeElapsedText.text = "TIME LEFT: 0:00";
			}
			else
			{
				timeElapsedText.text = "TIME LEFT: " + minutesLeft + ":" + secondsLeft;
			}
		}

		// move100 replaces the clock text with the number of movements still needed.
		if (GameManager.gameMode == GameMode.move100)
		{
			float planesLeft = (100f - Stats.sessionLandings - Stats.sessionTakeoffs);
			timeElapsedText.text = "REMAINING PLANES: " + planesLeft;
		}

		if (GameManager.gameMode == GameMode.timeTrial)
		{
			float minutesLeft = 14 - minutes;
			float secondsLeft = 60 - seconds;

			if (secondsLeft < 10)
			{
				timeElapsedText.text = "TIME LEFT: " + minutesLeft + ":0" + secondsLeft;
			}
			else if (secondsLeft == 60)
			{
				float convertedMinutes = minutesLeft + 1;
				timeElapsedText.text = "TIME LEFT: " + convertedMinutes + ":00";
			}
			else if (minutes >= 15)
			{
				timeElapsedText.text = "TIME LEFT: 0:00";
			}
			else
			{
				timeElapsedText.text = "TIME LEFT: " + minutesLeft + ":" + secondsLeft;
			}
		}
	}

	/// <summary>
	/// Changes satisfaction, kept between 0 and 1, and recolours the slider image. The value 50 is
	/// a special case meaning halve; any other value is added. Example: 0.8 with 50 becomes 0.4,
	/// shown in the third colour; 0.8 with -0.1 becomes 0.7, shown in the second.
	/// </summary>
	public override void adjustPassengerSatisfactionSlider(float value)
	{
		if (value == 50)
		{
			Stats.passengerSatisfaction = Stats.passengerSatisfaction * 0.5f;
		}
		else
		{
			Stats.passengerSatisfaction += value;
		}

		if (Stats.passengerSatisfaction < 0)
		{
			Stats.passengerSatisfaction = 0;
		}

		if (Stats.passengerSatisfaction > 1)
		{
			Stats.passengerSatisfaction = 1;
		}

		sanitySlider.value = Stats.passengerSatisfaction;

		if (sanitySlider.value > .75)
		{
			sanityImage.color = new Color(0, 1, 0.639f);
		}
		else if (sanitySlider.value > .50)
		{
			sanityImage.color = new Color(0.196f, 1, 0.416f);
		}
		else if (sanitySlider.value > .25)
		{
			sanityImage.color = new Color(1, .851f, 0.231f);
		}
		else
		{
			sanityImage.color = new Color(1, 0.305f, 0.305f);
		}
	}

	/// <summary>
	/// Activates every label in aircraftLabelList, whether or not its aircraft is active.
	/// </summary>
	public override void setTagsOn()
	{
		for (int i = 0; i < aircraftLabelList.Count; i++)
		{
			aircraftLabelList[i].SetActive(true);
		}
	}

	/// <summary>
	/// Hides every label except those of aircraft in requestingTaxi, so departures waiting at gates
	/// stay marked. Relies on aircraftLabelList and aircraftScriptList sharing indexes.
	/// </summary>
	public override void setTagsOff()
	{
		for (int i = 0; i < aircraftLabelList.Count; i++)
		{
			if (aircraftScriptList[i].flightPhase == FlightPhase.requestingTaxi)
			{
				aircraftLabelList[i].SetActive(true);
			}
			else
			{
				aircraftLabelList[i].SetActive(false);
			}
		}
	}

	public override void hideTagsFromPilotCam()
	{
		//Remembers if aircraft data tags were on before pilot cam, so as to turn them back on when exiting pilot cam later
		if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
		{
			main.rememberIfTagsWereOnBeforePilotCam = true;
		}
		else
		{
			main.rememberIfTagsWereOnBeforePilotCam = false;
		}

		hideTags();
	}

	/// <summary>
	/// Can only turn the setting back on; when tags were not on before, the current setting is left
	/// unchanged.
	/// </summary>
	public override void showTagsAfterPilotCam()
	{
		//Uses variable set by hideTagsFromPilotCam() to switch aircraft data tags on if they were on before going into pilot cam
		if (main.rememberIfTagsWereOnBeforePilotCam)
		{
			GameManager.aircraftLabelSetting = AicraftLabelSetting.alwaysOn;
		}

		if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
		{
			setTagsOn();
		}
		else
		{
			setTagsOff();
		}
	}

	/// <summary>
	/// Hides every label, including the requestingTaxi ones that setTagsOff keeps visible.
	/// </summary>
	public override void hideTags()
	{
		for (int i = 0; i < aircraftLabelList.Count; i++)
		{
			aircraftLabelList[i].SetActive(false);
		}
	}

	/// <summary>
	/// Runs after each landing or takeoff, with the new movement total.
	/// </summary>
	public void takeActionForGameMode()
	{
		float movements = Stats.sessionLandings + Stats.sessionTakeoffs;

		switch (GameManager.gameMode)
		{
			// buildingTraffic raises the rate in steps by movements: under 10 gives 4, under 20
			// gives 5, and so on up to 15 at 235 or more. A message appears only when the rate
			// rises into a step. Example: the 20th movement finds the rate at 5 and sets 6 with a
			// message; the 21st sets 6 silently.
			case GameMode.buildingTraffic:

				if (movements < 10)
				{
					GameManager.busyness = 4;
				}
				else if (movements < 20)
				{
					if (GameManager.busyness < 5)
					{
						displayAchievementNotification("The traffic rate is increasing...", false);
					}

					GameManager.busyness = 5;
				}
				else if (movements < 30)
				{
					if (GameManager.busyness < 6)
					{
						displayAchievementNotification("Great job! Adding a little more traffic...", false);
					}

					GameManager.busyness = 6;
				}
				else if (movements < 40)
				{
					if (GameManager.busyness < 7)
					{
						displayAchievementNotification("Let's see if you can handle more traffic...", false);

					}

					GameManager.busyness = 7;
				}
				else if (movements < 60)
				{
					if (GameManager.busyness < 8)
					{
						displayAchievementNotification("Turning up the traffic rate...", false);
					}

					GameManager.busyness = 8;
				}
				else if (movements < 95)
				{
					if (GameManager.busyness < 9)
					{
						displayAchievementNotification("The traffic rate is increasing...", false);
					}

					GameManager.busyness = 9;
				}
				else if (movements < 130)
				{
					if (GameManager.busyness < 10)
					{
						displayAchievementNotification("Can you handle LEVEL 10 traffic?", false);
					}

					GameManager.busyness = 10;
				}
				else if (movements < 160)
				{
					if (GameManager.busyness < 11)
					{
						displayAchievementNotification("Adding more traffic...", false);
					}

					GameManager.busyness = 11;
				}
				else if (movements < 185)
				{
					if (GameManager.busyness < 12)
					{
						displayAchievementNotification("Adding even more traffic.", false);
					}

					GameManager.busyness = 12;
				}
				else if (movements < 210)
				{
					if (GameManager.busyness < 13)
					{
						displayAchievementNotification("It's about to get even busier!", false);
					}

					GameManager.busyness = 13;
				}
				else if (movements < 235)
				{
					if (GameManager.busyness < 14)
					{
						displayAchievementNotification("A little more traffic...", false);
					}

					GameManager.busyness = 14;
				}
				else
				{
					if (GameManager.busyness < 15)
					{
						displayAchievementNotification("Here comes Max Traffic!!", false);
					}

					GameManager.busyness = 15;
				}

				break;

			// Milestones use exact equality, so each fires only on the movement that reaches it.
			case GameMode.timeTrial:
				if (movements == 5)
					displayAchievementNotification("5 planes moved!", false);
				if (movements == 10)
					displayAchievementNotification("10 planes moved...", false);
				if (movements == 20)
					displayAchievementNotification("You've moved 20 planes!", false);
				if (movements == 30)
					displayAchievementNotification("30 planes!  You are doing great!", false);
				if (movements == 40)
					displayAchievementNotification("40 planes! Keep them rolling!!", false);
				if (movements == 50)
					displayAchievementNotification("50 planes! Wow!!", false);
				if (movements == 60)
					displayAchievementNotification("YOU ARE A MACHINE!!", false);
				break;

			case GameMode.move100:
				if (movements == 5)
					displayAchievementNotification("5 planes moved!", false);
				if (movements == 10)
					displayAchievementNotification("10 planes moved!  90 to go!", false);
				if (movements == 20)
					displayAchievementNotification("You've moved 20 planes!  Keep them moving!", false);
				if (movements == 30)
					displayAchievementNotification("Successfully moved 30 planes!", false);
				if (movements == 50)
					displayAchievementNotification("50 planes moved!  50 to go!", false);
				if (movements == 75)
					displayAchievementNotification("You've moved 75 planes!  Only 25 to go!", false);
				if (movements == 90)
					displayAchievementNotification("90 planes moved, you're almost there!", false);
				// Reaching 100 stores the elapsed time for the result screen, sets m100_achieved,
				// which keeps the submit buttons available, and ends the session.
				if (movements >= 100)
				{
					Stats.sessionTimeElapsedSaved = Stats.sessionTimeElapsed;
					GameManager.m100_achieved = true;
					endGameDueSuccess();
				}

				break;

			case GameMode.continuousPlay:
				if (movements == 5)
					displayAchievementNotification("5 planes moved!", false);
				if (movements == 10)
					displayAchievementNotification("You've moved 10 planes!", false);
				// After 10, every multiple of 25 gets a message.
				if (movements % 25 == 0 && movements > 0)
					displayAchievementNotification("You've moved " + movements + " planes!", false);
				break;
		}
	}

	/// <summary>
	/// Opens the game-over popup after a crash, invoked by name 5 seconds after it. The failure
	/// sound plays before the guard, so a repeat call still plays it but changes nothing else.
	/// </summary>
	public override void endGameDueCrash()
	{
		sounds.playFailure();

		if (popupGameOver.activeSelf)
		{
			return;
		}

		// Marks the session as replaying, which stops later crashes from adding to the cumulative
		// count.
		replaying = true;

		// Removes the current debris at once instead of waiting for their 15-second timers.
		Destroy(debris1);
		Destroy(debris2);

		popupGameOver.SetActive(true);

		// Both canvas groups start invisible; the Fade coroutine, started by name, raises them.
		gameOverCanvas.alpha = 0f;
		gameOverInternalCanvas.alpha = 0f;

		StartCoroutine("Fade");

		hideTags();

		switch (GameManager.gameMode)
		{
			case GameMode.move100:
				gameOverTitle = "A CRASH HAS ENDED YOUR SHIFT";
				// Without the 100 movements, move100 hides both submit buttons.
				if (!GameManager.m100_achieved)
				{
					EndOfGame_SubmitButton.SetActive(false);
					GameOver_SubmitButton.SetActive(false);
				}

				break;

			case GameMode.timeTrial:
				gameOverTitle = "A CRASH HAS ENDED YOUR SHIFT";
				float movements = Stats.sessionLandings + Stats.sessionTakeoffs;
				gameOverFeedback = "YOU MOVED " + movements + " PLANES.";
				break;

			case GameMode.buildingTraffic:
				gameOverTitle = "A CRASH HAS ENDED YOUR SHIFT";
				float movements2 = Stats.sessionLandings + Stats.sessionTakeoffs;
				gameOverFeedback = "YOU MOVED " + movements2 + " PLANES.";
				break;
		}

		gameOverTitleText.text = gameOverTitle;
		gameOverFeedbackText.text = gameOverFeedback;

		GameManager.saveScore();
	}

	/// <summary>
	/// Opens the popup for a met goal: a time trial reaching 900 seconds, move100 reaching 100
	/// movements, or the fire going out. The guard makes repeated calls do nothing.
	/// </summary>
	public void endGameDueSuccess()
	{
		if (popupGameOver.activeSelf)
		{
			return;
		}

		popupGameOver.SetActive(true);

		//Hide Replay Button on Race
		GameObject.Find("UI/Panels/PopupGameOver/Panel/ReplayButton").SetActive(false);

		gameOverCanvas.alpha = 0f;
		gameOverInternalCanvas.alpha = 0f;

		StartCoroutine("Fade");

		hideTags();

		// Emergency coroutines are stopped before the popup fades in.
		emergency.StopAllCoroutines();

		float movements = Stats.sessionLandings + Stats.sessionTakeoffs;

		switch (GameManager.gameMode)
		{
			case GameMode.move100:
				gameOverTitle = "EXCELLENT JOB!";
				// Round trip through the inverted form: 754.2 seconds becomes 99245.8, which
				// convertTimeForDisplay turns back into 12:34.
				float invertedTime = Stats.sessionTimeElapsedSaved * -1 + 100000;
				gameOverFeedback = "YOUR TIME WAS " + convertTimeForDisplay(invertedTime);
				break;

			case GameMode.timeTrial:
				gameOverTitle = "YOU COMPLETED YOUR SHIFT!";
				gameOverFeedback = "YOU MOVED " + movements + " PLANES.";
				break;

			case GameMode.buildingTraffic:
				gameOverTitle = "POST YOUR SCORE";
				gameOverFeedback = "YOU MOVED " + movements + " PLANES.";
				break;

			case GameMode.fire:
				gameOverTitle = "FIRE EXTINGUISHED! GOOD JOB!";
				gameOverFeedback = fireCompletionTempString;
				break;
			case GameMode.largeFire:
				gameOverTitle = "FIRE EXTINGUISHED! GOOD JOB!";
				gameOverFeedback = fireCompletionTempString;
				break;
		}

		gameOverTitleText.text = gameOverTitle;
		gameOverFeedbackText.text = gameOverFeedback;

		GameManager.saveScore();
		sounds.playSuccess();
	}

	/// <summary>
	/// Hides the HUD panels that are present, then fades the popup in by 0.01 every 0.02 seconds.
	/// After about 95 steps, near 1.9 seconds, both groups are set to 1, time is paused and
	/// aircraft sounds are stopped. WaitForSeconds runs on scaled time, so pausing has to wait
	/// until the fade is done.
	/// </summary>
	IEnumerator Fade()
	{
		// Find returns null for panels that are already inactive, so each is checked before being
		// hidden.
		if (GameObject.Find("UI/Panels/Counter") != null)
			GameObject.Find("UI/Panels/Counter").SetActive(false);

		if (GameObject.Find("UI/Panels/Traffic Rate") != null)
			GameObject.Find("UI/Panels/Traffic Rate").SetActive(false);

		if (GameObject.Find("UI/Panels/achievementNotification") != null)
			GameObject.Find("UI/Panels/achievementNotification").SetActive(false);

		if (GameObject.Find("UI/Panels/Panel_Toolbar") != null)
			GameObject.Find("UI/Panels/Panel_Toolbar").SetActive(false);

		if (GameObject.Find("UI/Panels/madTweets") != null)
			GameObject.Find("UI/Panels/madTweets").SetActive(false);

		for (float f = 0f; f <= 1; f += 0.01f)
		{
			gameOverCanvas.alpha = f;
			if (f >= 0.95f) //it doesn't like working unless it's always under a 1
			{
				gameOverCanvas.alpha = 1f;
				gameOverInternalCanvas.alpha = 1f;
				pauseFunction();

				for (int i = 0; i < aircraftScriptList.Count; i++)
				{
					aircraftScriptList[i].killSounds();
				}

				pauseButton.SetActive(false);
				playButton.SetActive(true);

				break;
			}
			yield return new WaitForSeconds(.02f);
		}
	}

	/// <summary>
	/// Passes the text and img flag unchanged to the notification panel found in Start.
	/// </summary>
	public override void displayAchievementNotification(String value, bool img = true)
	{
		achievementNotification.showWindow(value, img);
	}

	/// <summary>
	/// Shakes the main camera for 0.5 seconds with random pitch and yaw steps of up to 0.1 degree,
	/// at full strength for the first 75% and then fading to 0. Example: at 87.5% the damper is 1 -
	/// (3.5 - 3) = 0.5. Afterwards cam1 and cam2 get their remembered yaw with zero pitch and roll.
	/// </summary>
	IEnumerator Shake()
	{
		float elapsed = 0.0f;
		float duration = 0.5f;
		float magnitude = 0.1f;

		Transform cameraTransform = Camera.main.transform;

		while (elapsed < duration)
		{
			elapsed += Time.deltaTime;
			float percentComplete = elapsed / duration;
			float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);

			float x = UnityEngine.Random.value * 2.0f - 1.0f;
			float y = UnityEngine.Random.value * 2.0f - 1.0f;
			x *= magnitude * damper;
			y *= magnitude * damper;

			Camera.main.transform.Rotate(x, y, cameraTransform.transform.localEulerAngles.z);

			yield return null;
		}

		cam1.transform.localEulerAngles = new Vector3(0, main.rememberCam1RadarY, 0);
		cam2.transform.localEulerAngles = new Vector3(0, main.rememberCam2RadarY, 0);
	}

	/// <summary>
	/// Moves the tire-smoke effect to the given point at height 20 and plays it.
	/// </summary>
	public override void showTireSmoke(float xPos, float zPos)
	{
		Vector3 position = new Vector3(xPos, 20, zPos);
		tireSmoke.transform.position = position;
		tireSmoke.Play();
	}

	/// <summary>
	/// Restarts play for the replay: resumes time, hides the popup, resets the frame counter and
	/// reactivates every aircraft that is active or flagged enabledForReplay, starting its own
	/// replay coroutine. replayCoroutine then counts the frames.
	/// </summary>
	public override void replay()
	{
		playFunction();

		popupGameOver.SetActive(false);
		replayFrameCount = 0;

		for (int i = 0; i < aircraftList.Count; i++)
		{
			if (aircraftList[i].activeSelf || aircraftScriptList[i].enabledForReplay)
			{
				aircraftList[i].SetActive(true);
				StartCoroutine(aircraftScriptList[i].replayCoroutine());
			}
		}

		StartCoroutine(replayCoroutine());
	}

	/// <summary>
	/// Advances replayFrameCount once per frame until it reaches 500.
	/// </summary>
	public IEnumerator replayCoroutine()
	{
		while (replayFrameCount < 500)
		{
			replayFrameCount++;
			yield return null;
		}
	}

	/// <summary>
	/// Shows one aircraft's crash during a replay using either the first or second explosion/debris
	/// pair, then hides the aircraft. Calls alternate through
	/// toggleReplayExplosionAndDebrisObjects, and the sound plays only when the flag is true, so
	/// two successive calls for a colliding pair produce one explosion sound.
	/// </summary>
	public override void createReplayCrash(Aircraft aircraftScript, GameObject aircraftGameObject)
	{
		if (toggleReplayExplosionAndDebrisObjects)
		{
			//Explosions
			explosion1.SetActive(true);
			Invoke("deactivateExplosions", 8f);
		}
		else
		{
			//Explosions
			explosion2.SetActive(true);
			Invoke("deactivateExplosions", 8f);
		}

		//Debris
		GameObject debris = debris320; //Default
		switch (aircraftScript.aircraftType)
		{
			case AircraftType.A320:
				debris = debris320;
				break;
			case AircraftType.MD80:
				debris = debris320;
				break;
			case AircraftType.B747:
				debris = debris747;
				break;
			case AircraftType.B777:
				debris = debris747;
				break;
			case AircraftType.B757:
				debris = debris757;
				break;
			case AircraftType.B767:
				debris = debris767;
				break;
			case AircraftType.DH8:
				debris = debrisDH8;
				break;
			case AircraftType.B787:
				debris = debris767;
				break;
			case AircraftType.A380:
				debris = debris747;
				break;
			case AircraftType.MD11:
				debris = debris747;
				break;
			case AircraftType.DH8C:
				debris = debrisDH8;
				break;
			case AircraftType.Concorde:
				debris = debris757;
				break;
			case AircraftType.C172F:
				debris = debris_floater;
				break;
			case AircraftType.DHC2F:
				debris = debris_floater;
				break;
			case AircraftType.DHC3F:
				debris = debris_floater;
				break;
			case AircraftType.DHC6F:
				debris = debris_floater;
				break;
			case AircraftType.CL215F:
				debris = debris_floater;
				break;
			case AircraftType.CL215L:
				debris = debris_floater;
				break;
			case AircraftType.DC10:
				debris = debris767;
				break;
			case AircraftType.DC6:
				debris = debrisDH8;
				break;
			case AircraftType.BER2:
				debris = debrisDH8;
				break;
			case AircraftType.GLF4:
				debris = debrisDH8;
				break;
			case AircraftType.SW4:
				debris = debrisDH8;
				break;
			case AircraftType.B737:
				debris = debris320;
				break;
		}

		if (toggleReplayExplosionAndDebrisObjects)
		{
			debris1 = Instantiate(debris, aircraftGameObject.transform.position,
				aircraftGameObject.transform.localRotation);
			foreach (Transform child in debris1.transform)
			{
				child.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(
					Mathf.Cos((-90 + aircraftScript.heading) * Mathf.Deg2Rad) * aircraftScript.speed, 0,
					Mathf.Sin((90 - aircraftScript.heading) * Mathf.Deg2Rad) * aircraftScript.speed);
			}

			Destroy(debris1, 15f);
		}
		else
		{
			debris2 = Instantiate(debris, aircraftGameObject.transform.position,
				aircraftGameObject.transform.localRotation);
			foreach (Transform child in debris2.transform)
			{
				child.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(
					Mathf.Cos((-90 + aircraftScript.heading) * Mathf.Deg2Rad) * aircraftScript.speed, 0,
					Mathf.Sin((90 - aircraftScript.heading) * Mathf.Deg2Rad) * aircraftScript.speed);
			}

			Destroy(debris2, 15f);
		}

		//Sound
		if (toggleReplayExplosionAndDebrisObjects)
		{
			sounds.playExplosion();
		}

		//Hide Aircraft
		aircraftGameObject.SetActive(false);

		//Toggle Replay's Collision Debris Warping
		toggleReplayExplosionAndDebrisObjects = !toggleReplayExplosionAndDebrisObjects;
	}

	/// <summary>
	/// Only clears the global emergency flag; collisionCheck calls it when either crashed aircraft
	/// had an emergency in effect.
	/// </summary>
	public override void emergencyOver()
	{
		GameManager.emergencyInEffect = false;
	}

	/// <summary>
	/// Places the two passenger groups 80 units to either side of the aircraft, perpendicular to
	/// its heading and 4.1 above its position. Example: heading 0 (facing +z) puts group 1 at +80 x
	/// and group 2 at -80 x; heading 90 puts group 1 at -80 z.
	/// </summary>
	public override void showPassengers(Aircraft ac)
	{
		float pos1x = Mathf.Cos((-90 + ac.heading + 90) * Mathf.Deg2Rad) * 80;
		float pos1z = -Mathf.Sin((-90 + ac.heading + 90) * Mathf.Deg2Rad) * 80;
		passengerGroup1.transform.position = ac.transform.position + new Vector3(pos1x, 4.1f, pos1z);

		float pos2x = Mathf.Cos((-90 + ac.heading - 90) * Mathf.Deg2Rad) * 80;
		float pos2z = -Mathf.Sin((-90 + ac.heading - 90) * Mathf.Deg2Rad) * 80;
		passengerGroup2.transform.position = ac.transform.position + new Vector3(pos2x, 4.1f, pos2z);
	}

	/// <summary>
	/// Parks both groups at y = -100 at the origin instead of deactivating them.
	/// </summary>
	public override void hidePassengers()
	{
		passengerGroup1.transform.position = new Vector3(0, -100f, 0);
		passengerGroup2.transform.position = new Vector3(0, -100f, 0);
	}
}
