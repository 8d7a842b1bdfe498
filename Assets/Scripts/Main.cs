/*
 * Loads saved settings into GameManager at startup and drives the aircraft command popups of the
 * game scene. Awake publishes the single instance and picks radar camera heights for the current
 * airport. Start reads or seeds PlayerPrefs, then finds the thirteen phase panels by name and
 * hides them. openAircraftPanel shows the one panel that matches the selected aircraft's flight
 * phase and fills in its text and buttons, and Update turns key releases into commands for that
 * same aircraft. closeAircraftPanel hides every panel and clears the selection, while refreshPanel
 * closes the panel and reopens it after a short delay; panelIsOpen only returns to false after
 * that delay, and it gates any reopening.
 */
using System;
using System.Collections.Generic;
using DigitalRuby.RainMaker;
using UnityEngine;
using UnityEngine.UI;

public class Main : MonoBehaviour
{
  public bool suspendPanForRadarDrag;
  /// <summary>
  /// Filled with all thirteen panels only when a panel is opened by right click, so they can all be
  /// moved to the click-based position together; closeAircraftPanel clears it and sets it to null
  /// again in that case.
  /// </summary>
  public List<GameObject> listOfAllPanels;
  /// <summary>
  /// Keeps the last value passed to openAircraftPanel, so closeAircraftPanel knows whether
  /// listOfAllPanels was built and has to be cleared.
  /// </summary>
  public bool openOnRightClick;
  public AirportScript activeAirport;
  public Airport airport;
  /// <summary>
  /// The aircraft whose popup is showing. Update sends keyboard commands only to it, and
  /// closeAircraftPanel sets it to null, so every key shortcut is inert while no popup is open.
  /// </summary>
  public Aircraft aircraftWithOpenPanel;
  /// <summary>
  /// Carries the aircraft from refreshPanel to the delayed refreshPanelAfterDelay call, because
  /// Invoke calls a method by name and cannot pass arguments.
  /// </summary>
  public GameObject aircraftWithPanelToBeRefreshed;
  public bool pauseState;
  public static ControlRoom controlRoom;
  [NonSerialized]
  public GameObject aircraftWithActiveCamera;
  public bool aircraftTags;
  public bool rememberIfTagsWereOnBeforePilotCam = true;
  public GameObject Panel_Inbound;
  public GameObject Panel_FinalApproach;
  public GameObject Panel_GoAround;
  public GameObject Panel_RunwayChange;
  public GameObject Panel_LandingRoll;
  public GameObject Panel_TaxiIn;
  public GameObject Panel_Loading;
  public GameObject Panel_RequestingTaxi;
  public GameObject Panel_TaxiOut;
  public GameObject Panel_TaxiShort;
  public GameObject Panel_PastHoldLine;
  public GameObject Panel_Takeoff;
  public GameObject Panel_Climbout;
  /// <summary>
  /// Set when a popup opens and reset an eighth of a second after closeAircraftPanel runs. While it
  /// is true, openAircraftPanel still marks a clicked plane as selected but shows no new panel.
  /// </summary>
  public bool panelIsOpen;
  /// <summary>
  /// Scratch reference to the text component of whichever panel was just filled; it is reassigned
  /// on every open.
  /// </summary>
  private Text tempText;
  /// <summary>
  /// Radar camera heights per airport, set in Awake. An airport without a case there keeps these
  /// initial values of 90, 325 and 325.
  /// </summary>
  [NonSerialized]
  public float rememberCam1RadarY = 90f;
  [NonSerialized]
  public float rememberCam2RadarY = 325f;
  [NonSerialized]
  public float rememberCam3RadarY = 325f;
  public float fieldElevation;
  public RainScript rain;
  public Light sun;
  public bool settingsWindowActive;
  public bool cameraDrawerActive;
  public RadarSize radarSize;
  public ASDESize aSDESize;
  public bool openedPanelByRadar;

  /// <summary>
  /// Assigned in Awake, so other scripts reach the most recently awakened Main through this static
  /// property.
  /// </summary>
  public static Main instance { get; private set; }

  private void OnApplicationPause(bool pauseState)
  {
  }

  /// <summary>
  /// Runs before Start and picks the remembered radar heights from GameManager.airport. Every
  /// listed airport sets the second camera value to zero, and only Castlegar and Seattle change the
  /// third. For example, TorontoIsland ends with 110, 0 and the initial 325.
  /// </summary>
  private void Awake()
  {
    Main.instance = this;
    switch (GameManager.airport)
    {
      case Airport.KingstonJamaica:
        this.rememberCam1RadarY = 90f;
        this.rememberCam2RadarY = 0.0f;
        break;
      case Airport.TorontoIsland:
        this.rememberCam1RadarY = 110f;
        this.rememberCam2RadarY = 0.0f;
        break;
      case Airport.RockyMountain:
        this.rememberCam1RadarY = 90f;
        this.rememberCam2RadarY = 0.0f;
        break;
      case Airport.LosAngeles:
        this.rememberCam1RadarY = 90f;
        this.rememberCam2RadarY = 0.0f;
        break;
      case Airport.Boston:
        this.rememberCam1RadarY = 90f;
        this.rememberCam2RadarY = 0.0f;
        break;
      case Airport.LaGuardia:
        this.rememberCam1RadarY = 90f;
        this.rememberCam2RadarY = 0.0f;
        break;
      case Airport.Vancouver:
        this.rememberCam1RadarY = 90f;
        this.rememberCam2RadarY = 0.0f;
        break;
      case Airport.Castlegar:
        this.rememberCam1RadarY = 310f;
        this.rememberCam2RadarY = 0.0f;
        this.rememberCam3RadarY = -100f;
        break;
      case Airport.Seattle:
        this.rememberCam1RadarY = 310f;
        this.rememberCam2RadarY = 0.0f;
        this.rememberCam3RadarY = -13f;
        break;
      case Airport.Gibraltar:
        this.rememberCam1RadarY = 310f;
        this.rememberCam2RadarY = 0.0f;
        break;
      case Airport.SanDiego:
        this.rememberCam1RadarY = 310f;
        this.rememberCam2RadarY = 0.0f;
        break;
      case Airport.Dallas:
        this.rememberCam1RadarY = 310f;
        this.rememberCam2RadarY = 0.0f;
        break;
    }
  }

  /// <summary>
  /// Keyboard shortcuts for the aircraft with an open popup. Each key closes the popup even when
  /// the aircraft's phase does not allow that command, so pressing any handled key always dismisses
  /// it.
  /// </summary>
  private void Update()
  {
    if (this.aircraftWithOpenPanel == null)
      return;
    // T clears the aircraft for takeoff only while it is taxiing out or past the hold line.
    if (Input.GetKeyUp("t"))
    {
      if (this.aircraftWithOpenPanel.flightPhase == FlightPhase.taxiOut || this.aircraftWithOpenPanel.flightPhase == FlightPhase.pastHoldLine)
        this.aircraftWithOpenPanel.takeoff();
      this.closeAircraftPanel();
    }
    // L lines the aircraft up under the same two phases as takeoff.
    if (Input.GetKeyUp("l"))
    {
      if (this.aircraftWithOpenPanel.flightPhase == FlightPhase.taxiOut || this.aircraftWithOpenPanel.flightPhase == FlightPhase.pastHoldLine)
        this.aircraftWithOpenPanel.lineUp();
      this.closeAircraftPanel();
    }
    // H has two meanings: hold short of the runway while taxiing out, or hold for the other runway
    // while in taxiShort.
    if (Input.GetKeyUp("h"))
    {
      if (this.aircraftWithOpenPanel.flightPhase == FlightPhase.taxiOut)
        this.aircraftWithOpenPanel.holdShortRunway();
      if (this.aircraftWithOpenPanel.flightPhase == FlightPhase.taxiShort)
        this.aircraftWithOpenPanel.holdForOtherRunway();
      this.closeAircraftPanel();
    }
    // C crosses the runway, allowed only from taxiShort.
    if (Input.GetKeyUp("c"))
    {
      if (this.aircraftWithOpenPanel.flightPhase == FlightPhase.taxiShort)
        this.aircraftWithOpenPanel.crossRunway();
      this.closeAircraftPanel();
    }
    // F and S accept the same six phases, from downwind through final plus climbout, go-around and
    // runway change.
    if (Input.GetKeyUp("f"))
    {
      if (this.aircraftWithOpenPanel.flightPhase == FlightPhase.baseLeg || this.aircraftWithOpenPanel.flightPhase == FlightPhase.climbout || (this.aircraftWithOpenPanel.flightPhase == FlightPhase.downWind || this.aircraftWithOpenPanel.flightPhase == FlightPhase.final) || (this.aircraftWithOpenPanel.flightPhase == FlightPhase.goAround || this.aircraftWithOpenPanel.flightPhase == FlightPhase.runwayChange))
        this.aircraftWithOpenPanel.assignedFaster();
      this.closeAircraftPanel();
    }
    if (Input.GetKeyUp("s"))
    {
      if (this.aircraftWithOpenPanel.flightPhase == FlightPhase.baseLeg || this.aircraftWithOpenPanel.flightPhase == FlightPhase.climbout || (this.aircraftWithOpenPanel.flightPhase == FlightPhase.downWind || this.aircraftWithOpenPanel.flightPhase == FlightPhase.final) || (this.aircraftWithOpenPanel.flightPhase == FlightPhase.goAround || this.aircraftWithOpenPanel.flightPhase == FlightPhase.runwayChange))
        this.aircraftWithOpenPanel.assignedSlower();
      this.closeAircraftPanel();
    }
    // G orders a go-around, but only on final.
    if (Input.GetKeyUp("g"))
    {
      if (this.aircraftWithOpenPanel.flightPhase == FlightPhase.final)
      {
        this.aircraftWithOpenPanel.assignedGoAround();
        print("g");
      }
      this.closeAircraftPanel();
    }
    // E is the last key checked, so the method ends here whenever E was not released this frame.
    if (!Input.GetKeyUp("e"))
      return;
    // E expedites the exit during the landing roll, or extends the approach on downwind or base
    // leg.
    if (this.aircraftWithOpenPanel.flightPhase == FlightPhase.landingRoll)
    {
      print("e");
      this.aircraftWithOpenPanel.expediteOff();
    }
    if (this.aircraftWithOpenPanel.flightPhase == FlightPhase.downWind || this.aircraftWithOpenPanel.flightPhase == FlightPhase.baseLeg)
    {
      this.aircraftWithOpenPanel.extendApproach();
      print("e");
    }
    this.closeAircraftPanel();
  }

  /// <summary>
  /// Sets default settings, replaces them with stored PlayerPrefs values when an earlier run saved
  /// them, writes the keys back, and then caches and hides the scene panels. The defaults give a
  /// traffic rate of 5, sun, tweets on and volumes of 0.05, 0.2 and 0.5.
  /// </summary>
  private void Start()
  {
    GameManager.busyness = 5f;
    GameManager.aircraftLabelSetting = AicraftLabelSetting.alwaysOn;
    GameManager.swipeDirection = SwipeDirection.normal;
    GameManager.weather = Weather.sun;
    GameManager.madTweetsOn = true;
    GameManager.musicVol = 0.05f;
    GameManager.soundsVol = 0.2f;
    GameManager.voicesVol = 0.5f;
    Main.controlRoom = ControlRoom.off;
    // The "setControlRoomToOff" key is a one-time marker. The first time it is not 1, the stored
    // controlRoom value is set to 1, which the loader below reads as off.
    if (PlayerPrefs.GetInt("setControlRoomToOff") != 1)
    {
      PlayerPrefs.SetFloat("controlRoom", 1f);
      PlayerPrefs.SetInt("setControlRoomToOff", 1);
    }
    print("settingsHaveBeenSaved " + PlayerPrefs.GetInt("settingsHaveBeenSaved"));
    // The value 2 marks settings that this method saved before. Any other value, including 0 for a
    // missing key, counts as a first run, and then only the default traffic rate of 5 is stored.
    if (PlayerPrefs.GetInt("settingsHaveBeenSaved") == 2)
    {
      // In buildingTraffic mode the traffic rate keeps its default of 5 and the stored rate is
      // ignored.
      if (GameManager.gameMode != GameMode.buildingTraffic)
        GameManager.busyness = PlayerPrefs.GetFloat("trafficRate");
      if (PlayerPrefs.GetFloat("aircraftTags") == 1f)
        GameManager.aircraftLabelSetting = AicraftLabelSetting.alwaysOn;
      else
        GameManager.aircraftLabelSetting = AicraftLabelSetting.alwaysOn;
      if (PlayerPrefs.GetFloat("swipeDirection") == 1f)
        GameManager.swipeDirection = SwipeDirection.reverse;
      else
        GameManager.swipeDirection = SwipeDirection.normal;
      // A stored 1 selects rain; any other value selects sun.
      if (PlayerPrefs.GetFloat("weather") == 1f)
        GameManager.weather = Weather.rain;
      else
        GameManager.weather = Weather.sun;
      // A stored 0 turns the control room on, and any other value, including the 1 written below,
      // turns it off.
      if (PlayerPrefs.GetFloat("controlRoom") == 0f)
        Main.controlRoom = ControlRoom.on;
      else
        Main.controlRoom = ControlRoom.off;
      // A stored 1 turns tweets off; any other value leaves them on.
      if (PlayerPrefs.GetFloat("tweetComments") == 1f)
        GameManager.madTweetsOn = false;
      else
        GameManager.madTweetsOn = true;
      GameManager.musicVol = PlayerPrefs.GetFloat("musicVolume");
      GameManager.voicesVol = PlayerPrefs.GetFloat("voicesVolume");
      GameManager.soundsVol = PlayerPrefs.GetFloat("soundsVolume");
    }
    else
      PlayerPrefs.SetFloat("trafficRate", GameManager.busyness);
    // Marks the settings as saved and writes the volumes back, so a first run stores the defaults
    // and later runs store the values just loaded. The keys after the volumes are written with
    // fixed values on every run.
    PlayerPrefs.SetInt("settingsHaveBeenSaved", 2);
    PlayerPrefs.SetFloat("musicVolume", GameManager.musicVol);
    PlayerPrefs.SetFloat("voicesVolume", GameManager.voicesVol);
    PlayerPrefs.SetFloat("soundsVolume", GameManager.soundsVol);
    PlayerPrefs.SetFloat("controlRoom", 1f);
    PlayerPrefs.SetInt("setControlRoomToOff", 1);
    PlayerPrefs.SetFloat("aircraftTags", 1f);
    PlayerPrefs.SetFloat("swipeDirection", 0.0f);
    PlayerPrefs.SetFloat("weather", 0.0f);
    PlayerPrefs.SetFloat("controlRoom", 1f);
    PlayerPrefs.SetFloat("tweetCommments", 0.0f);
    // GameObject.Find returns only active objects, so each panel must be active in the scene when
    // Start runs. Each one is looked up once, kept in its field, and hidden until
    // openAircraftPanel shows it.
    this.Panel_Inbound = GameObject.Find("Panel_Inbound");
    this.Panel_Inbound.SetActive(false);
    this.Panel_FinalApproach = GameObject.Find("Panel_FinalApproach");
    this.Panel_FinalApproach.SetActive(false);
    this.Panel_GoAround = GameObject.Find("Panel_GoAround");
    this.Panel_GoAround.SetActive(false);
    this.Panel_RunwayChange = GameObject.Find("Panel_RunwayChange");
    this.Panel_RunwayChange.SetActive(false);
    this.Panel_LandingRoll = GameObject.Find("Panel_LandingRoll");
    this.Panel_LandingRoll.SetActive(false);
    this.Panel_TaxiIn = GameObject.Find("Panel_TaxiIn");
    this.Panel_TaxiIn.SetActive(false);
    this.Panel_Loading = GameObject.Find("Panel_Loading");
    this.Panel_Loading.SetActive(false);
    this.Panel_RequestingTaxi = GameObject.Find("Panel_RequestingTaxi");
    this.Panel_RequestingTaxi.SetActive(false);
    this.Panel_TaxiOut = GameObject.Find("Panel_TaxiOut");
    this.Panel_TaxiOut.SetActive(false);
    this.Panel_TaxiShort = GameObject.Find("Panel_TaxiShort");
    this.Panel_TaxiShort.SetActive(false);
    this.Panel_PastHoldLine = GameObject.Find("Panel_PastHoldLine");
    this.Panel_PastHoldLine.SetActive(false);
    this.Panel_Takeoff = GameObject.Find("Panel_Takeoff");
    this.Panel_Takeoff.SetActive(false);
    this.Panel_Climbout = GameObject.Find("Panel_Climbout");
    this.Panel_Climbout.SetActive(false);
    // Finds the sun and the rain by their scene names. Rain starts at zero intensity and follows
    // the main camera.
    this.sun = GameObject.Find("Sun").GetComponent<Light>();
    this.rain = GameObject.Find("RainPrefab").GetComponent<RainScript>();
    this.rain.RainIntensity = 0.0f;
    this.rain.Camera = Camera.main;
    print("settingsHaveBeenSaved " + PlayerPrefs.GetInt("settingsHaveBeenSaved"));
  }

  /// <summary>
  /// Shows the popup for activePlane and does nothing during a replay. The horizontal slot depends
  /// on the click x relative to the screen width. With a width of 1000: x = 200 (below 300) gives
  /// 500, x = 400 (below 500) gives 670, x = 600 (below 700) gives 330, and x = 800 gives 500. The
  /// height is always 55 % unless control popups are hidden.
  /// </summary>
  public void openAircraftPanel(GameObject activePlane, bool openOnRightClick = false, float rightClickX = 400f, float rightClickY = 300f)
  {
    print("attempt to openAircraftPanel, aPanelIsOpen=" + GameManager.aPanelIsOpen);
    if (this.activeAirport.replaying)
      return;
    this.openOnRightClick = openOnRightClick;
    Vector2 innerPanelPosition = new Vector2(0.0f, 0.0f);
    float panelX;
    float panelY = Screen.height * 0.55f;
    if (rightClickX < Screen.width * 0.300000011920929)
      panelX = Screen.width * 0.5f;
    else if (rightClickX < Screen.width * 0.5)
      panelX = Screen.width * 0.67f;
    else if (rightClickX < Screen.width * 0.699999988079071)
      panelX = Screen.width * 0.33f;
    else
      panelX = Screen.width * 0.5f;
    // With hidden control popups the panel goes to 85 % of the width at a fixed y of 500, whatever
    // the click position was.
    if (GameManager.hideControlPopups)
    {
      panelX = Screen.width * 0.85f;
      panelY = 500f;
    }
    Vector2 panelPosition = new Vector2(panelX, panelY);
    // The computed position is applied only on right-click opens. Each panel's inner "Panel" child
    // is moved back to its parent's origin, and the panel itself is placed at the computed point.
    // Other opens leave the panels where they were last put.
    if (openOnRightClick)
    {
      this.listOfAllPanels = new List<GameObject>();
      GameObject[] panels = new GameObject[13]
      {
        this.Panel_Inbound,
        this.Panel_FinalApproach,
        this.Panel_GoAround,
        this.Panel_RunwayChange,
        this.Panel_LandingRoll,
        this.Panel_TaxiIn,
        this.Panel_Loading,
        this.Panel_RequestingTaxi,
        this.Panel_TaxiOut,
        this.Panel_TaxiShort,
        this.Panel_PastHoldLine,
        this.Panel_Takeoff,
        this.Panel_Climbout
      };
      this.listOfAllPanels.AddRange(panels);
      for (int index = 0; index < this.listOfAllPanels.Count; ++index)
      {
        this.listOfAllPanels[index].transform.Find("Panel").transform.localPosition = innerPanelPosition;
        this.listOfAllPanels[index].transform.position = panelPosition;
      }
    }
    // The selection flag and green tag are applied before the panelIsOpen check. A plane clicked
    // while another popup is open, or during the delay after one closed, is marked selected but
    // gets no panel.
    activePlane.GetComponent<Aircraft>().planeIsSelected = true;
    activePlane.GetComponent<Aircraft>().aircraftLabel.transform.Find("DataTagPanel/SuperText").GetComponent<Text>().color = Color.green;
    if (this.panelIsOpen)
      return;
    this.panelIsOpen = true;
    FlightPhase flightPhase = activePlane.GetComponent<Aircraft>().flightPhase;
    // From here Update and closeAircraftPanel act on this aircraft.
    this.aircraftWithOpenPanel = null;
    this.aircraftWithOpenPanel = activePlane.GetComponent<Aircraft>();
    Aircraft aircraft = activePlane.GetComponent<Aircraft>();
    // With the clickOn label setting, an aircraft's label is visible only while its popup is open;
    // closeAircraftPanel hides it again.
    if (this.aircraftWithOpenPanel != null && GameManager.aircraftLabelSetting == AicraftLabelSetting.clickOn)
      this.aircraftWithOpenPanel.aircraftLabel.SetActive(true);
    // At most one panel is shown, chosen by phase. A phase without a case shows nothing, although
    // panelIsOpen has already become true.
    switch (flightPhase)
    {
      case FlightPhase.downWind:
        // The panel is activated before its buttons are looked up, because GameObject.Find skips
        // inactive objects. Both speed buttons are re-enabled each time because the panel is
        // shared between aircraft. Then the one matching the current speed adjustment is disabled,
        // so the same request cannot be given twice.
        this.Panel_Inbound.SetActive(true);
        SetAircraftProperties.setRunwayChangeButtons(aircraft);
        GameObject.Find("Panel_Inbound/Panel/Faster").GetComponent<Button>().interactable = true;
        GameObject.Find("Panel_Inbound/Panel/Slower").GetComponent<Button>().interactable = true;
        // Kingston and Castlegar hide the Change Runway button. Transform.Find is used because it
        // also reaches inactive children.
        if (GameManager.airport == Airport.KingstonJamaica || GameManager.airport == Airport.Castlegar)
          this.Panel_Inbound.transform.Find("Panel/Change Runway").gameObject.SetActive(false);
        switch (aircraft.speedAdjustment)
        {
          case SpeedAdjustment.faster:
            GameObject.Find("Panel_Inbound/Panel/Faster").GetComponent<Button>().interactable = false;
            break;
          case SpeedAdjustment.slower:
            GameObject.Find("Panel_Inbound/Panel/Slower").GetComponent<Button>().interactable = false;
            break;
        }
        this.tempText = GameObject.Find("Panel_Inbound/Panel/Image/Text").GetComponent<Text>();
        this.tempText.text = aircraft.panelContent;
        break;
      // Base leg uses the same inbound panel and button rules as downwind.
      case FlightPhase.baseLeg:
        SetAircraftProperties.setRunwayChangeButtons(aircraft);
        this.Panel_Inbound.SetActive(true);
        GameObject.Find("Panel_Inbound/Panel/Faster").GetComponent<Button>().interactable = true;
        GameObject.Find("Panel_Inbound/Panel/Slower").GetComponent<Button>().interactable = true;
        if (GameManager.airport == Airport.KingstonJamaica || GameManager.airport == Airport.Castlegar)
          this.Panel_Inbound.transform.Find("Panel/Change Runway").gameObject.SetActive(false);
        switch (aircraft.speedAdjustment)
        {
          case SpeedAdjustment.faster:
            GameObject.Find("Panel_Inbound/Panel/Faster").GetComponent<Button>().interactable = false;
            break;
          case SpeedAdjustment.slower:
            GameObject.Find("Panel_Inbound/Panel/Slower").GetComponent<Button>().interactable = false;
            break;
        }
        this.tempText = GameObject.Find("Panel_Inbound/Panel/Image/Text").GetComponent<Text>();
        this.tempText.text = aircraft.panelContent;
        break;
      // Final has its own panel but follows the same speed-button rule as downwind.
      case FlightPhase.final:
        SetAircraftProperties.setRunwayChangeButtons(aircraft);
        this.Panel_FinalApproach.SetActive(true);
        GameObject.Find("Panel_FinalApproach/Panel/Faster").GetComponent<Button>().interactable = true;
        GameObject.Find("Panel_FinalApproach/Panel/Slower").GetComponent<Button>().interactable = true;
        switch (aircraft.speedAdjustment)
        {
          case SpeedAdjustment.faster:
            GameObject.Find("Panel_FinalApproach/Panel/Faster").GetComponent<Button>().interactable = false;
            break;
          case SpeedAdjustment.slower:
            GameObject.Find("Panel_FinalApproach/Panel/Slower").GetComponent<Button>().interactable = false;
            break;
        }
        this.tempText = GameObject.Find("Panel_FinalApproach/Panel/Image/Text").GetComponent<Text>();
        this.tempText.text = aircraft.panelContent;
        break;
      // Flare shares the landing-roll panel. ExpediteOff is disabled once the aircraft is already
      // expediting.
      case FlightPhase.flare:
      case FlightPhase.landingRoll:
        this.Panel_LandingRoll.SetActive(true);
        this.tempText = GameObject.Find("Panel_LandingRoll/Panel/Image/Text").GetComponent<Text>();
        GameObject.Find("Panel_LandingRoll/Panel/ExpediteOff").GetComponent<Button>().interactable = true;
        if (aircraft.expeditingOff)
          GameObject.Find("Panel_LandingRoll/Panel/ExpediteOff").GetComponent<Button>().interactable = false;
        this.tempText.text = aircraft.panelContent;
        break;
      // The trafficJam notice is hidden first and then shown only when the aircraft is giving way
      // to another aircraft that is not itself taxiing in. That aircraft is found at index
      // stopForTraffic in the airport's aircraft list.
      case FlightPhase.taxiIn:
        this.Panel_TaxiIn.SetActive(true);
        this.tempText = GameObject.Find("Panel_TaxiIn/Panel/Image/Text").GetComponent<Text>();
        this.Panel_TaxiIn.transform.Find("Panel/trafficJam").gameObject.SetActive(false);
        this.tempText.text = aircraft.panelContent;
        if (!aircraft.givingWay || aircraft.airportScript.aircraftScriptList[aircraft.stopForTraffic].flightPhase == FlightPhase.taxiIn)
          break;
        this.Panel_TaxiIn.transform.Find("Panel/trafficJam").gameObject.SetActive(true);
        break;
      case FlightPhase.loading:
        this.Panel_Loading.SetActive(true);
        this.tempText = GameObject.Find("Panel_Loading/Panel/Image/Text").GetComponent<Text>();
        this.tempText.text = aircraft.panelContent;
        break;
      case FlightPhase.requestingTaxi:
        this.requestingTaxi(aircraft);
        break;
      case FlightPhase.goAround:
        SetAircraftProperties.setRunwayChangeButtons(aircraft);
        this.Panel_GoAround.SetActive(true);
        this.tempText = GameObject.Find("Panel_GoAround/Panel/Image/Text").GetComponent<Text>();
        this.tempText.text = aircraft.panelContent;
        break;
      // Runway labels are filled per airport: only A at Kingston, Castlegar, Gibraltar and San
      // Diego; A and B at LaGuardia and Vancouver; A to C at Toronto Island, Rocky Mountain,
      // Boston and Seattle; A to D at Los Angeles and Dallas. Los Angeles also hides pilotCam.
      case FlightPhase.runwayChange:
        SetAircraftProperties.setRunwayChangeButtons(aircraft);
        this.Panel_RunwayChange.SetActive(true);
        this.tempText = GameObject.Find("Panel_RunwayChange/Panel/Image/Text").GetComponent<Text>();
        this.tempText.text = aircraft.panelContent;
        switch (GameManager.airport)
        {
          case Airport.KingstonJamaica:
            GameObject.Find("Panel_RunwayChange/Panel/runwayA/Text").GetComponent<Text>().text = aircraft.buttonAContent;
            break;
          case Airport.TorontoIsland:
          case Airport.RockyMountain:
          case Airport.Boston:
            GameObject.Find("Panel_RunwayChange/Panel/runwayA/Text").GetComponent<Text>().text = aircraft.buttonAContent;
            GameObject.Find("Panel_RunwayChange/Panel/runwayB/Text").GetComponent<Text>().text = aircraft.buttonBContent;
            GameObject.Find("Panel_RunwayChange/Panel/runwayC/Text").GetComponent<Text>().text = aircraft.buttonCContent;
            break;
          case Airport.LosAngeles:
            this.Panel_RunwayChange.transform.Find("Panel/pilotCam").gameObject.SetActive(false);
            GameObject.Find("Panel_RunwayChange/Panel/runwayA/Text").GetComponent<Text>().text = aircraft.buttonAContent;
            GameObject.Find("Panel_RunwayChange/Panel/runwayB/Text").GetComponent<Text>().text = aircraft.buttonBContent;
            GameObject.Find("Panel_RunwayChange/Panel/runwayC/Text").GetComponent<Text>().text = aircraft.buttonCContent;
            GameObject.Find("Panel_RunwayChange/Panel/runwayD/Text").GetComponent<Text>().text = aircraft.buttonDContent;
            break;
          case Airport.LaGuardia:
            GameObject.Find("Panel_RunwayChange/Panel/runwayA/Text").GetComponent<Text>().text = aircraft.buttonAContent;
            GameObject.Find("Panel_RunwayChange/Panel/runwayB/Text").GetComponent<Text>().text = aircraft.buttonBContent;
            break;
          case Airport.Vancouver:
            GameObject.Find("Panel_RunwayChange/Panel/runwayA/Text").GetComponent<Text>().text = aircraft.buttonAContent;
            GameObject.Find("Panel_RunwayChange/Panel/runwayB/Text").GetComponent<Text>().text = aircraft.buttonBContent;
            break;
          case Airport.Castlegar:
            GameObject.Find("Panel_RunwayChange/Panel/runwayA/Text").GetComponent<Text>().text = aircraft.buttonAContent;
            break;
          case Airport.Seattle:
            GameObject.Find("Panel_RunwayChange/Panel/runwayA/Text").GetComponent<Text>().text = aircraft.buttonAContent;
            GameObject.Find("Panel_RunwayChange/Panel/runwayB/Text").GetComponent<Text>().text = aircraft.buttonBContent;
            GameObject.Find("Panel_RunwayChange/Panel/runwayC/Text").GetComponent<Text>().text = aircraft.buttonCContent;
            break;
          case Airport.Gibraltar:
            GameObject.Find("Panel_RunwayChange/Panel/runwayA/Text").GetComponent<Text>().text = aircraft.buttonAContent;
            break;
          case Airport.SanDiego:
            GameObject.Find("Panel_RunwayChange/Panel/runwayA/Text").GetComponent<Text>().text = aircraft.buttonAContent;
            break;
          case Airport.Dallas:
            GameObject.Find("Panel_RunwayChange/Panel/runwayA/Text").GetComponent<Text>().text = aircraft.buttonAContent;
            GameObject.Find("Panel_RunwayChange/Panel/runwayB/Text").GetComponent<Text>().text = aircraft.buttonBContent;
            GameObject.Find("Panel_RunwayChange/Panel/runwayC/Text").GetComponent<Text>().text = aircraft.buttonCContent;
            GameObject.Find("Panel_RunwayChange/Panel/runwayD/Text").GetComponent<Text>().text = aircraft.buttonDContent;
            break;
        }
        break;
      // When the aircraft has a path and none of its twelve pushback stops has expired, a taxiOut
      // aircraft gets the requesting-taxi panel instead. At Castlegar and Kingston it falls
      // through to the normal taxi-out panel. The break inside the if leaves the whole switch.
      case FlightPhase.taxiOut:
        if (aircraft.aircraftPath != null && !aircraft.aircraftPath.pushbackStop1.expired && (!aircraft.aircraftPath.pushbackStop2.expired && !aircraft.aircraftPath.pushbackStop3.expired) && (!aircraft.aircraftPath.pushbackStop4.expired && !aircraft.aircraftPath.pushbackStop5.expired && (!aircraft.aircraftPath.pushbackStop6.expired && !aircraft.aircraftPath.pushbackStop7.expired) && (!aircraft.aircraftPath.pushbackStop8.expired && !aircraft.aircraftPath.pushbackStop9.expired && !aircraft.aircraftPath.pushbackStop10.expired)) && (!aircraft.aircraftPath.pushbackStop11.expired && !aircraft.aircraftPath.pushbackStop12.expired))
        {
          Debug.Log(GameManager.airport);
          if (GameManager.airport != Airport.Castlegar && GameManager.airport != Airport.KingstonJamaica)
          {
            this.requestingTaxi(aircraft);
            break;
          }
        }
        // All four instruction buttons are enabled first; the switch below then disables only the
        // one for the instruction the aircraft already holds.
        this.Panel_TaxiOut.SetActive(true);
        this.tempText = GameObject.Find("Panel_TaxiOut/Panel/Image/Text").GetComponent<Text>();
        this.tempText.text = aircraft.panelContent;
        GameObject.Find("Panel_TaxiOut/Panel/HoldShort").GetComponent<Button>().interactable = true;
        GameObject.Find("Panel_TaxiOut/Panel/LineUp").GetComponent<Button>().interactable = true;
        GameObject.Find("Panel_TaxiOut/Panel/TakeOff").GetComponent<Button>().interactable = true;
        GameObject.Find("Panel_TaxiOut/Panel/iTakeOff").GetComponent<Button>().interactable = true;
        GameObject.Find("Panel_TaxiOut/Panel/TakeOff").GetComponent<Button>().interactable = true;
        switch (aircraft.instruction)
        {
          case Instruction.holdShort:
            GameObject.Find("Panel_TaxiOut/Panel/HoldShort").GetComponent<Button>().interactable = false;
            break;
          case Instruction.lineUp:
            GameObject.Find("Panel_TaxiOut/Panel/LineUp").GetComponent<Button>().interactable = false;
            break;
          // A takeoff instruction disables iTakeOff when an immediate takeoff was assigned, and
          // disables the plain TakeOff button otherwise.
          case Instruction.takeoff:
            if (aircraft.immediateTakeoffAssigned)
            {
              GameObject.Find("Panel_TaxiOut/Panel/iTakeOff").GetComponent<Button>().interactable = false;
              break;
            }
            GameObject.Find("Panel_TaxiOut/Panel/TakeOff").GetComponent<Button>().interactable = false;
            break;
        }
        break;
      case FlightPhase.taxiShort:
        // Uses the same pushback test as taxiOut, but it applies only to departures.
        if (aircraft.aircraftPath != null && aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure && (!aircraft.aircraftPath.pushbackStop1.expired && !aircraft.aircraftPath.pushbackStop2.expired && (!aircraft.aircraftPath.pushbackStop3.expired && !aircraft.aircraftPath.pushbackStop4.expired) && (!aircraft.aircraftPath.pushbackStop5.expired && !aircraft.aircraftPath.pushbackStop6.expired && (!aircraft.aircraftPath.pushbackStop7.expired && !aircraft.aircraftPath.pushbackStop8.expired) && (!aircraft.aircraftPath.pushbackStop9.expired && !aircraft.aircraftPath.pushbackStop10.expired && !aircraft.aircraftPath.pushbackStop11.expired))) && !aircraft.aircraftPath.pushbackStop12.expired)
        {
          Debug.Log(GameManager.airport);
          if (GameManager.airport != Airport.Castlegar && GameManager.airport != Airport.KingstonJamaica)
          {
            this.requestingTaxi(aircraft);
            break;
          }
        }
        this.Panel_TaxiShort.SetActive(true);
        this.tempText = GameObject.Find("Panel_TaxiShort/Panel/Image/Text").GetComponent<Text>();
        this.tempText.text = aircraft.panelContent;
        break;
      // Past the hold line only line-up and takeoff remain; the current instruction's button is
      // disabled as in taxi-out.
      case FlightPhase.pastHoldLine:
        this.Panel_PastHoldLine.SetActive(true);
        this.tempText = GameObject.Find("Panel_PastHoldLine/Panel/Image/Text").GetComponent<Text>();
        this.tempText.text = aircraft.panelContent;
        GameObject.Find("Panel_PastHoldLine/Panel/LineUp").GetComponent<Button>().interactable = true;
        GameObject.Find("Panel_PastHoldLine/Panel/TakeOff").GetComponent<Button>().interactable = true;
        switch (aircraft.instruction)
        {
          case Instruction.lineUp:
            GameObject.Find("Panel_PastHoldLine/Panel/LineUp").GetComponent<Button>().interactable = false;
            break;
          case Instruction.takeoff:
            GameObject.Find("Panel_PastHoldLine/Panel/TakeOff").GetComponent<Button>().interactable = false;
            break;
        }
        break;
      // Abort stays enabled up to a speed of 110 and is disabled above it. For example, a speed of
      // 110 keeps it enabled and 111 disables it.
      case FlightPhase.takeoff:
        this.Panel_Takeoff.SetActive(true);
        this.tempText = GameObject.Find("Panel_Takeoff/Panel/Image/Text").GetComponent<Text>();
        this.tempText.text = aircraft.panelContent;
        GameObject.Find("Panel_Takeoff/Panel/Abort").GetComponent<Button>().interactable = true;
        if (aircraft.speed <= 110f)
          break;
        GameObject.Find("Panel_Takeoff/Panel/Abort").GetComponent<Button>().interactable = false;
        break;
      // Rotate shares the climbout panel, which only shows text.
      case FlightPhase.rotate:
      case FlightPhase.climbout:
        this.Panel_Climbout.SetActive(true);
        this.tempText = GameObject.Find("Panel_Climbout/Panel/Image/Text").GetComponent<Text>();
        this.tempText.text = aircraft.panelContent;
        break;
    }
  }

  /// <summary>
  /// Shows the requesting-taxi panel and fills its runway labels per airport, using the same button
  /// counts as the runway-change panel. It is reached from the requestingTaxi phase, and also from
  /// taxiOut or taxiShort while none of the aircraft's pushback stops has expired.
  /// </summary>
  private void requestingTaxi(Aircraft ac)
  {
    SetAircraftProperties.setRequestingTaxiButtons(ac);
    this.Panel_RequestingTaxi.SetActive(true);
    this.tempText = GameObject.Find("Panel_RequestingTaxi/Panel/Image/Text").GetComponent<Text>();
    this.tempText.text = ac.panelContent;
    switch (GameManager.airport)
    {
      case Airport.KingstonJamaica:
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayA/Text").GetComponent<Text>().text = ac.buttonAContent;
        break;
      case Airport.TorontoIsland:
      case Airport.RockyMountain:
      case Airport.Boston:
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayA/Text").GetComponent<Text>().text = ac.buttonAContent;
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayB/Text").GetComponent<Text>().text = ac.buttonBContent;
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayC/Text").GetComponent<Text>().text = ac.buttonCContent;
        break;
      case Airport.LosAngeles:
        // At Los Angeles, buttons A and D are re-enabled on each open and then hidden under
        // PatternA for gates 1, 2, 3, 7, 8 and 9; a gate-7 aircraft then sees only B and C. Their
        // labels are set through Transform.Find, which still finds them after they are hidden.
        this.Panel_RequestingTaxi.transform.Find("Panel/pilotCam").gameObject.SetActive(false);
        this.Panel_RequestingTaxi.transform.Find("Panel/runwayA").gameObject.SetActive(true);
        this.Panel_RequestingTaxi.transform.Find("Panel/runwayD").gameObject.SetActive(true);
        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA && (ac.gate == 1 || ac.gate == 2 || (ac.gate == 3 || ac.gate == 7) || (ac.gate == 8 || ac.gate == 9)))
        {
          this.Panel_RequestingTaxi.transform.Find("Panel/runwayA").gameObject.SetActive(false);
          this.Panel_RequestingTaxi.transform.Find("Panel/runwayD").gameObject.SetActive(false);
        }
        this.Panel_RequestingTaxi.transform.Find("Panel/runwayA/Text").GetComponent<Text>().text = ac.buttonAContent;
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayB/Text").GetComponent<Text>().text = ac.buttonBContent;
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayC/Text").GetComponent<Text>().text = ac.buttonCContent;
        this.Panel_RequestingTaxi.transform.Find("Panel/runwayD/Text").GetComponent<Text>().text = ac.buttonDContent;
        break;
      case Airport.LaGuardia:
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayA/Text").GetComponent<Text>().text = ac.buttonAContent;
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayB/Text").GetComponent<Text>().text = ac.buttonBContent;
        break;
      case Airport.Vancouver:
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayA/Text").GetComponent<Text>().text = ac.buttonAContent;
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayB/Text").GetComponent<Text>().text = ac.buttonBContent;
        break;
      case Airport.Castlegar:
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayA/Text").GetComponent<Text>().text = ac.buttonAContent;
        break;
      case Airport.Seattle:
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayA/Text").GetComponent<Text>().text = ac.buttonAContent;
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayB/Text").GetComponent<Text>().text = ac.buttonBContent;
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayC/Text").GetComponent<Text>().text = ac.buttonCContent;
        break;
      case Airport.Gibraltar:
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayA/Text").GetComponent<Text>().text = ac.buttonAContent;
        break;
      case Airport.SanDiego:
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayA/Text").GetComponent<Text>().text = ac.buttonAContent;
        break;
      case Airport.Dallas:
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayA/Text").GetComponent<Text>().text = ac.buttonAContent;
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayB/Text").GetComponent<Text>().text = ac.buttonBContent;
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayC/Text").GetComponent<Text>().text = ac.buttonCContent;
        GameObject.Find("Panel_RequestingTaxi/Panel/runwayD/Text").GetComponent<Text>().text = ac.buttonDContent;
        break;
    }
  }

  /// <summary>
  /// Ends the popup for the current aircraft: it clears the shared flags, undoes the selection and
  /// label changes made by openAircraftPanel, and hides all panels.
  /// </summary>
  public void closeAircraftPanel()
  {
    GameManager.aPanelIsOpen = false;
    this.openedPanelByRadar = false;
    // Undoes the click-on label display from openAircraftPanel before the aircraft reference is
    // cleared below.
    if (this.aircraftWithOpenPanel != null && GameManager.aircraftLabelSetting == AicraftLabelSetting.clickOn)
      this.aircraftWithOpenPanel.aircraftLabel.SetActive(false);
    if (this.aircraftWithOpenPanel != null)
    {
      // Reverses the green tag and the selection flag set on open.
      this.aircraftWithOpenPanel.aircraftLabel.transform.Find("DataTagPanel/SuperText").GetComponent<Text>().color = Color.white;
      this.aircraftWithOpenPanel.GetComponent<Aircraft>().planeIsSelected = false;
    }
    this.aircraftWithOpenPanel = null;
    // All thirteen panels are hidden, because nothing records which single one was shown.
    this.Panel_Inbound.SetActive(false);
    this.Panel_FinalApproach.SetActive(false);
    this.Panel_GoAround.SetActive(false);
    this.Panel_RunwayChange.SetActive(false);
    this.Panel_LandingRoll.SetActive(false);
    this.Panel_TaxiIn.SetActive(false);
    this.Panel_Loading.SetActive(false);
    this.Panel_RequestingTaxi.SetActive(false);
    this.Panel_TaxiOut.SetActive(false);
    this.Panel_TaxiShort.SetActive(false);
    this.Panel_PastHoldLine.SetActive(false);
    this.Panel_Takeoff.SetActive(false);
    this.Panel_Climbout.SetActive(false);
    // panelIsOpen stays true for another eighth of a second. Until then, openAircraftPanel only
    // marks clicked planes as selected.
    this.Invoke("setPanelIsOpenFalse", 0.125f);
    // Only a right-click open built listOfAllPanels, so only then is it cleared.
    if (!this.openOnRightClick)
      return;
    this.listOfAllPanels.Clear();
    this.listOfAllPanels = null;
    this.openOnRightClick = false;
  }

  /// <summary>
  /// Rebuilds the popup so its text and buttons match the aircraft's new state. It does nothing
  /// unless a popup is open and belongs to the same aircraft, compared by arrayPos.
  /// </summary>
  public void refreshPanel(GameObject aircraftToRefresh)
  {
    if (!this.panelIsOpen)
      return;
    Aircraft aircraft = aircraftToRefresh.GetComponent<Aircraft>();
    if (this.aircraftWithOpenPanel == null || this.aircraftWithOpenPanel.arrayPos != aircraft.arrayPos)
      return;
    // The GameObject is stored first, because closeAircraftPanel sets aircraftWithOpenPanel to
    // null.
    this.aircraftWithPanelToBeRefreshed = this.aircraftWithOpenPanel.gameObject;
    this.closeAircraftPanel();
    // The reopen is scheduled with the same delay of 0.125 seconds that closeAircraftPanel uses
    // before clearing panelIsOpen.
    this.Invoke("refreshPanelAfterDelay", 0.125f);
  }

  private void refreshPanelAfterDelay()
  {
    // Reopens as an ordinary open with the default click position. openOnRightClick is false, so
    // the panels keep their current positions.
    this.openAircraftPanel(this.aircraftWithPanelToBeRefreshed, false, 400f, 300f);
  }

  /// <summary>
  /// Runs by name through Invoke from closeAircraftPanel, and is what allows openAircraftPanel to
  /// show a panel again.
  /// </summary>
  private void setPanelIsOpenFalse()
  {
    this.panelIsOpen = false;
  }
}
