/*
 * Simulates one aircraft in the tower game, from approach to landing, the gate and back out to
 * departure. Each unpaused frame, Update moves the aircraft's screen tag and charges waiting time
 * against satisfaction and score. Unless the aircraft is held for traffic, it then moves along its
 * heading and eases pitch, bank, heading, speed, altitude and engine sound toward targets that
 * depend on flightPhase, rebuilds the tag text and records a replay frame. Player commands rewrite
 * those targets, swap the AircraftPath component that supplies waypoints, and queue radio calls
 * through Sounds. The public fields are shared state used with Main, AirportScript and the path,
 * and aircraftLabel and airportScript must be assigned before Start and Update run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//-------------------------------
// Manage aircraft appearance and behaviour in response to player actions.

public class Aircraft : MonoBehaviour
{
    /// <summary>
    /// Type text shown on the data tag after the runway line and before the rounded speed.
    /// </summary>
    public string typeOfPlane = "test";
    /// <summary>
    /// Chooses the type-specific branches for taxi speeds, pushback handling, touchdown sounds and
    /// trails.
    /// </summary>
    [NonSerialized] public AircraftType aircraftType = AircraftType.B747;
    /// <summary>
    /// Holds up to the 500 most recent world positions, one per moving frame. It stays
    /// index-aligned with replayRotationList so replayCoroutine can read both lists with one index.
    /// </summary>
    public List<Vector3> replayPositionList = new List<Vector3>();
    public List<Quaternion> replayRotationList = new List<Quaternion>();
    [NonSerialized] public float runwayAlignment = 360;
    /// <summary>
    /// Pitch target in Unity Euler degrees on a 0–360 scale, where values below 360 tilt the nose
    /// up; 350 is ten degrees nose-up.
    /// </summary>
    [NonSerialized] public float pitchAssigned = 350;
    /// <summary>
    /// Yaw target in degrees that adjustHeading turns toward by the shorter way around the circle.
    /// </summary>
    [NonSerialized] public float headingAssigned = 10;
    /// <summary>
    /// Direction used by moveForward: 0 moves along +z and 90 along +x. adjustHeading rewrites it
    /// from the transform every moving frame.
    /// </summary>
    [NonSerialized] public float heading = 10;
    [NonSerialized] public float arrivalSpeed = 160;
    [NonSerialized] public float taxiSpeed = 20;
    [NonSerialized] public float departureSpeed = 180;
    /// <summary>
    /// Ground speed in world units per second along heading. Negative values move the aircraft
    /// backwards, and Update allows values below -5 only while pushback is set.
    /// </summary>
    [NonSerialized] public float speed = 160;
    /// <summary>
    /// Speed targets used by the speed commands: normal is the middle step, max is the faster step
    /// and min is the slower step.
    /// </summary>
    [NonSerialized] public float normalSpeed = 160;
    [NonSerialized] public float maxSpeed = 200;
    [NonSerialized] public float minSpeed = 120;
    /// <summary>
    /// Target that adjustSpeed approaches at accelerationRate or decelerationRate, snapping once
    /// within 0.5.
    /// </summary>
    [NonSerialized] public float speedAssigned = 160;
    /// <summary>
    /// Lower bound on verticalSpeed. Flare sets it to -6, touchdown to 4, and resetAircraft
    /// restores -15.
    /// </summary>
    [NonSerialized] public float descentSpeed = -15;
    /// <summary>
    /// Upper bound on verticalSpeed while climbing in the climb phases and on downwind.
    /// </summary>
    [NonSerialized] public float climbSpeed = 30;
    /// <summary>
    /// How fast the yaw rate may change, in degrees per second per second. adjustHeading sets it
    /// per phase.
    /// </summary>
    [NonSerialized] public float maxYRotationSpeed = 8;
    /// <summary>
    /// Speed gained per second while below speedAssigned.
    /// </summary>
    [NonSerialized] public float accelerationRate = 6;
    /// <summary>
    /// The deceleration rates pair with the speed steps: normal for normalSpeed, max with the
    /// faster step and min with the slower step. decelerationRate holds whichever is current.
    /// </summary>
    [NonSerialized] public float normalDecelerationRate = 7;
    [NonSerialized] public float maxDecelerationRate = 14;
    [NonSerialized] public float minDecelerationRate = 5;
    [NonSerialized] public float decelerationRate = 7;
    /// <summary>
    /// Cap on the yaw rate in degrees per second. adjustHeading recomputes it every moving frame,
    /// so values set by commands matter only for ground turns between those updates.
    /// </summary>
    [NonSerialized] public float turnSpeed = 10;
    /// <summary>
    /// Cleared by touchdown so it runs once per landing, and set again by resetAircraft. Bank
    /// levelling and the ground checks also read it.
    /// </summary>
    [NonSerialized] public bool airborne = true;
    /// <summary>
    /// Height gained per world unit of horizontal distance from the threshold, used to build the
    /// glide path target on base and final.
    /// </summary>
    [NonSerialized] public float glideSlope = 0.14545f;
    /// <summary>
    /// -1 means not stopped. Any other value freezes movement and the tag update in Update and
    /// counts as waiting in delayConsequence.
    /// </summary>
    [NonSerialized] public int stopForTraffic = -1;
    /// <summary>
    /// Uses -1 as its cleared value, which resetAircraft restores.
    /// </summary>
    [NonSerialized] public int holdingAircraft = -1;
    [NonSerialized] public float conflictDistance = 55;
    [NonSerialized] public float bumpConflictDistance = 55;
    /// <summary>
    /// Runway text inserted into the tag, the panel sentence and radio calls.
    /// </summary>
    [NonSerialized] public string runwayUsing = "99C";
    /// <summary>
    /// Runway text used for crossings in the taxiShort tag, the panel and hold or cross radio
    /// calls.
    /// </summary>
    [NonSerialized] public string runwayCrossing = "99C";
    [NonSerialized] public string runwayCrossing2 = "99C";
    [NonSerialized] public string runwayCrossing3 = "99C";
    /// <summary>
    /// Indexed by gate - 1, so gate numbers start at 1. jeepList, tankerList and cargoTruckList
    /// share this indexing.
    /// </summary>
    public List<GameObject> gateList = new List<GameObject>();
    public List<GameObject> jeepList = new List<GameObject>();
    public List<GameObject> tankerList = new List<GameObject>();
    public List<GameObject> cargoTruckList = new List<GameObject>();
    /// <summary>
    /// Goal for audioSource.pitch, eased toward by adjustSoundPitch.
    /// </summary>
    [NonSerialized] public float targetSoundPitch = 1.0f;
    /// <summary>
    /// Lerp factor per second for pitch. At 0.3 and 60 fps each frame closes 0.5% of the remaining
    /// gap.
    /// </summary>
    [NonSerialized] public float smoothTargetSoundPitch = 0.3f;
    /// <summary>
    /// Eased volume before scaling by the global sound volume. targetSoundVolume is its goal.
    /// </summary>
    [NonSerialized] public float baseSoundVolume = 0.4f;
    [NonSerialized] public float targetSoundVolume = 0.4f;
    [NonSerialized] public float smoothTargetSoundVolume = 0.2f;
    [NonSerialized] public Vector3 noseWheelOffset = new Vector3(0,0,0);
    /// <summary>
    /// Added to the game score at touchdown. Waiting drains it by 10 per second down to a floor of
    /// 200, and removeExpiredAircraft resets it to 1000.
    /// </summary>
    [NonSerialized] public float aircraftScore = 1000;
    /// <summary>
    /// Status sentence for the aircraft panel, rebuilt each moving frame by
    /// updateAircraftTagAndPanel.
    /// </summary>
    [NonSerialized] public string panelContent = "Test";
    [NonSerialized] public string buttonAContent = "Test";
    [NonSerialized] public string buttonBContent = "Test";
    [NonSerialized] public string buttonCContent = "Test";
    [NonSerialized] public string buttonDContent = "Test";
    /// <summary>
    /// Start overwrites this with airline plus a random number.
    /// </summary>
    [NonSerialized] public string callsign = "FLT456";
    /// <summary>
    /// Radio voice passed to every transmissionQueue call. Start picks it at random.
    /// </summary>
    [NonSerialized] public int voice = 1;
    [NonSerialized] public string airline = "test";




    public float scaler = 1;
    public Vector3 airportPosition = new Vector3(0,0,0);
    /// <summary>
    /// Set when a doomed aircraft reaches the ground, and cleared by resetAircraft.
    /// </summary>
    public bool crashing = false;
    public float runwayExcursionHeading = 0;

    /// <summary>
    /// Checked by adjustSpeed (a medical issue skips chutes) and by crashLanding to pick the news
    /// text.
    /// </summary>
    public EmergencyType currentEmergency = EmergencyType.none;
    public bool emergencyInEffect;
    /// <summary>
    /// When set and the aircraft comes to a stop, adjustSpeed disables the aircraft, dispatches
    /// both fire trucks and clears this flag, so the response runs once.
    /// </summary>
    public bool groundAssistanceRequired;
    public bool planeIsSelected;
    public bool finishedPushbackTurns;
    public Canvas aircraftLabelCanvas;
    public Image dataTagPanelBox;
    public GameObject tagLineDown;
    public GameObject tagLineLeft;
    public GameObject tagLineRight;
    /// <summary>
    /// Tracks the gate door so assignTaxi toggles it only once. arrivedAtGate clears it when
    /// closing the door.
    /// </summary>
    public bool gateOpen;
    public Vector3 replaySavedPosition;
    public Quaternion replaySavedLocalRotation;
    /// <summary>
    /// Decides whether the end of replayCoroutine asks airportScript to stage a replay crash.
    /// </summary>
    public bool enabledForReplay;
    public TrailRenderer trailRenderer1;
    public TrailRenderer trailRenderer2;
    public bool fireFighter;
    public bool showAlternateTagInfo;
    /// <summary>
    /// Horizontal distance to the path threshold, recomputed each moving frame in adjustAltitude
    /// and read by the tag and glide path code.
    /// </summary>
    public float distanceToThreshold;
    /// <summary>
    /// Together with distanceToExitAtDelayDecelerationPoint, this feeds the landing roll speed ramp
    /// in adjustSpeed. Neither is written in this class.
    /// </summary>
    public float thresholdCrossingSpeed;
    public float distanceToExitAtDelayDecelerationPoint;
    public int departureRunway;
    public Main main;
    public AirportScript airportScript;
    public AircraftPath aircraftPath;
    public FlightPhase flightPhase;
    [NonSerialized] public GameObject aircraftLabel;
    public Text aircraftLabelText;
    public Text aircraftLabelEmrText;
    /// <summary>
    /// Time.time when the aircraft became ready for taxi.
    /// </summary>
    [NonSerialized] public float timeStartedWaitingAtGate;
    /// <summary>
    /// Phase in effect when a go-around was commanded. assignArrivalRunway skips its shortcut when
    /// this is final, and resetAircraft sets it to climbout.
    /// </summary>
    [NonSerialized] public FlightPhase flightPhaseAtGoAround;
    /// <summary>
    /// Raises the airborne turn cap and yaw ramp in adjustHeading. touchdown and resetAircraft
    /// clear it.
    /// </summary>
    [NonSerialized] public bool turningSteeplyForRunwayChange;
    /// <summary>
    /// Set by Start so that resetAircraft calls Start only when it has not yet run.
    /// </summary>
    [NonSerialized] public bool initializeAircraft;
    [NonSerialized] public int arrayPos;
    /// <summary>
    /// Gate number from 1 upward, used as list index gate - 1. 0 means no gate is held.
    /// </summary>
    [NonSerialized] public int gate;
    /// <summary>
    /// 1 is shown as NORTH, and any other value as SOUTH.
    /// </summary>
    [NonSerialized] public int apron;
    [NonSerialized] public ArrivalOrDeparture arrivalOrDeparture;
    [NonSerialized] public Instruction instruction;
    [NonSerialized] public float elevation;
    [NonSerialized] public bool changingRunways;
    [NonSerialized] public bool pushback;
    [NonSerialized] public bool parked;
    /// <summary>
    /// Roll target in degrees: 330 while turning one way, 30 the other, 0 when level.
    /// </summary>
    [NonSerialized] public float bankAssigned;
    [NonSerialized] public float altitudeAssigned;
    [NonSerialized] public SpeedAdjustment speedAdjustment;
    /// <summary>
    /// Vertical speed in world units per second, applied as a world-space translation at the end of
    /// adjustAltitude.
    /// </summary>
    [NonSerialized] public float verticalSpeed;
    /// <summary>
    /// Signed yaw rate in degrees per second. It ramps toward ±turnSpeed and is reset when the
    /// heading is reached.
    /// </summary>
    [NonSerialized] public float currentYRotationSpeed;
    [NonSerialized] public float headingAssignedBeforeGivingWay;
    [NonSerialized] public bool givingWay;
    [NonSerialized] public bool crashed;
    /// <summary>
    /// Target propeller spin: 1440 when engines run at departure or ready time, 0 when parked.
    /// </summary>
    [NonSerialized] public float targetPropSpeed;
    [NonSerialized] public JeepMotion jeepMotion;
    [NonSerialized] public VehicleMotion vehicleMotion;
    public AudioSource audioSource;
    [NonSerialized] public RectTransform aircraftLabelRectTrans;
    [NonSerialized] public float gateAngle;
    public Sounds sounds;
    /// <summary>
    /// Cached "radar" child found in Start. flattenRadar rewrites its angles and resetAircraft
    /// reactivates it.
    /// </summary>
    [NonSerialized] private GameObject aircraftRadar;
    /// <summary>
    /// Raises the ground turn cap from 20 to 28 in adjustHeading.
    /// </summary>
    [NonSerialized] public bool immediateTakeoffAssigned;
    public bool taxiAnyway;
    [NonSerialized] public ArrowDirection arrowDirection;
    public bool updatePathDisplay;
    /// <summary>
    /// Set when the three-minute emergency timer expires before final.
    /// </summary>
    public bool emergencyExplodeOnImpact;

    /// <summary>
    /// Starts a 180-second countdown by method name, so renaming the target method breaks it.
    /// </summary>
    public void emergency3MinuteCrashTimer()
    {
        Invoke("emergency3MinuteCrashTimerComplete", 180);

    }

    public void emergency3MinuteCrashTimerComplete()
    {
        // Fires only if the path's final3 waypoint has not yet expired. The doomed phase then
        // pitches the aircraft down at -50 units per second until it crashes.
        if (aircraftPath.final3.expired == false)
        {
            airportScript.displayAchievementNotification(callsign + " is going down!  Oh no!", false);
            emergencyExplodeOnImpact = true;
            flightPhase = FlightPhase.doomed;
        }
    }

    // Start is called before the first frame update
    void Start()
    {

        // Caches the tag's canvas, pointer lines, box and text fields. aircraftLabel must already
        // be assigned, and the lines must be found before changeArrowDirection uses them.
        aircraftLabelCanvas = aircraftLabel.GetComponent<Canvas>();
        tagLineDown = aircraftLabel.transform.Find("DataTagPanel/line_down").gameObject;
        tagLineLeft = aircraftLabel.transform.Find("DataTagPanel/line_left").gameObject;
        tagLineRight = aircraftLabel.transform.Find("DataTagPanel/line_right").gameObject;
        changeArrowDirection(ArrowDirection.down);
        dataTagPanelBox = aircraftLabel.transform.Find("DataTagPanel/box").GetComponent<Image>();
        initializeAircraft = true;
        main = GameObject.Find("main").GetComponent<Main>(); //find the main game object, and get the Main component
        aircraftLabelText = aircraftLabel.transform.Find("DataTagPanel/SuperText").GetComponent<Text>();
        aircraftLabelEmrText = aircraftLabel.transform.Find("DataTagPanel/EmrText").GetComponent<Text>();
        aircraftLabelEmrText.text = "";
        // The altitude target starts at field elevation. adjustAltitude replaces it per phase from
        // the first moving frame.
        altitudeAssigned = elevation;
        headingAssignedBeforeGivingWay = headingAssigned;



        audioSource = GetComponent<AudioSource>();
        // Engine sound starts silent and low-pitched, and adjustSoundPitch fades it in.
        audioSource.pitch = 0.3f;
        audioSource.volume = 0;

        speedAdjustment = SpeedAdjustment.normal;

        aircraftLabelRectTrans = aircraftLabel.transform.Find("DataTagPanel").GetComponent<RectTransform>();

        // Needs scene objects named exactly "main" and "TowerCam", and a child named "radar" on
        // this aircraft.
        sounds = GameObject.Find("TowerCam").GetComponent<Sounds>();
        aircraftRadar = transform.Find("radar").gameObject;


        // Integer Random.Range excludes the upper bound, so voice is 1 to 6.
        voice = UnityEngine.Random.Range(1, 7);
        // Range(1, 900) gives 1 to 899, and adding 100 gives 101 to 999. For example, airline
        // "ABC" with 523 becomes callsign ABC523.
        int callsignNumBase = UnityEngine.Random.Range(1, 900) + 100;
        callsign = airline + callsignNumBase;


    }

    // Update is called once per frame
    void Update()
    {
        // Everything stops while paused, including tag placement and delay charges.
        if (main.pauseState == false)
        {
            if (gameObject.activeSelf == false)
            {
                return;
            }

            // Tag placement and the delay charge run even while held for traffic. All motion and
            // tag text waits for stopForTraffic to return to -1.
            moveAircraftLabel();
            delayConsequence();

            if (stopForTraffic == -1)
            {
                // Backward motion beyond -5 is allowed only during pushback. Otherwise speed is
                // clamped before moving.
                if (speed < -5 && pushback == false)
                {
                    speed = -5;
                }

                // Order matters: moveForward uses the heading stored by last frame's
                // adjustHeading, and adjustBank follows the bankAssigned that adjustHeading chose
                // last frame.
                moveForward();    
                adjustPitch();
                adjustBank();
                adjustHeading();
                adjustSpeed();
                adjustAltitude();
                adjustSoundPitch();
                flattenRadar();
                updateAircraftTagAndPanel();
                updateReplayData();
            }


        }
    }

    /// <summary>
    /// Only sets a flag for other code to read. assignArrivalRunway turns it on and arrivedAtGate
    /// turns it off.
    /// </summary>
    public void startPathLineDisplay()
    {
        updatePathDisplay = true;
    }

    public void stopPathLineDisplay()
    {
        updatePathDisplay = false;
    }

    /// <summary>
    /// Shows one of the three tag pointer lines and records the direction that moveAircraftLabel
    /// uses to place the tag.
    /// </summary>
    public void changeArrowDirection(ArrowDirection dir)
    {

        arrowDirection = dir;

        if (arrowDirection == ArrowDirection.down)
        {
            tagLineDown.SetActive(true);
            tagLineLeft.SetActive(false);
            tagLineRight.SetActive(false);
        }

        // Left and right cross over: a tag placed left of the aircraft shows its right-side line,
        // which is the side facing the aircraft.
        if (arrowDirection == ArrowDirection.left)
        {
            tagLineDown.SetActive(false);
            tagLineLeft.SetActive(false);
            tagLineRight.SetActive(true);
        }

        if (arrowDirection == ArrowDirection.right)
        {
            tagLineDown.SetActive(false);
            tagLineLeft.SetActive(true);
            tagLineRight.SetActive(false);
        }

    }

    public void checkStuff()
    {

    }

    /// <summary>
    /// Called only from the moving branch of Update, so paused or traffic-held frames are not
    /// recorded. Recording stops during a replay so the buffer being played back stays fixed.
    /// </summary>
    private void updateReplayData()
    {
        if (airportScript.replaying)
        {
                return;
        }

        replayPositionList.Add(transform.position);
        // Each list is trimmed to 500 separately but both grow by one per call, so they stay the
        // same length and in step.
        if (replayPositionList.Count > 500)
        {
            replayPositionList.RemoveAt(0);
        }

        replayRotationList.Add(transform.rotation);
        if (replayRotationList.Count > 500)
        {
            replayRotationList.RemoveAt(0);
        }


    }

    /// <summary>
    /// Plays the buffer back by setting the transform directly while airportScript advances
    /// replayFrameCount. After frame 500 it optionally stages a crash and ends the game 5 seconds
    /// later.
    /// </summary>
    public IEnumerator replayCoroutine()
    {
        transform.Find("radar").gameObject.SetActive(true);

        while (airportScript.replayFrameCount < 500)
        {
            // This maps replay frame to buffer index so the newest sample plays at frame 499. With
            // a full buffer the index equals the frame. With 300 samples, frames 0–200 show sample
            // 0 and frame 499 shows sample 299.
            int replayIndex = Mathf.Max(0, airportScript.replayFrameCount - 500 + replayPositionList.Count);
            transform.position = replayPositionList[replayIndex];
            transform.rotation = replayRotationList[replayIndex];
            yield return null;
        }

        if (enabledForReplay)
        {
            airportScript.createReplayCrash(this, gameObject);
        }

        airportScript.Invoke("endGameDueCrash", 5);
    }

    private void updateAircraftTagAndPanel()
    {
        // Tag colour shows the speed step (red-ish faster, blue slower, white normal). It is not
        // changed while the aircraft is selected.
        if (speedAdjustment == SpeedAdjustment.faster && planeIsSelected == false)
        {
            aircraftLabelText.color = new Color(.96f, .298f, .298f);

        }

        if (speedAdjustment == SpeedAdjustment.slower && planeIsSelected == false)
        {
            aircraftLabelText.color = new Color(.004f, .118f, .999f);
        }

        if (speedAdjustment == SpeedAdjustment.normal && planeIsSelected == false)
        {
            aircraftLabelText.color = Color.white;
        }

	    float dist = 0;

        string apronText = "";

        // Apron text is used only for the airport whose panel names a north or south terminal.
        if (apron == 1)
        {
            apronText = "NORTH";
        }
        else
        {
            apronText = "SOUTH";
        }

        switch (flightPhase)
        {
            
            case FlightPhase.downWind:
    
                // On downwind the tag distance is measured to the first waypoint, not the
                // threshold, and then 2 is added. For example, 5700 units gives Round(5700/285)/10
                // = 2.0, so the tag shows 4.
                float xs = aircraftPath.waypointList[0].x - this.gameObject.transform.position.x;
                float zs = aircraftPath.waypointList[0].z - this.gameObject.transform.position.z;
                float dist4 = Mathf.Round(Mathf.Sqrt(xs*xs+zs*zs)/ 285) / 10;

                // Divide by 285, round and divide by 10 to keep one decimal place. For example,
                // 4000 units gives Round(14.04)/10 = 1.4.
                dist = Mathf.Round(distanceToThreshold / 285) / 10;

                dist4 = dist4 + 2;

                aircraftLabelText.text = "ARR " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed) + "\n" + "DIST " + dist4;
                // Whole numbers print without a decimal, so ".0" is appended to keep the format,
                // turning DIST 4 into DIST 4.0.
                if (dist4 % 1 == 0)
                {
                    aircraftLabelText.text = "ARR " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed) + "\n" + "DIST " + dist4 + ".0";
                }

                panelContent = "AIRCRAFT WILL LAND RUNWAY " + runwayUsing;

                break;
            
            case FlightPhase.baseLeg:
            case FlightPhase.final:

                dist = Mathf.Round(distanceToThreshold / 285) / 10;
                

                aircraftLabelText.text = "ARR " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed) + "\n" + "DIST " + dist;
                if (dist % 1 == 0)
                {
                    aircraftLabelText.text = "ARR " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed) + "\n" + "DIST " + dist + ".0";
                }

                panelContent = "AIRCRAFT WILL LAND RUNWAY " + runwayUsing;

                break;

            case FlightPhase.flare:

                aircraftLabelText.text = "ARR " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed);

                panelContent = "AIRCRAFT IS LANDING RUNWAY " + runwayUsing;
                break;

            case FlightPhase.landingRoll:

                    aircraftLabelText.text = "ARR " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed);

                    panelContent = "AIRCRAFT IS LANDING RUNWAY " + runwayUsing;
                break;
                
            case FlightPhase.taxiIn:

                // Gate numbers 1 to 12 are shown on the tag. Any other value, including 0 for no
                // gate, shows PARKING.
                if (gate >= 1 && gate <= 12)
                {
                    aircraftLabelText.text = "GATE " + gate + "\n" + typeOfPlane + " " + Mathf.Round(speed);
                }
                else
                {
                    aircraftLabelText.text = "PARKING\n" + typeOfPlane + " " + Mathf.Round(speed);
                }

                    // An airport without a case here leaves panelContent as it was.
                    switch (GameManager.airport)
                {
                    case Airport.KingstonJamaica:
                        panelContent = "AIRCRAFT WILL PARK AT " + apronText + " TERMINAL";
                        break;
                    case Airport.TorontoIsland:
                    case Airport.RockyMountain:
                    case Airport.LaGuardia:
                    case Airport.Vancouver:
                    case Airport.LosAngeles:
                    case Airport.Boston:
                    case Airport.Seattle:
                    case Airport.Gibraltar:
                    case Airport.SanDiego:
                    case Airport.Dallas:
                        panelContent = "AIRCRAFT WILL PARK AT TERMINAL";
                        break;
                    case Airport.Castlegar:
                        if (apron == 1)
                        {
                            panelContent = "AIRCRAFT WILL PARK AT TERMINAL";
                        }
                        else
                        {
                            panelContent = "AIRCRAFT WILL PARK AT TANKER BASE";
                        }
                        break;
                }

                break;

                case FlightPhase.loading:
                aircraftLabelText.text = "LOADING\n" + typeOfPlane;
                panelContent = "NOT READY FOR DEPARTURE";
                break;

                case FlightPhase.requestingTaxi:
                aircraftLabelText.text = "READY\n" + typeOfPlane;
                panelContent = "ASSIGN A DEPARTURE RUNWAY";
                break;

                case FlightPhase.taxiOut:
                
                // An instruction with no case (cross) leaves the previous tag text and panel
                // sentence in place.
                switch (instruction)
                {
                    case Instruction.holdShort:
                        aircraftLabelText.text = "RWY " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed);
                        panelContent = "WILL HOLD SHORT RUNWAY " + runwayUsing;
                        break;

                    case Instruction.lineUp:
                        aircraftLabelText.text = "LINE UP\nRWY " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed);
                        panelContent = "WILL LINE UP ON RUNWAY " + runwayUsing;
                        break;

                    case Instruction.takeoff:
                        aircraftLabelText.text = "DEP " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed);
                        panelContent = "WILL TAKEOFF RUNWAY " + runwayUsing;
                        break;
                }

                break;

            case FlightPhase.pastHoldLine:
                
                switch (instruction)
                {
                   
                    case Instruction.lineUp:
                        aircraftLabelText.text = "LINE UP\nRWY " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed);
                        panelContent = "WILL LINE UP ON RUNWAY " + runwayUsing;
                        break;

                    case Instruction.takeoff:
                        aircraftLabelText.text = "DEP " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed);
                        panelContent = "WILL TAKEOFF RUNWAY " + runwayUsing;
                        break;
                }

                break;
            

            case FlightPhase.takeoff:
            case FlightPhase.rotate:
                aircraftLabelText.text = "DEP " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed);
                panelContent = "AIRCRAFT IS DEPARTING RUNWAY " + runwayUsing;
                break;

            case FlightPhase.taxiShort:

                // taxiShort shows the crossing runway, not the departure runway, with HOLD or
                // CROSS taken from the current instruction.
                if (instruction == Instruction.holdShort)
                {
                    aircraftLabelText.text = "HOLD " + runwayCrossing + "\n" + typeOfPlane + " " + Mathf.Round(speed);
                }
                else
                {
                    aircraftLabelText.text = "CROSS " + runwayCrossing + "\n" + typeOfPlane + " " + Mathf.Round(speed);
                }

                switch (arrivalOrDeparture)
                {
                    case ArrivalOrDeparture.arrival:

                        switch (GameManager.airport)
                        {
                            case Airport.KingstonJamaica:
                                panelContent = " TAXIING FOR " + apronText + " TERMINAL";
                                break;
                            case Airport.TorontoIsland:
                            case Airport.RockyMountain:
                            case Airport.LaGuardia:
                            case Airport.Vancouver:
                            case Airport.LosAngeles:
                            case Airport.Boston:
                            case Airport.Seattle:
                            case Airport.Gibraltar:
                            case Airport.SanDiego:
                            case Airport.Dallas:
                        if (instruction == Instruction.holdShort)
                        {
                            panelContent = "WILL HOLD FOR RUNWAY " + runwayCrossing;
                        }
                        else
                        {
                            panelContent = "WILL CROSS RUNWAY " + runwayCrossing;
                        }
                                break;
                            // Here an arrival crossing a runway shows its parking destination
                            // rather than the crossing state.
                            case Airport.Castlegar:
                                if (apron == 1)
                                {
                                    panelContent = "AIRCRAFT WILL PARK AT TERMINAL";
                                }
                                else
                                {
                                    panelContent = "AIRCRAFT WILL PARK AT TANKER BASE";
                                }
                                break;
                        }
                        break;
                    case ArrivalOrDeparture.departure:
                        switch (GameManager.airport)
                        {
                            case Airport.KingstonJamaica:
                                panelContent = apronText + " TERMINAL: TAXIING FOR RUNWAY " + runwayUsing;
                                break;
                            case Airport.TorontoIsland:
                             case Airport.RockyMountain:
                             case Airport.LaGuardia:
                             case Airport.Vancouver:
                             case Airport.LosAngeles:
                             case Airport.Boston:
                             case Airport.Seattle:
                             case Airport.Gibraltar:
                             case Airport.SanDiego:
                             case Airport.Dallas:
                            case Airport.Castlegar:
                                panelContent = "DEPARTURE RUNWAY " + runwayUsing;
                                break;
                        }
                        break;
                }

                break;


            case FlightPhase.climbout:
                aircraftLabelText.text = "CLIMB\n" + typeOfPlane + " " + Mathf.Round(speed);
                panelContent = "AIRCRAFT HAS DEPARTED";
                break;

            case FlightPhase.goAround:
                aircraftLabelText.text = "GOING\nAROUND\n" + typeOfPlane + " " + Mathf.Round(speed);
                panelContent = "CLIMBING ON RUNWAY HEADING";
                break;

            case FlightPhase.runwayChange:
                aircraftLabelText.text = "CHANGE\nRUNWAY\n" + typeOfPlane + " " + Mathf.Round(speed);
                panelContent = "ASSIGN NEW LANDING RUNWAY";
                break;
        }

    }

    private void flattenRadar()
    {
        // Copies the aircraft's local pitch and roll onto the radar child each frame while holding
        // the child's local yaw at 180.
        aircraftRadar.transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, 180, transform.localEulerAngles.z);
    }

    /// <summary>
    /// Charges satisfaction and score for every frame the aircraft is stopped or held for traffic,
    /// except while loading at the gate or during a replay.
    /// </summary>
    private void delayConsequence()
    {
        if (airportScript.replaying)
        {
            return;
        }

        // A stop counts only when speed is exactly 0, which adjustSpeed produces by snapping
        // within 0.5 of a zero target.
        if (speed == 0 || stopForTraffic != -1)
        {
            if (flightPhase != FlightPhase.loading)
            {
                float score = 0;

                // The per-second rate shrinks as more planes wait: 0.1 with one or none, 0.09 with
                // two, and so on down to 0.04 with seven or more. For example, three waiting gives
                // 0.08 × deltaTime before scaling.
                if (Stats.numPlanesWaiting > 6)
                {
                    score = Time.deltaTime * 0.04f;
                }
				else if (Stats.numPlanesWaiting > 5)
                {
                    score = Time.deltaTime * 0.05f;
                }
				else if (Stats.numPlanesWaiting > 4)
                {
                    score = Time.deltaTime * 0.06f;
                }
				else if (Stats.numPlanesWaiting > 3)
                {
                    score = Time.deltaTime * 0.07f;
                }
				else if (Stats.numPlanesWaiting > 2)
                {
                    score = Time.deltaTime * 0.08f;
                }
				else if (Stats.numPlanesWaiting > 1)
                {
                    score = Time.deltaTime * 0.09f;
                }
				else
                {
                    score = Time.deltaTime * 0.1f;
                }
				
	
                // The rate is multiplied by GameManager's delay factor before it reaches the
                // satisfaction slider.
                airportScript.adjustPassengerSatisfactionSlider(score * GameManager.passengerSatisfaction_delay);

                // At 10 per second, an aircraft starting at 1000 reaches the 200 floor after 80
                // seconds of waiting. touchdown adds whatever remains to the score.
                aircraftScore -= Time.deltaTime * 10;

                if (aircraftScore < 200)
                {
                    aircraftScore = 200;
                }
            }
        }
    }

    public void moveAircraftLabel()
    {

        /// move aircraft label

        Vector3 screenPos = Camera.main.WorldToScreenPoint(gameObject.transform.position);

        // screenPos.z is the aircraft's depth in front of the camera, so nearer aircraft get a
        // larger tag offset.
        float dist = screenPos.z;

        float offsetDistance = 30;

        // For example, depth 200 gives 22000/200 + 30 = 140 pixels. Depths below about 22.7 would
        // exceed 1000 and are capped.
        float offset = 22000 / dist + offsetDistance;

        if (offset > 1000)
        {
            offset = 1000;
        }

        Vector3 newPos = screenPos;
        // The tag is drawn at a fixed depth of 900 rather than at the aircraft's own depth.
        newPos.z = 900;
        screenPos = newPos;

        float fovBase = 40;

        // A narrower field of view adds pixels: fov 25 adds 15, and 40 or wider adds nothing.
        float fov = fovBase - Camera.main.fieldOfView;

        if (fov < 0)
        {
            fov = 0;
        }

        offset += fov;

        // The offset is scaled by the screen adjustment first, then 50 pixels are added on screens
        // wider than 2500.
        offset *= GameManager.screenResAdjustment;

        if (Screen.width > 2500)
        {
            offset += 50;
        }
        
        // Down places the tag above the aircraft. Left and right place it sideways at twice the
        // offset.
        if (arrowDirection == ArrowDirection.down)
        {
            aircraftLabelRectTrans.position = screenPos + new Vector3(0, offset, 0);
        }

        if (arrowDirection == ArrowDirection.left)
        {
            aircraftLabelRectTrans.position = screenPos + new Vector3(-offset * 2, 0, 0);
        }

        if (arrowDirection == ArrowDirection.right)
        {
            aircraftLabelRectTrans.position = screenPos + new Vector3(offset * 2, 0, 0);
        }

        // show/hide aircraft label
        Vector3 toAircraft = gameObject.transform.position - Camera.main.transform.position;
        Vector3 cameraForward = Camera.main.transform.forward;

        // Hides the tag when the aircraft is more than 45 degrees off the camera's forward
        // direction. This also covers aircraft behind the camera, whose projected points would
        // otherwise land on screen mirrored.
        if (Vector3.Angle(toAircraft, cameraForward) > 45)
        {
            aircraftLabelCanvas.enabled = false;
        }
        else
        {
            aircraftLabelCanvas.enabled = true;
        }
    }

    public void adjustSoundPitch()
    {

        // Parked aircraft that are loading or ready with no speed target fade toward pitch 0.1 and
        // silence.
        if (speedAssigned == 0)
        {
            if (flightPhase == FlightPhase.loading || flightPhase == FlightPhase.requestingTaxi)
            {
				//only play very faint quiet_engine sound for parked airplanes.
				targetSoundPitch = 0.1f;
                targetSoundVolume = 0f;
            }
        }

            // adjust if aircraft needs more power to come to taxi speed
            if (speed < speedAssigned - 5 && speedAssigned == taxiSpeed)
            {
                targetSoundPitch = 1.4f;
                targetSoundVolume = 0.4f;
            }

            // adjust back to normal if changing power to normal
            if (speed > speedAssigned - 5 && speedAssigned == taxiSpeed)
            {
                targetSoundPitch = 1f;
            }

            // These checks run in order and later matches overwrite earlier ones. Takeoff,
            // climbout and go-around take the loudest setting.
            if (flightPhase == FlightPhase.takeoff || flightPhase == FlightPhase.climbout || flightPhase == FlightPhase.goAround)
            {
                targetSoundPitch = 2f;
                targetSoundVolume = 0.6f;
            }

            if (flightPhase == FlightPhase.baseLeg)
            {
                targetSoundPitch = 1f;
                targetSoundVolume = 0.4f;
            }

        // Each frame closes factor × deltaTime of the gap, so pitch and volume drift over seconds
        // rather than jumping.
        audioSource.pitch = Mathf.Lerp(audioSource.pitch, targetSoundPitch, smoothTargetSoundPitch * Time.deltaTime);
        baseSoundVolume = Mathf.Lerp(baseSoundVolume, targetSoundVolume, smoothTargetSoundVolume * Time.deltaTime);
        // Final volume is global volume × 2 × eased volume. For example, 0.5 × 2 × 0.4 gives 0.4.
        audioSource.volume = GameManager.soundsVol * 2 * baseSoundVolume;
    }

    /// <summary>
    /// runway must be a number handled for the current airport, and trafficPattern must be PatternA
    /// or PatternB, because the new path's final3 and waypoints are read after the switch.
    /// </summary>
    public void assignArrivalRunway(int runway)
    {

        //set flightphase here and new path
        aircraftPath.inactive = true;
        // The old path is retired, emptied and destroyed, and aircraftPath is null until one of
        // the cases below adds the replacement component.
        aircraftPath.waypointList.Clear();
        aircraftPath.destroyPath();
        aircraftPath = null;

        // The choice depends on the airport, the runway number and trafficPattern. Castlegar also
        // picks the _F variants when fireFighter is set.
        switch (GameManager.airport)
        {
            case Airport.Castlegar:
                switch (runway)
                {
                    case 1:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                        {
                            if (fireFighter == false)
                            {
                                aircraftPath = gameObject.AddComponent<Path_CG_Arr_34>();
                            }
                            else
                            {
                                aircraftPath = gameObject.AddComponent<Path_CG_Arr_34_F>();
                            }
                        }

                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                        {
                            if (fireFighter == false)
                            {
                                aircraftPath = gameObject.AddComponent<Path_CG_Arr_16>();
                            }
                            else
                            {
                                aircraftPath = gameObject.AddComponent<Path_CG_Arr_16_F>();
                            }
                        }
                        break;
                }
                break;

            case Airport.KingstonJamaica:

                switch (runway)
                {
                    case 1:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                        {
                            aircraftPath = gameObject.AddComponent<Path_KJ_Arr_30_N>();
                        }

                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                        {
                            aircraftPath = gameObject.AddComponent<Path_KJ_Arr_12_N>();
                        }
                        break;
                }
                break;
            case Airport.TorontoIsland:
                switch (runway)
                {
                    case 1:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                        {
                            aircraftPath = gameObject.AddComponent<Path_TO_Arr_15>();
                        }

                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                        {
                            aircraftPath = gameObject.AddComponent<Path_TO_Arr_33>();
                        }
                        break;

                    case 2:

                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                        {
                            aircraftPath = gameObject.AddComponent<Path_TO_Arr_06>();
                        }

                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                        {
                            aircraftPath = gameObject.AddComponent<Path_TO_Arr_24>();
                        }
                        break;

                    case 3:

                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                        {
                            aircraftPath = gameObject.AddComponent<Path_TO_Arr_08>();
                        }

                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                        {
                            aircraftPath = gameObject.AddComponent<Path_TO_Arr_26>();
                        }
                        break;
                }
                break;
            case Airport.RockyMountain:
                switch (runway)
                {
                    case 1:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                        {
                            aircraftPath = gameObject.AddComponent<Path_RM_Arr_21>();
                        }

                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                        {
                            aircraftPath = gameObject.AddComponent<Path_RM_Arr_03>();
                        }
                        break;

                    case 2:

                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                        {
                            aircraftPath = gameObject.AddComponent<Path_RM_Arr_12L>();
                        }

                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                        {
                            aircraftPath = gameObject.AddComponent<Path_RM_Arr_30L>();
                        }
                        break;

                    case 3:

                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                        {
                            aircraftPath = gameObject.AddComponent<Path_RM_Arr_12R>();
                        }

                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                        {
                            aircraftPath = gameObject.AddComponent<Path_RM_Arr_30R>();
                        }
                        break;
                }
                break;
            case Airport.LosAngeles:
            switch (runway)
            {
                case 1:
                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_LA_Arr_25L>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_LA_Arr_07R>();
                    }
                    break;

                case 2:

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_LA_Arr_25R>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_LA_Arr_07L>();
                    }
                    break;

                case 3:

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_LA_Arr_24L>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_LA_Arr_06R>();
                    }
                    break;

                case 4:

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_LA_Arr_24R>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_LA_Arr_06L>();
                    }
                    break;
            }
            break;

            case Airport.LaGuardia:
            switch (runway)
            {
                case 1:
                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_LG_Arr_22W>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_LG_Arr_04W>();
                    }
                    break;

                case 2:

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_LG_Arr_31W>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_LG_Arr_13W>();
                    }
                    break;
            }
            break;

            case Airport.Vancouver:
            switch (runway)
            {
                case 1:

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_VH_Arr_09>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_VH_Arr_27>();
                    }
                    break;

                case 2:

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_VH_Arr_17>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_VH_Arr_35>();
                    }
                    break;
            }
            break;

            case Airport.Boston:
            switch (runway)
            {
                case 1:

                
                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_04L>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_32>();
                    }
                    break;

                case 2:

                                                              
                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_04R>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_33L>();
                    }
                    break;

                case 3:

                                                             
                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_09>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_27>();
                    }
                    break;
            }
            break;

            case Airport.Seattle:
            switch (runway)
            {
                case 1:

                                                              
                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_SE_Arr_16L>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_SE_Arr_34L>();
                    }
                    break;

                case 2:

                                                            
                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_SE_Arr_16C>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_SE_Arr_34C>();
                    }
                    break;

                case 3:

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_SE_Arr_16R>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_SE_Arr_34R>();
                    }
                    break;
            }
            break;

            // Gibraltar, SanDiego and Dallas build their arrivals from the same Path_BO_Arr
            // classes as the Boston case, so runways 1 to 3 give the same approaches.
            case Airport.Gibraltar:
            switch (runway)
            {
                case 1:

                
                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                        {
                            aircraftPath = gameObject.AddComponent<Path_BO_Arr_04L>();
                        }

                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_32>();
                    }
                    break;

                case 2:

                                                              
                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_04R>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_33L>();
                    }
                    break;

                case 3:

                                                          
                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_09>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_27>();
                    }
                    break;
            }
            break;

            case Airport.SanDiego:
            switch (runway)
            {
                case 1:

                
                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_04L>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_32>();
                    }
                    break;

                case 2:

                                                             
                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_04R>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_33L>();
                    }
                    break;

                case 3:

                                                        
                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_09>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_27>();
                    }
                    break;
            }
            break;

            case Airport.Dallas:
            switch (runway)
            {
                case 1:

                
                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_04L>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_32>();
                    }
                    break;

                case 2:

                                                              
                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_04R>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_33L>();
                    }
                    break;

                case 3:

                                                             
                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_09>();
                    }

                    if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                    {
                        aircraftPath = gameObject.AddComponent<Path_BO_Arr_27>();
                    }
                    break;
            }
            break;
        }

        // Downwind is the default entry phase. The bearing check below can move the aircraft
        // straight to final.
        flightPhase = FlightPhase.downWind;

        // Half the read-backs add a thank-you, chosen at random.
        if (UnityEngine.Random.value < 0.5f)
        {
            sounds.transmissionQueue(voice, callsign, "will_land", runwayUsing, "");
        }
        else
        {
            sounds.transmissionQueue(voice, callsign, "will_land", runwayUsing, "thank_you");
        }

        // The shortcut is skipped when the go-around began on final. resetAircraft sets the
        // recorded phase to climbout, so fresh arrivals do take the check.
        if (flightPhaseAtGoAround != FlightPhase.final)
        {
            float x = aircraftPath.final3.x - this.gameObject.transform.position.x;
            float z = aircraftPath.final3.z - this.gameObject.transform.position.z;

            // Atan2(x, z) gives the bearing to final3 measured from +z toward +x, the same
            // convention moveForward uses for heading. 57.3 converts radians to degrees.
            float trueBearing = Mathf.Atan2(x, z) * 57.3f;
            // The absolute difference can exceed 180, so the tests below also accept values near
            // 360 to catch bearings that wrap past 0.
            float bearingError = Mathf.Abs(aircraftPath.fixDegrees(trueBearing) - aircraftPath.runwayAlignment);

            
            
            // Within 45 degrees of the runway direction, the ld, rd, lb and rb waypoints are
            // dropped and the aircraft turns steeply straight to final. For example, bearing 30
            // with alignment 350 gives 320, which is above 315, so this branch runs.
            if (bearingError < 45 || bearingError > 45 + 270)
            {
                turningSteeplyForRunwayChange = true;
                flightPhase = FlightPhase.final;

                List<Waypoint> modifiedWaypointList = new List<Waypoint>();

                for (int i = 0; i < aircraftPath.waypointList.Count; i++)
                {
                    if (aircraftPath.waypointList[i].name != "ld" && aircraftPath.waypointList[i].name != "rd" && aircraftPath.waypointList[i].name != "lb" && aircraftPath.waypointList[i].name != "rb")
                    {
                        modifiedWaypointList.Add(aircraftPath.waypointList[i]);
                    }
                }

                aircraftPath.waypointList.Clear();
                aircraftPath.waypointList = modifiedWaypointList;
            }

            else if (bearingError < 90 || bearingError > 270)
            {
                // Between 45 and 90 degrees off, only ld and rd are dropped. The lb and rb
                // waypoints stay in the list.
                turningSteeplyForRunwayChange = true;
                flightPhase = FlightPhase.final;

                List<Waypoint> modifiedWaypointList = new List<Waypoint>();

                for (int i = 0; i < aircraftPath.waypointList.Count; i++)
                {
                    if (aircraftPath.waypointList[i].name != "ld" && aircraftPath.waypointList[i].name != "rd")
                    {
                        modifiedWaypointList.Add(aircraftPath.waypointList[i]);
                    }
                }

                aircraftPath.waypointList.Clear();
                aircraftPath.waypointList = modifiedWaypointList;
            }
        }

        // The path display starts even when the phase has moved straight to final.
        startPathLineDisplay();
    }

    /// <summary>
    /// The satisfaction slider and newbie flag change even when the aircraft is already at the
    /// faster step and the method returns early.
    /// </summary>
    public void assignedFaster()
    {
        airportScript.newbie_arrivals = false;

        airportScript.adjustPassengerSatisfactionSlider(GameManager.passengerSatisfaction_fast);

        if (speedAdjustment == SpeedAdjustment.faster)
        {
            return;
        }

        if (speedAdjustment == SpeedAdjustment.normal)
        {
            speedAssigned = maxSpeed;
            decelerationRate = maxDecelerationRate;
            speedAdjustment = SpeedAdjustment.faster;
        }

        // This check comes after the normal check on purpose. A normal aircraft has just become
        // faster and no longer matches, while a slower one steps only to normal. In the reverse
        // order a slower aircraft would jump two steps.
        if (speedAdjustment == SpeedAdjustment.slower)
        {
            speedAssigned = normalSpeed;
            decelerationRate = normalDecelerationRate;
            speedAdjustment = SpeedAdjustment.normal;
        }

        // The read-back is queued for both the normal-to-faster and slower-to-normal steps.
        if (UnityEngine.Random.value < 0.5f)
        {
            sounds.transmissionQueue(voice, callsign, "speed_up", "", "");
        }
        else
        {
            sounds.transmissionQueue(voice, callsign, "speed_up", "", "thank_you");
        }
    }

    /// <summary>
    /// Mirrors assignedFaster: normal steps to slower at minSpeed with the gentlest deceleration,
    /// and faster steps back to normal. The check order likewise keeps each call to one step.
    /// </summary>
    public void assignedSlower()
    {
        airportScript.newbie_arrivals = false;

        airportScript.adjustPassengerSatisfactionSlider(GameManager.passengerSatisfaction_slow);

        if (speedAdjustment == SpeedAdjustment.slower)
        {
            return;
        }

        if (speedAdjustment == SpeedAdjustment.normal)
        {
            speedAssigned = minSpeed;
            decelerationRate = minDecelerationRate;
            speedAdjustment = SpeedAdjustment.slower;
        }

        if (speedAdjustment == SpeedAdjustment.faster)
        {
            speedAssigned = normalSpeed;
            decelerationRate = normalDecelerationRate;
            speedAdjustment = SpeedAdjustment.normal;
        }

        // The read-back is queued even if the step changed nothing, except when already at the
        // slower step.
        sounds.transmissionQueue(voice, callsign, "slow_down", "", "");
    }

    /// <summary>
    /// Resets taxi and turn speeds to 20, cancels any immediate-takeoff boost, and for the five
    /// listed types sets taxi, turn and target speed to 8.
    /// </summary>
    public void holdShortRunway()
    {
        airportScript.adjustPassengerSatisfactionSlider(GameManager.passengerSatisfaction_hold);

        instruction = Instruction.holdShort;
        sounds.transmissionQueue(voice, callsign, "hold_short", runwayUsing, "");
        taxiSpeed = 20;
        turnSpeed = 20;

        // These five types taxi at 8. The same list recurs in the later commands and the wake
        // methods.
        if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F)
        {
            taxiSpeed = 8;
            speedAssigned = 8;
            turnSpeed = 8;
        }

        immediateTakeoffAssigned = false;
    }

    /// <summary>
    /// Holds short of the crossing runway rather than the departure runway. Speeds are left
    /// unchanged.
    /// </summary>
    public void holdForOtherRunway()
    {
        airportScript.adjustPassengerSatisfactionSlider(GameManager.passengerSatisfaction_hold);

        instruction = Instruction.holdShort;
        sounds.transmissionQueue(voice, callsign, "hold_short", runwayCrossing, "");
    }

    /// <summary>
    /// Clears the aircraft to cross runwayCrossing. Unless pushing back, it resumes taxiing at
    /// taxiSpeed, which is 8 for the five listed types.
    /// </summary>
    public void crossRunway()
    {
        instruction = Instruction.cross;

        if (UnityEngine.Random.value < 0.5f)
        {
            sounds.transmissionQueue(voice, callsign, "cross", runwayCrossing, "");
        }
        else
        {
            sounds.transmissionQueue(voice, callsign, "cross", runwayCrossing, "thank_you");
        }

        if (pushback == false)
        {
            if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F)
            {
                taxiSpeed = 8;
                speedAssigned = 8;
                turnSpeed = 8;

            }

            speedAssigned = taxiSpeed;
        }
    }

    /// <summary>
    /// Repeating the command does nothing, so no second radio call is queued.
    /// </summary>
    public void lineUp()
    {
        if (instruction == Instruction.lineUp)
        {
            return;
        }

        instruction = Instruction.lineUp;
        sounds.transmissionQueue(voice, callsign, "line_up", runwayUsing, "");

        // speedAssigned takes the taxiSpeed in effect before the reset below. For example, after
        // immediateTakeoff it is still 28 here, and the five listed types then get 8.
        if (pushback == false)
        {
            speedAssigned = taxiSpeed;
        }

        // The reset happens after the speed target is chosen, so it affects later taxi commands
        // and turn caps.
        taxiSpeed = 20;
        turnSpeed = 20;

        if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F)
        {
            taxiSpeed = 8;
            speedAssigned = 8;
            turnSpeed = 8;
        }

        immediateTakeoffAssigned = false;

    }

    /// <summary>
    /// The satisfaction change and the immediate-takeoff reset happen before the speed target,
    /// which is set last from the freshly reset taxiSpeed: 20, or 8 for the five listed types.
    /// </summary>
    public void takeoff()
    {
        airportScript.adjustPassengerSatisfactionSlider(GameManager.passengerSatisfaction_takeoff);

        instruction = Instruction.takeoff;

        if (UnityEngine.Random.value < 0.5f)
        {
            sounds.transmissionQueue(voice, callsign, "cleared_for_takeoff", runwayUsing, "");
        }
        else
        {
            sounds.transmissionQueue(voice, callsign, "cleared_for_takeoff", runwayUsing, "thank_you");
        }
        
        taxiSpeed = 20;
        turnSpeed = 20;

        if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F)
        {
            taxiSpeed = 8;
            speedAssigned = 8;
            turnSpeed = 8;
        }

        immediateTakeoffAssigned = false;

        // While pushing back, the speed target is left alone so the pushback is not interrupted.
        if (pushback == false)
        {
            speedAssigned = taxiSpeed;
        }
    }

    /// <summary>
    /// Like takeoff, but taxi and turn run at 28 (11 for the five listed types), and the flag
    /// raises the ground turn cap in adjustHeading.
    /// </summary>
    public void immediateTakeoff()
    {
        airportScript.adjustPassengerSatisfactionSlider(GameManager.passengerSatisfaction_immediate);

        instruction = Instruction.takeoff;

        if (UnityEngine.Random.value < 0.5f)
        {
            sounds.transmissionQueue(voice, callsign, "cleared_immediate_takeoff", runwayUsing, "");
        }
        else
        {
            sounds.transmissionQueue(voice, callsign, "cleared_immediate_takeoff", runwayUsing, "thank_you");
        }

        taxiSpeed = 28;
        turnSpeed = 28;

        if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F)
        {
            taxiSpeed = 11;
            speedAssigned = 11;
            turnSpeed = 11;
        }
        

        // The flag is cleared again by holdShortRunway, lineUp, takeoff and resetAircraft.
        immediateTakeoffAssigned = true;

        if (pushback == false)
        {
            speedAssigned = taxiSpeed;
        }
    }

    /// <summary>
    /// Shifts the path's lb, rb, finalLb and finalRb waypoints in place using the runway alignment,
    /// so the current path keeps flying with moved corners.
    /// </summary>
    public void extendApproach()
    {

        airportScript.newbie_arrivals = false;
        
        //recalculate the position of lb
        aircraftPath.lb.x = AdjustPositionByAngle.adjustWaypointX(aircraftPath.lb.x, aircraftPath.runwayAlignment);
        aircraftPath.finalLb.x = AdjustPositionByAngle.adjustWaypointX(aircraftPath.finalLb.x, aircraftPath.runwayAlignment);

        aircraftPath.rb.x = AdjustPositionByAngle.adjustWaypointX(aircraftPath.rb.x, aircraftPath.runwayAlignment);
        aircraftPath.finalRb.x = AdjustPositionByAngle.adjustWaypointX(aircraftPath.finalRb.x, aircraftPath.runwayAlignment);

        aircraftPath.lb.z = AdjustPositionByAngle.adjustWaypointZ(aircraftPath.lb.z, aircraftPath.runwayAlignment);
        aircraftPath.finalLb.z = AdjustPositionByAngle.adjustWaypointZ(aircraftPath.finalLb.z, aircraftPath.runwayAlignment);

        aircraftPath.rb.z = AdjustPositionByAngle.adjustWaypointZ(aircraftPath.rb.z, aircraftPath.runwayAlignment);
        aircraftPath.finalRb.z = AdjustPositionByAngle.adjustWaypointZ(aircraftPath.finalRb.z, aircraftPath.runwayAlignment);
        // Only the radio read-back is queued. Phase, speed and satisfaction are untouched.
        sounds.transmissionQueue(voice, callsign, "roger", "", "");
    }

    /// <summary>
    /// Ignored during flare. Otherwise the current phase is recorded, the phase becomes goAround,
    /// the path is swapped for the matching go-around path, and speed returns to normal.
    /// </summary>
    public void assignedGoAround()
    {
        if (flightPhase == FlightPhase.flare)
        {
            return;
        }

        // Read later by assignArrivalRunway to decide whether the straight-to-final shortcut may
        // apply.
        flightPhaseAtGoAround = flightPhase;

        flightPhase = FlightPhase.goAround;

        // The go-around path is chosen from the current path's name string. A name with no case
        // keeps the old path in place and changes only phase and speed.
        switch (GameManager.airport)
        {
            case Airport.Boston:
            switch (aircraftPath.path)
            {
                // Each case marks the current path inactive and empties its waypoints before
                // adding the go-around component, which becomes aircraftPath. The same steps
                // repeat in every case below.
                case "Arr_04L":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_BO_GoAround_04L>();
    
                break;

                case "Arr_32":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_BO_GoAround_32>();
    
                break;

                case "Arr_04R":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_BO_GoAround_04R>();
    
                break;

                case "Arr_33L":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_BO_GoAround_33L>();
    
                break;
                
                case "Arr_09":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_BO_GoAround_09>();
    
                break;

                case "Arr_27":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_BO_GoAround_27>();
    
                break;
            }
            break;

            case Airport.Castlegar:
            switch (aircraftPath.path)
            {
                case "Arr_34":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_CG_GoAround_34>();
    
                break;

                case "Arr_16":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_CG_GoAround_16>();
    
                break;

                case "Arr_34_F":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_CG_GoAround_34_F>();
    
                break;

                case "Arr_16_F":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_CG_GoAround_16_F>();
    
                break;
            }
            break;

            case Airport.KingstonJamaica:
            switch (aircraftPath.path)
            {
                // Both the north and south variants of an approach share one go-around path.
                case "Arr_30_N":
                case "Arr_30_S":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_KJ_GoAround_30>();
    
                break;
                
                case "Arr_12_N":
                case "Arr_12_S":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_KJ_GoAround_12>();
    
                break;
            }
            break;

            case Airport.TorontoIsland:
            switch (aircraftPath.path)
            {
                case "Arr_15":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_TO_GoAround_15>();
    
                break;

                case "Arr_06":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_TO_GoAround_06>();
    
                break;

                case "Arr_08":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_TO_GoAround_08>();
    
                break;

                case "Arr_33":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_TO_GoAround_33>();
    
                break;
                
                case "Arr_24":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_TO_GoAround_24>();
    
                break;

                case "Arr_26":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_TO_GoAround_26>();
    
                break;
            }
            break;

            case Airport.RockyMountain:
            switch (aircraftPath.path)
            {
                case "Arr_21":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_RM_GoAround_21>();
    
                break;

                case "Arr_03":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_RM_GoAround_03>();
    
                break;

                case "Arr_12L":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_RM_GoAround_12L>();
    
                break;
                
                case "Arr_12R":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_RM_GoAround_12R>();
    
                break;

                case "Arr_30L":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_RM_GoAround_30L>();
    
                break;

                case "Arr_30R":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_RM_GoAround_30R>();
    
                break;
            }
            break;

            case Airport.LosAngeles:
            switch (aircraftPath.path)
            {
                case "Arr_25L":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_LA_GoAround_25L>();
    
                break;

                case "Arr_25R":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_LA_GoAround_25R>();
    
                break;

                case "Arr_24L":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_LA_GoAround_24L>();
    
                break;
                
                case "Arr_24R":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_LA_GoAround_24R>();
    
                break;

                case "Arr_07R":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_LA_GoAround_07R>();
    
                break;

                case "Arr_07L":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_LA_GoAround_07L>();
    
                break;

                case "Arr_06R":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_LA_GoAround_06R>();
    
                break;

                case "Arr_06L":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_LA_GoAround_06L>();
    
                break;
            }
            break;

            case Airport.LaGuardia:
            switch (aircraftPath.path)
            {
                // The east and west variants of each approach share one go-around path.
                case "Arr_22_E":
                case "Arr_22_W":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_LG_GoAround_22>();
    
                break;

                case "Arr_04_E":
                case "Arr_04_W":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_LG_GoAround_04>();
    
                break;

                case "Arr_13_E":
                case "Arr_13_W":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_LG_GoAround_13>();
    
                break;
                
                case "Arr_31_E":
                case "Arr_31_W":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_LG_GoAround_31>();
    
                break;
            }
            break;

            case Airport.Vancouver:
            switch (aircraftPath.path)
            {
                case "Arr_09":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_VH_GoAround_09>();
    
                break;
                
                case "Arr_27":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_VH_GoAround_27>();
    
                break;

                case "Arr_17":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_VH_GoAround_17>();
    
                break;

                case "Arr_35":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_VH_GoAround_35>();
    
                break;
            }
            break;

            case Airport.Seattle:
            switch (aircraftPath.path)
            {
                case "Arr_34L":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_34L>();
    
                break;

                case "Arr_34C":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_34C>();
    
                break;
                
                case "Arr_34R":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_34R>();
    
                break;

                case "Arr_16L":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_16L>();
    
                break;

                case "Arr_16C":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_16C>();
    
                break;

                case "Arr_16R":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_16R>();
    
                break;
            }
            break;

            case Airport.Gibraltar:
            goto case Airport.Boston;    // flies Boston's paths, as its arrivals do
            switch (aircraftPath.path)
            {
                case "Arr_34L":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_34L>();
    
                break;

                case "Arr_34C":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_34C>();
    
                break;
                
                case "Arr_34R":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_34R>();
    
                break;

                case "Arr_16L":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_16L>();
    
                break;

                case "Arr_16C":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_16C>();
    
                break;

                case "Arr_16R":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_16R>();
    
                break;
            }
            break;

            case Airport.SanDiego:
            goto case Airport.Boston;    // flies Boston's paths, as its arrivals do
            switch (aircraftPath.path)
            {
                case "Arr_34L":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_34L>();
    
                break;

                case "Arr_34C":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_34C>();
    
                break;
                
                case "Arr_34R":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_34R>();
    
                break;

                case "Arr_16L":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_16L>();
    
                break;

                case "Arr_16C":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_16C>();
    
                break;

                case "Arr_16R":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_16R>();
    
                break;
            }
            break;

            case Airport.Dallas:
            goto case Airport.Boston;    // flies Boston's paths, as its arrivals do
            switch (aircraftPath.path)
            {
                case "Arr_34L":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_34L>();
    
                break;

                case "Arr_34C":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_34C>();
    
                break;
                
                case "Arr_34R":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_34R>();
    
                break;

                case "Arr_16L":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_16L>();
    
                break;

                case "Arr_16C":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_16C>();
    
                break;

                case "Arr_16R":
                    aircraftPath.inactive = true;
                    aircraftPath.waypointList.Clear();
                    aircraftPath = null;
                    aircraftPath = gameObject.AddComponent<Path_SE_GoAround_16R>();
    
                break;
            }
            break;
        }

        // Both speed and target are reset, so the aircraft jumps to normalSpeed at once rather
        // than easing to it.
        speed = normalSpeed;
        speedAssigned = normalSpeed;
        speedAdjustment = SpeedAdjustment.normal;

        airportScript.adjustPassengerSatisfactionSlider(GameManager.passengerSatisfaction_goaround);
        sounds.transmissionQueue(voice, callsign, "going_around", "", "");
    }

    /// <summary>
    /// Set once by expediteOff and cleared by arrivedAtGate and resetAircraft. While set, the
    /// landing roll speed target is 1.4 times higher.
    /// </summary>
    public bool expeditingOff = false;

    public void expediteOff()
    {
        if (expeditingOff == false)
        {
            expeditingOff = true;
            // The 20% boost applies to the current speed only the first time. Repeated calls still
            // queue the radio call.
            speed = speed * 1.2f;
        }

        sounds.transmissionQueue(voice, callsign, "expedite_off", runwayUsing, "");
    }

    /// <summary>
    /// Gate 0 means no gate is held, so calling this twice releases the gate only once.
    /// </summary>
    public void makeGateAvailable()
    {
        if (gate != 0)
        {
            GateManager.makeGateAvailable(this.gameObject);

            gate = 0;
        }
    }

    public void assignAvailableGate()
    {
        GateManager.assignAvailableGate(this.gameObject);
    }

    public void assignTaxi(int dr)
    {
        airportScript.newbie_taxi = false;
        // Stores a "newbie" key in PlayerPrefs so it persists across sessions.
        PlayerPrefs.SetInt("newbie", 1);

        finishedPushbackTurns = false;

        // Swaps the ground marker from the green ready version back to the normal one.
        // readyForTaxi does the reverse.
        transform.Find("asdeGreen").GetComponent<MeshRenderer>().enabled = false;
        transform.Find("asde").GetComponent<MeshRenderer>().enabled = true;

        // A departure runway can be given only while the aircraft is ready, taxiing out or
        // crossing. An arrival in taxiShort is ignored.
        if (flightPhase == FlightPhase.requestingTaxi || flightPhase == FlightPhase.taxiOut || flightPhase == FlightPhase.taxiShort)
        {
            if (flightPhase == FlightPhase.taxiShort)
            {
                if (arrivalOrDeparture == ArrivalOrDeparture.arrival)
                {
                    return;
                }
            }
            
            if (aircraftPath != null)
            {
                // If any of the path's twelve pushback stops has expired, the aircraft is treated
                // as already pushing back and the command is ignored.
                if(        aircraftPath.pushbackStop1.expired == true
                        || aircraftPath.pushbackStop2.expired == true
                        || aircraftPath.pushbackStop3.expired == true
						|| aircraftPath.pushbackStop4.expired == true 
						|| aircraftPath.pushbackStop5.expired == true
						|| aircraftPath.pushbackStop6.expired == true
						|| aircraftPath.pushbackStop7.expired == true
						|| aircraftPath.pushbackStop8.expired == true
                        || aircraftPath.pushbackStop9.expired == true
                        || aircraftPath.pushbackStop10.expired == true
                        || aircraftPath.pushbackStop11.expired == true
                        || aircraftPath.pushbackStop12.expired == true
                )
                    {
                        return;
                    }
            }

            wakeOn();
            // pushback lets speed go below -5 in Update, which the negative speed target set below
            // needs.
            pushback = true;
            parked = false;
            // Stores the chosen runway before the departure path is built below.
            departureRunway = dr;

            instruction = Instruction.holdShort;

            // With the click-on label setting, the tag is hidden once the aircraft leaves the
            // gate. readyForTaxi shows it again.
            if (GameManager.aircraftLabelSetting == AicraftLabelSetting.clickOn)
            {
                aircraftLabel.SetActive(false);
            }

            main.closeAircraftPanel(); //close the aircraft panel down in case it is open

            if (aircraftType != AircraftType.DH8 && aircraftType != AircraftType.C172F && aircraftType != AircraftType.CL215F
                && aircraftType != AircraftType.DH8C && aircraftType != AircraftType.DHC2F && aircraftType != AircraftType.DHC3F
                && aircraftType != AircraftType.DHC6F && aircraftType != AircraftType.SW4 && aircraftType != AircraftType.GLF4
                && aircraftType != AircraftType.DC10
                && aircraftType != AircraftType.DC6
                && aircraftType != AircraftType.BER2
                && aircraftType != AircraftType.CL215L
            )
            { //when DH8Cs, DH8Ds, DHC2, DHC3, DHC6, SW4s etc are pushed back this isnt called, but its called when they bump the gate in thier path.
                // Types outside the list get a pushback: the departure path is built, the path
                // sets the phase, and a negative speed target makes adjustSpeed back the aircraft
                // away.
                SetAircraftProperties.setDeparturePath(this);
                aircraftPath.setFlightPhase();

                sounds.playJetStartup();

                // Pushback runs at 10 units per second, or 14 at RockyMountain.
                if (GameManager.airport != Airport.RockyMountain)
                {
                    speedAssigned = -10;
                }
                else
                {
                    speedAssigned = -14;
                }
            }

            if (aircraftType == AircraftType.GLF4)
            {
                sounds.playJetStartup();
            }

            arrivalOrDeparture = ArrivalOrDeparture.departure;

            //open the door on the gate

            if (gateOpen == false)
            {
                gateOpen = true;

                // gate must be 1 or more, since the gate lists are indexed by gate - 1. The
                // gateOpen flag keeps the door toggle from running twice.
                gateList[gate - 1].transform.Find("PivotArm").GetComponent<DoorScript>().ChangeDoorState();

                GateHeightScript gateScript = gateList[gate - 1].transform.GetComponent<GateHeightScript>();
                gateScript.gateAngle = 0;
                gateScript.ChangeDoorState();
            }

            targetPropSpeed = 1440; //the fire scene has planes parked w prop spinning

            // These four types turn in place instead of pushing back. A target below 1 becomes
            // -0.02 so noPushbackTurn takes its turn-around branch.
            if (aircraftType == AircraftType.DH8 || aircraftType == AircraftType.DH8C || aircraftType == AircraftType.SW4 || aircraftType == AircraftType.GLF4)
            {
                if (speedAssigned < 1)
                {
                    speedAssigned = -0.02f;
                }
                noPushbackTurn();
            }

            // These four types taxi straight out at 20 with pushback cleared. The next block
            // builds their path and marks the pushback finished at once.
            if (aircraftType == AircraftType.DC10 || aircraftType == AircraftType.DC6 || aircraftType == AircraftType.BER2
                || aircraftType == AircraftType.CL215L)
            {
                MonoBehaviour.print("speedAssigned = 20, speed = " + speed.ToString());
                speedAssigned = 20;
                taxiSpeed = 20;
                turnSpeed = 20;
                pushback = false;
            }
            if (aircraftType == AircraftType.DC10 || aircraftType == AircraftType.DC6 || aircraftType == AircraftType.BER2
                || aircraftType == AircraftType.CL215L)
            {
                SetAircraftProperties.setDeparturePath(this);
                aircraftPath.setFlightPhase();

                aircraftPath.pushbackComplete(true);
            }

            // noPushbackTurn runs first, and then the target is set to 8 straight away, so these
            // types do not wait for the delayed noPushbackTaxi.
            if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F
                || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F)
            {
                noPushbackTurn();
                speedAssigned = 8;
                taxiSpeed = 8;
                turnSpeed = 8;
            }

            // Every type that skips the pushback reads back "roger". The others read back a
            // pushback call, half of them with a thank-you.
            if (aircraftType == AircraftType.DH8 || aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F
                || aircraftType == AircraftType.DH8C || aircraftType == AircraftType.DHC2F || aircraftType == AircraftType.DHC3F
                || aircraftType == AircraftType.DHC6F || aircraftType == AircraftType.SW4 || aircraftType == AircraftType.DC10
                || aircraftType == AircraftType.DC6 || aircraftType == AircraftType.BER2 || aircraftType == AircraftType.CL215L
                || aircraftType == AircraftType.GLF4)
            {
                sounds.transmissionQueue(voice, callsign, "roger", "", "");
            }
            else
            {
                if(UnityEngine.Random.value < 0.5f)
                {
                    sounds.transmissionQueue(voice, callsign, "on_the_pushback", "", "");
                }
                else
                {
                    sounds.transmissionQueue(voice, callsign, "on_the_pushback", "", "thank_you");
                }
            }

            wakeOn();

            // Registers the departing flight with the emergency system, passing itself as both
            // object and component.
            airportScript.emergency.newFlight(this.gameObject, this.gameObject.GetComponent<Aircraft>());
        }
    }

    /// <summary>
    /// Delegates to SetAbortTakeoffPath, which receives this aircraft to act on.
    /// </summary>
    public void abortTakeoff()
    {
        SetAbortTakeoffPath.setAbortTakeoffPath(this);
    }

    /// <summary>
    /// Builds the departure path without a pushback. With a speed target below 1, the aircraft
    /// reverses its heading at crawling speed and starts taxiing 8 seconds later. Otherwise it
    /// taxis at once.
    /// </summary>
    private void noPushbackTurn()
    {
        pushback = false;
        SetAircraftProperties.setDeparturePath(this);
        aircraftPath.setFlightPhase();

        if (speedAssigned < 1)
        {
            // Heading wraps to stay within 0–360, so 270 + 180 = 450 becomes 90.
            headingAssigned = headingAssigned + 180;
            if (headingAssigned > 360)
            {
                headingAssigned = headingAssigned - 360;
            }
            speed = 0.2f;
            // Invoked by method name, so renaming noPushbackTaxi breaks the delayed start.
            Invoke("noPushbackTaxi", 8f);
            aircraftPath.pushbackComplete(false);
        }
        else
        {
            noPushbackTaxi();
        }
    }

    /// <summary>
    /// Resumes taxiing at the current taxiSpeed, which by then may have been changed by a later
    /// command.
    /// </summary>
    private void noPushbackTaxi()
    {
        speedAssigned = taxiSpeed;
    }

    private void moveForward()
    {
        if (airportScript.replaying)
        {
            return;
        }

        // World-space step: x uses cos(heading - 90) = sin(heading) and z uses sin(90 - heading) =
        // cos(heading). Heading 0 moves along +z and 90 along +x. At 160 units per second and 60
        // fps, each frame moves about 2.67 units.
        transform.Translate(Mathf.Cos((-90 + heading) * Mathf.Deg2Rad) * speed * Time.deltaTime, 0, Mathf.Sin((90 - heading) * Mathf.Deg2Rad) * speed * Time.deltaTime, Space.World);

    }

    private void adjustPitch()
    {

        // Angles are read before the switch, so the comparisons below use this frame's starting
        // pitch even when a ground case has just levelled the nose.
        float pitch = transform.localEulerAngles.x;
        float yaw = transform.localEulerAngles.y;
        float roll = transform.localEulerAngles.z;

        if (airportScript.replaying)
        {
            return;
        }

        // Airborne phases set a nose-up target (355 is 5 degrees up, 337 is 23 up). Ground phases
        // level the nose outright by writing 360, which Unity stores as 0.
        switch (flightPhase)
        {
            case FlightPhase.downWind:
                pitchAssigned = 355;

                if (speedAssigned < normalSpeed)
                {
                    pitchAssigned = 353;
                }

                // Below the downwind target by more than 1 unit, and under 479, the nose target
                // rises to 342 to climb.
                if (transform.position.y < altitudeAssigned -1 && transform.position.y < 479)
                {
                    pitchAssigned = 342;
                }

                break;

            case FlightPhase.baseLeg:
            case FlightPhase.final:

                pitchAssigned = 355;

                if (speedAssigned < normalSpeed)
                {
                    pitchAssigned = 352;
                }

                break;

            case FlightPhase.flare:

                pitchAssigned = 352;
                break;

            case FlightPhase.doomed:

                pitchAssigned = 359.4f;
                break;

            case FlightPhase.landingRoll:

                pitchAssigned = 359.4f;
                break;

            case FlightPhase.taxiIn:
                transform.localEulerAngles = new Vector3(359.99f + 0.01f, yaw, roll);
                break;

            case FlightPhase.loading:
                transform.localEulerAngles = new Vector3(359.99f + 0.01f, yaw, roll);
                break;

            case FlightPhase.requestingTaxi:
                transform.localEulerAngles = new Vector3(359.99f + 0.01f, yaw, roll);
                break;

            case FlightPhase.taxiOut:
                transform.localEulerAngles = new Vector3(359.99f + 0.01f, yaw, roll);
                break;

            case FlightPhase.pastHoldLine:
                transform.localEulerAngles = new Vector3(359.99f + 0.01f, yaw, roll);
                break;

            case FlightPhase.takeoff:
                transform.localEulerAngles = new Vector3(359.99f + 0.01f, yaw, roll);
                break;

            case FlightPhase.rotate:

                pitchAssigned = 337;
                break;

            case FlightPhase.climbout:

                pitchAssigned = 337;
                break;

            case FlightPhase.goAround:

                pitchAssigned = 342;
                break;

            case FlightPhase.runwayChange:

                pitchAssigned = 342;
                break;

            case FlightPhase.taxiShort:
                transform.localEulerAngles = new Vector3(359.99f + 0.01f, yaw, roll);
                break;
        }
    

        // Pitch moves 2 degrees per second toward the target, comparing raw 0–360 values. For
        // example, pitch 355 with target 342 rotates by -2 per second, raising the nose.
        if (pitch < pitchAssigned)
        {
            transform.Rotate(2 * Time.deltaTime, 0, 0);
        }
            
        if(pitch > pitchAssigned)
        {
            transform.Rotate(-2 * Time.deltaTime, 0, 0);
        }

        // Within 0.6 degrees the pitch snaps to the target, so the 2-degree steps do not oscillate
        // around it.
        if (Mathf.Abs(pitch - pitchAssigned) < 0.6f)
        {
            transform.localEulerAngles = new Vector3(pitchAssigned, yaw, roll);
        }

        // More than 24 degrees nose-up resets to 20 degrees up, and more than 3 degrees nose-down
        // resets to 0.6 up.
        if (pitch < 336 && pitch > 180)
        {
            transform.localEulerAngles = new Vector3(340, yaw, roll);
        }

        if (pitch > 3 && pitch < 180)
        {
            transform.localEulerAngles = new Vector3(359.4f, yaw, roll);
        }

        // On downwind below the altitude target, with less than 18 degrees nose-up, an extra 10
        // degrees per second of nose-up rotation is added.
        if (pitch > 342 || pitch < 180)
        {
            if (flightPhase == FlightPhase.downWind && transform.position.y < altitudeAssigned)
            {
                transform.Rotate(-10 * Time.deltaTime, 0, 0);
            }
        }

    }

    /// <summary>
    /// Rolls the aircraft 12 degrees per second toward bankAssigned by the shorter way around the
    /// circle. On the ground it keeps the wings level instead.
    /// </summary>
    private void adjustBank()
    {

        float pitch = transform.localEulerAngles.x;
        float yaw = transform.localEulerAngles.y;
        float roll = transform.localEulerAngles.z;

        if (airportScript.replaying)
        {
            return;
        }

        // Bank is left as it is during flare.
        if (flightPhase == FlightPhase.flare)
        {
            return;
        }

        // Exactly at field elevation, where the ground phases pin y, the wings are levelled at
        // once. The airborne flag catches any other ground case.
        if (transform.position.y == elevation)
        {
            bankAssigned = 0;
            transform.localEulerAngles = new Vector3(pitch, yaw, 0);
            return;
        }
        else if (!airborne)
        {
            bankAssigned = 0;
            transform.localEulerAngles = new Vector3(pitch, yaw, 0);
            roll = 0;
            return;
        }

        // Within 1 degree of the heading target, yaw snaps to it and the bank target and turn rate
        // reset, ending the turn.
        if (Mathf.Abs(yaw - headingAssigned) < 1 || Mathf.Abs(yaw - headingAssigned) > 359)
        {
            bankAssigned = 0;
            currentYRotationSpeed = 0;
            transform.localEulerAngles = new Vector3(pitch, headingAssigned, roll);
        }

        if (Mathf.Abs(roll - bankAssigned) < 1) //1 degree
        {
            return;
        }

        // With roll at 180 or below, a target in (roll, roll + 180] rolls positive, and anything
        // else rolls negative. For example, roll 0 with target 330 rolls negative, the 30-degree
        // short way.
        if (roll <= 180)
        {
            if (bankAssigned > roll && bankAssigned <= roll + 180)
            {
                transform.Rotate(0, 0, 12 * Time.deltaTime);
                return;
            }
            else
            {
                transform.Rotate(0, 0, -12 * Time.deltaTime);
                return;
            }
        }

        // With roll above 180, the wrap is handled the other way round. For example, roll 350 with
        // target 30 rolls positive through 360 to 30.
        if (roll > 180)
        {
        
            if (bankAssigned > roll || bankAssigned < roll - 180)
            {
                transform.Rotate(0, 0, 12 * Time.deltaTime);
                return;
            }
            else
            {
                transform.Rotate(0, 0, -12 * Time.deltaTime);
                return;
            }
        }
 
    }

    /// <summary>
    /// Sets the turn cap and ramp for the phase, then turns toward headingAssigned by the shorter
    /// direction. The turn rate builds up gradually and a bank target is chosen to match.
    /// </summary>
    private void adjustHeading()
    {
        float yaw = transform.localEulerAngles.y;

        if (airportScript.replaying)
        {
            return;
        }
        
        // Near the ground (below 100), the heading counts as reached within 1 degree and nothing
        // turns. In the air, adjustBank does the snapping.
        if (transform.position.y < 100)
        {
            if ( Mathf.Abs(headingAssigned - yaw) < 1 || Mathf.Abs(headingAssigned - yaw) > 359)
            {
                return;
            }
        }
        

        switch (flightPhase)
        {
            case FlightPhase.downWind:
            case FlightPhase.climbout:
            case FlightPhase.goAround:
            case FlightPhase.runwayChange:
                // The airborne turn cap scales with speed: 12 degrees per second at 160, 15 at 200
                // and 9 at 120.
                turnSpeed = 12f*(speed/160);
                maxYRotationSpeed = 8;
                break;
            
            case FlightPhase.baseLeg:
            case FlightPhase.final:
            case FlightPhase.flare:
            case FlightPhase.landingRoll:
                // On approach and the landing roll, the cap is 20 degrees per second at 160,
                // scaled by speed the same way.
                turnSpeed = 20f*(speed/160);
                maxYRotationSpeed = 8;
                break;

            case FlightPhase.taxiIn:
            case FlightPhase.loading:
            case FlightPhase.requestingTaxi:
            case FlightPhase.taxiOut:
            case FlightPhase.pastHoldLine:
            case FlightPhase.takeoff:
            case FlightPhase.taxiShort:
                // Ground turns use a fixed cap of 20 (28 after an immediate takeoff) and a ramp of
                // 80, so they reach full rate within about a quarter second.
                turnSpeed = 20;
                if (immediateTakeoffAssigned == true)
                {
                    turnSpeed = 28;
                }
                maxYRotationSpeed = 80;
                break;
        }
        // Steep runway-change turns override the phase values with a cap of 50 at 160 and the fast
        // ramp.
        if (turningSteeplyForRunwayChange == true && airborne == true)
        {
           turnSpeed = 50f*(speed/160);
           maxYRotationSpeed = 80;
        }

        if (yaw <= 180)
        {

            // With yaw at 180 or below, a target in (yaw, yaw + 180] turns positive and anything
            // else negative. For example, yaw 10 turns positive toward 100 and negative toward
            // 300.
            if (headingAssigned > yaw && headingAssigned <= yaw + 180)
            {
                // The rate grows by maxYRotationSpeed per second up to turnSpeed. With 8 and 12, a
                // turn reaches full rate after 1.5 seconds, and a reversal must first unwind the
                // rate.
                currentYRotationSpeed += maxYRotationSpeed * Time.deltaTime;
                if (currentYRotationSpeed > turnSpeed)
                {
                    currentYRotationSpeed = turnSpeed;
                }
                transform.Rotate(0, currentYRotationSpeed * Time.deltaTime, 0);
                // A positive turn asks for bank 330 and a negative turn for 30. adjustBank applies
                // it on the next frame.
                bankAssigned = 330;
            }
            else
            {
                currentYRotationSpeed -= maxYRotationSpeed * Time.deltaTime;
                if (currentYRotationSpeed < -turnSpeed)
                {
                    currentYRotationSpeed = -turnSpeed;
                }
                transform.Rotate(0, currentYRotationSpeed * Time.deltaTime, 0);
                bankAssigned = 30;

            }

        }

        else if (yaw > 180)
        {
   
            // With yaw above 180, the test wraps. For example, yaw 300 turns positive toward 20
            // through 360, and negative toward 250.
            if (headingAssigned > yaw || headingAssigned < yaw - 180)
            {
                currentYRotationSpeed += maxYRotationSpeed * Time.deltaTime;
                if (currentYRotationSpeed > turnSpeed)
                {
                    currentYRotationSpeed = turnSpeed;
                }
                transform.Rotate(0, currentYRotationSpeed * Time.deltaTime, 0);
                bankAssigned = 330;
            }

            else
            {
                currentYRotationSpeed -= maxYRotationSpeed * Time.deltaTime;
                if (currentYRotationSpeed < -turnSpeed)
                {
                    currentYRotationSpeed = -turnSpeed;
                }
                transform.Rotate(0, currentYRotationSpeed * Time.deltaTime, 0);
                bankAssigned = 30;
            }
            
        }

        // Stored heading is normalised to 0–360 for moveForward and the tag.
        heading = transform.localEulerAngles.y;
        if (heading > 360) { heading = heading - 360; }
        if (heading < 0) { heading = heading + 360; }
    }

    /// <summary>
    /// Handles emergency stops, computes the landing roll speed ramp and runway-excursion braking,
    /// then eases speed toward the target at the acceleration or deceleration rate.
    /// </summary>
    private void adjustSpeed()
    {

        if (airportScript.replaying)
        {
            return;
        }

        // ground assistance requirement
        if (speed == 0 && groundAssistanceRequired)
        {
            // A medical emergency skips the chutes and passenger display. All emergencies still
            // disable the aircraft and send both fire trucks.
            if (currentEmergency != EmergencyType.medical_issue)
            {
                startChutes();

                airportScript.showPassengers(this);
            }

            groundAssistanceRequired = false;
            flightPhase = FlightPhase.disabled;
            airportScript.fireTruck1.GetComponent<FireTruck>().aircraft = this;
            airportScript.fireTruck2.GetComponent<FireTruck>().aircraft = this;

            airportScript.fireTruck1.GetComponent<FireTruck>().respondToFire();
            airportScript.fireTruck2.GetComponent<FireTruck>().respondToFire();
        }

        // On flare and landing roll, the target falls linearly with distance to the exit, from
        // thresholdCrossingSpeed at the decel point down to 20 at the exit.
        if (flightPhase == FlightPhase.landingRoll || flightPhase == FlightPhase.flare)
        {
            if (expeditingOff)
            {
                // For example, crossing speed 140 with the exit half as far as at the decel point
                // gives 120 × 0.5 + 20 = 80, or 112 when expediting.
                speedAssigned = ((thresholdCrossingSpeed - 20) * (getDistance(aircraftPath.exit) / distanceToExitAtDelayDecelerationPoint) + 20) * 1.4f;
            }
            else
            {
                speedAssigned = (thresholdCrossingSpeed - 20) * (getDistance(aircraftPath.exit) / distanceToExitAtDelayDecelerationPoint) + 20;
            }

            // Speed is cut straight down to the ramp value rather than decelerated, so during the
            // roll it never exceeds the ramp.
            if (speed > speedAssigned)
            {
                speed = speedAssigned;
            }
        }

        // A runway excursion brakes to a stop at 10 per second.
        if (flightPhase == FlightPhase.runwayExcursion)
        {
            speedAssigned = 0;
            decelerationRate = 10;
        }

        // This runs after the ramp, so its zero target wins while the ramp still caps speed from
        // above.
        if (flightPhase == FlightPhase.landingRoll)
        {
            if (groundAssistanceRequired == true)
            {
                speedAssigned = 0;
                decelerationRate = 10;
            }
        }

        // Within 0.5 of the target, speed snaps to it exactly. This is what lets delayConsequence
        // see a speed of exactly 0.
        if (Mathf.Abs(speed - speedAssigned) < 0.5f)
        {
            speed = speedAssigned;
            return;
        }
            

        // Rates are per second. For example, raising 160 to 200 at 6 takes about 6.7 seconds.
        if (speed < speedAssigned)
        {
            speed += accelerationRate * Time.deltaTime;
        }
            

        if (speed > speedAssigned)
        {
            speed -= decelerationRate * Time.deltaTime;
        }
    }

    /// <summary>
    /// Updates distanceToThreshold, sets the altitude target and vertical speed for the phase,
    /// snaps near the target, applies vertical motion and detects touchdown.
    /// </summary>
    private void adjustAltitude()
    {

        if (airportScript.replaying)
        {
            return;
        }

        // When no threshold is available, distanceToThreshold keeps its last value. The distance
        // is horizontal only.
        if (aircraftPath != null)
        {
            if (aircraftPath.threshold != null)
            {
                float x = aircraftPath.threshold.x - this.gameObject.transform.position.x;
                float z = aircraftPath.threshold.z - this.gameObject.transform.position.z;

                distanceToThreshold = Mathf.Sqrt(x * x + z * z);
            }
        }
        
         switch (flightPhase)
        {
            case FlightPhase.downWind:
                // The cruise target is 800, or 700 for fireFighter. Vancouver's 480 is assigned
                // last, so it also applies to fire fighters there. The climb phases repeat the
                // same rule.
                altitudeAssigned = 800;

                if (fireFighter == true)
                {
                    altitudeAssigned = 700;
                }

                if (GameManager.airport == Airport.Vancouver)
                {
                    altitudeAssigned = 480;
                }

                // Vertical speed eases down by 1.5 per second toward descentSpeed and up by 2.2
                // per second toward climbSpeed rather than jumping.
                if (transform.position.y > altitudeAssigned)
                {
                    verticalSpeed -= 1.5f * Time.deltaTime;
                    if (verticalSpeed < descentSpeed)
                    {
                        verticalSpeed = descentSpeed;
                    }
                }
                if (transform.position.y < altitudeAssigned)
                {
                    verticalSpeed += 2.2f * Time.deltaTime;
                    if (verticalSpeed > climbSpeed)
                    {
                        verticalSpeed = climbSpeed;
                    }
                }
                break;

            case FlightPhase.baseLeg:
            case FlightPhase.final:

                // Reset to -3 every frame, so the small nudges below never accumulate. Glide path
                // tracking comes from the snap and the fixed 52 per second moves.
                verticalSpeed = -3f;

                float noseWheelOffsetHeight = 11; //11 is about right for CRJs

                // For example, distance 2000 with slope 0.14545 and elevation 10 gives 290.9 + 10
                // + 11 = 311.9.
                float altTgt = distanceToThreshold * glideSlope + elevation + noseWheelOffsetHeight;

                Vector3 noseWheelOffsetPos = transform.position;
                noseWheelOffsetPos.y = altTgt;

                altitudeAssigned = altTgt;

                // Within 20 units of the glide path, the aircraft is placed exactly on it.
                if (Mathf.Abs(altitudeAssigned - transform.position.y) < 20)
                {
                    transform.position = noseWheelOffsetPos;
                }

                // Farther off the path, the aircraft moves 52 units per second toward it (57 when
                // descending for one listed type), on top of the -3 vertical speed.
                if (transform.position.y > altitudeAssigned)
                {
                    if (aircraftType == AircraftType.Concorde)
                    {
                        transform.Translate(Vector3.down * 57 * Time.deltaTime, Space.World);
                    }
                    else
                    {
                        transform.Translate(Vector3.down * 52 * Time.deltaTime, Space.World);
                    }
                    verticalSpeed -= 1.6f * Time.deltaTime;
                    if (verticalSpeed < descentSpeed)
                    {
                        verticalSpeed = descentSpeed;
                    }
                }
                if (transform.position.y < altitudeAssigned)
                {
                    transform.Translate(Vector3.up * 52 * Time.deltaTime, Space.World);
                    verticalSpeed += 1.8f * Time.deltaTime;
                    if (verticalSpeed > climbSpeed)
                    {
                        verticalSpeed = climbSpeed;
                    }
                }

                break;

            case FlightPhase.flare:

                // Flare descends at a fixed 6 per second. Reaching elevation triggers touchdown,
                // which then sets descentSpeed to 4.
                verticalSpeed = -6;
                descentSpeed = -6;
                altitudeAssigned = elevation;

                break;

            case FlightPhase.landingRoll:

                verticalSpeed = 0;
                altitudeAssigned = elevation;
                // Ground phases zero vertical speed and pin y to field elevation each frame.
                transform.position = new Vector3(transform.position.x, elevation, transform.position.z);

                break;

             case FlightPhase.doomed:

                // Doomed aircraft drop at 50 per second. Within 5 units of the ground,
                // crashLanding is called.
                verticalSpeed = -50;
                altitudeAssigned = elevation;

                if (Mathf.Abs(transform.position.y - elevation) < 5)
                {
                    crashing = true;
                    crashLanding();
                }

                break;

            case FlightPhase.taxiIn:
                verticalSpeed = 0;
                altitudeAssigned = elevation;
                transform.position = new Vector3(transform.position.x, elevation, transform.position.z);
                break;

            case FlightPhase.loading:
                verticalSpeed = 0;
                altitudeAssigned = elevation;
                transform.position = new Vector3(transform.position.x, elevation, transform.position.z);
                break;

            case FlightPhase.requestingTaxi:
                verticalSpeed = 0;
                altitudeAssigned = elevation;
                transform.position = new Vector3(transform.position.x, elevation, transform.position.z);
                break;

            case FlightPhase.taxiOut:
                verticalSpeed = 0;
                altitudeAssigned = elevation;
                transform.position = new Vector3(transform.position.x, elevation, transform.position.z);
                break;

            case FlightPhase.pastHoldLine:
                verticalSpeed = 0;
                altitudeAssigned = elevation;
                transform.position = new Vector3(transform.position.x, elevation, transform.position.z);
                break;

            case FlightPhase.takeoff:
                verticalSpeed = 0;
                altitudeAssigned = elevation;
                transform.position = new Vector3(transform.position.x, elevation, transform.position.z);
                break;

            case FlightPhase.climbout:

                altitudeAssigned = 800;

                if (fireFighter == true)
                {
                    altitudeAssigned = 700;
                }

                if (GameManager.airport == Airport.Vancouver)
                {
                    altitudeAssigned = 480;
                }

                // Climb phases keep adding 1.5 per second (4 for one type) up to climbSpeed. From
                // 0 they reach 30 after 20 seconds, and the snap below levels them at the target.
                verticalSpeed += 1.5f * Time.deltaTime;

                if (aircraftType == AircraftType.Concorde)
                {
                    verticalSpeed += 2.5f * Time.deltaTime;
                }

                if (verticalSpeed > climbSpeed)
                {
                    verticalSpeed = climbSpeed;
                }
                break;

            case FlightPhase.goAround:

                altitudeAssigned = 800;

                if (fireFighter == true)
                {
                    altitudeAssigned = 700;
                }

                if (GameManager.airport == Airport.Vancouver)
                {
                    altitudeAssigned = 480;
                }

                verticalSpeed += 1.5f * Time.deltaTime;

                if (aircraftType == AircraftType.Concorde)
                {
                    verticalSpeed += 2.5f * Time.deltaTime;
                }

                if (verticalSpeed > climbSpeed)
                {
                    verticalSpeed = climbSpeed;
                }
                break;

            case FlightPhase.runwayChange:

                altitudeAssigned = 800;

                if (fireFighter == true)
                {
                    altitudeAssigned = 700;
                }

                if (GameManager.airport == Airport.Vancouver)
                {
                    altitudeAssigned = 480;
                }

                verticalSpeed += 1.5f * Time.deltaTime;

                if (aircraftType == AircraftType.Concorde)
                {
                    verticalSpeed += 2.5f * Time.deltaTime;
                }

                if (verticalSpeed > climbSpeed)
                {
                    verticalSpeed = climbSpeed;
                }
                break;

            case FlightPhase.taxiShort:
                verticalSpeed = 0;
                altitudeAssigned = elevation;
                transform.position = new Vector3(transform.position.x, elevation, transform.position.z);
                break;
        }

        // Within 0.5 of the target, height snaps to it and vertical speed is zeroed. This is what
        // levels climbs and descents.
        if (Mathf.Abs(transform.position.y - altitudeAssigned) < 0.5f)
        {
            transform.position = new Vector3(transform.position.x, altitudeAssigned, transform.position.z);
            verticalSpeed = 0;
        }

        // Vertical motion is applied in world space after any snap.
        transform.Translate(Vector3.up * verticalSpeed * Time.deltaTime, Space.World);

        // The airborne check makes touchdown run once per landing, since touchdown clears the
        // flag.
        if (airborne)
        {
            if (transform.position.y <= elevation)
            {
                touchdown();
            }
        }
    }

    /// <summary>
    /// Posts a news message through GameManager's flag and string, stops smoke and fires (chutes
    /// stay as they are), then hands the crash to airportScript and ends the emergency there.
    /// </summary>
    private void crashLanding()
    {

        if (currentEmergency == EmergencyType.crash)
        {
            GameManager.newEmergencyTweet_string = "A passenger jet has crashed for unknown reasons.  Standby for details.";
        }
        else
        {
            GameManager.newEmergencyTweet_string = "A passenger jet has crashed near the airport.  Standby for details.";
        }

        GameManager.newEmergencyTweet = true;

        stopSmoke();
        stopCabinFire();
        stopEngineFire();

        airportScript.crashLanding(gameObject);
        airportScript.emergencyOver();
    }

    private void touchdown()
    {
        // The satisfaction change runs even during a replay, because it comes before the replay
        // check.
        airportScript.adjustPassengerSatisfactionSlider(GameManager.passengerSatisfaction_landing);

        if (airportScript.replaying)
        {
            return;
        }

            // All types except the five listed play the touchdown sound and tire smoke at the
            // touchdown point.
            if (aircraftType != AircraftType.C172F && aircraftType != AircraftType.CL215F && aircraftType != AircraftType.DHC2F && aircraftType != AircraftType.DHC3F && aircraftType != AircraftType.DHC6F)
            {
                sounds.playTouchdown();
                airportScript.showTireSmoke(transform.position.x, transform.position.z);
            }

            // Only the listed types play the reverser sound.
            if (aircraftType == AircraftType.A320 || aircraftType == AircraftType.A330 || aircraftType == AircraftType.A380 ||
                aircraftType == AircraftType.B737 || aircraftType == AircraftType.B747 || aircraftType == AircraftType.B757 ||
                aircraftType == AircraftType.B767 || aircraftType == AircraftType.B777 || aircraftType == AircraftType.B787 ||
                aircraftType == AircraftType.Concorde || aircraftType == AircraftType.DC10 || aircraftType == AircraftType.GLF4 ||
                aircraftType == AircraftType.MD11 || aircraftType == AircraftType.MD80)
            {
                sounds.playReverser();
            }
        
        wakeOn();

        // Landing roll starts here, and adjustSpeed takes over with the exit speed ramp.
        flightPhase = FlightPhase.landingRoll;

        if (groundAssistanceRequired == true) //aircraft already has an emergency
        {
            speedAssigned = 0;
            decelerationRate = 8;
        }

        main.refreshPanel(this.gameObject);

        // The airborne flag stops further touchdowns. descentSpeed is set to 4, and resetAircraft
        // restores -15 for the next flight.
        airborne = false;
        descentSpeed = 4;

        altitudeAssigned = elevation;
        transform.position = new Vector3(transform.position.x, elevation, transform.position.z);

        pitchAssigned = 359.4f;

        // The remaining aircraftScore is added to the game score. For example, after 30 seconds of
        // waiting, 1000 - 300 = 700 is added.
        airportScript.adjustScore(aircraftScore);

        turningSteeplyForRunwayChange = false;
    }

    /// <summary>
    /// Only the five listed types have trails. They are shown 0.2 seconds later with a short trail
    /// that delayedWakeOn lengthens to 2 seconds.
    /// </summary>
    public void wakeOn()
    {
        if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F
                || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F)
        {
            Invoke("delayedWakeOn", 0.2f);
            trailRenderer1.time = 0.3f;
            trailRenderer2.time = 0.3f;
        }
    }

    public void wakeOff()
    {
        if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F
                || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F)
        {
            // For the five listed types, the trail is shortened to 1.5 seconds and hidden 3
            // seconds later by delayedWakeOff, which restores the 2-second length for next time.
            Invoke("delayedWakeOff", 3f);
            trailRenderer1.time = 1.5f;
            trailRenderer2.time = 1.5f;
        }
    }

    public void delayedWakeOn()
    {
        if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F
                || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F)
        {
            trailRenderer1.enabled = true;
            trailRenderer2.enabled = true;
            trailRenderer1.time = 2f;
            trailRenderer2.time = 2f;
        }
    }

    public void delayedWakeOff()
    {
        if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F
                || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F)
        {
            trailRenderer1.enabled = false;
            trailRenderer2.enabled = false;
            trailRenderer1.time = 2f;
            trailRenderer2.time = 2f;
        }
    }

    /// <summary>
    /// Finishes an arrival at its gate: the path is retired, loading starts with a random boarding
    /// delay, the gate door closes, service vehicles move out and the path display stops.
    /// </summary>
    public void arrivedAtGate()
    {
        wakeOff();

        expeditingOff = false;

        aircraftPath.inactive = true;
        aircraftPath.waypointList.Clear();
        // While loading, the aircraft has no path. assignTaxi builds a departure path later.
        aircraftPath = null;
        aircraftLabelText.text = "UNLOADING";
        flightPhase = FlightPhase.loading;
        main.refreshPanel(this.gameObject);

        // Integer Range(0, 7) gives 0 to 6, so boarding takes 12 to 18 seconds, or 8 to 14 at
        // RockyMountain.
        int randomNum = UnityEngine.Random.Range(0, 7);
        int boardingTime = 12 + randomNum;

        if (GameManager.airport == Airport.RockyMountain)
        {
            boardingTime -= 4;
            Invoke("readyForTaxi", boardingTime);
        }
        else
        {
            Invoke("readyForTaxi", boardingTime);
        }

        //close the door on the gate
        gateOpen = false;

        // gate must be 1 or more here, as for the gate, tanker and cargo truck lists below.
        gateList[gate - 1].transform.Find("PivotArm").GetComponent<DoorScript>().ChangeDoorState();
        GateHeightScript gateScript = gateList[gate - 1].transform.GetComponent<GateHeightScript>();
        gateScript.gateAngle = gateAngle;
        gateScript.ChangeDoorState();

        targetPropSpeed = 0;
        parked = true;

        // vehicleMotion is reused for each vehicle, so afterwards it refers to the cargo truck.
        vehicleMotion = tankerList[gate - 1].transform.GetComponent<VehicleMotion>();
        vehicleMotion.moveOut();

        vehicleMotion = cargoTruckList[gate - 1].transform.GetComponent<VehicleMotion>();
        vehicleMotion.moveOut();

        stopPathLineDisplay();
    }

    /// <summary>
    /// Marks the aircraft ready: restores the green marker and tag, sets requestingTaxi, hooks up
    /// the gate's jeep, pulls the vehicles back, spins the props and requests taxi by radio.
    /// </summary>
    public void readyForTaxi()
    {

        transform.Find("asdeGreen").GetComponent<MeshRenderer>().enabled = true;
        transform.Find("asde").GetComponent<MeshRenderer>().enabled = false;

        taxiAnyway = false;

        aircraftLabelText.text = "READY";
    
        aircraftLabel.SetActive(true);
        flightPhase = FlightPhase.requestingTaxi;

        main.refreshPanel(this.gameObject);

        // The jeep is connected to this aircraft with its wheel speed target set to -300.
        jeepMotion = jeepList[gate - 1].transform.GetComponent<JeepMotion>();
        jeepMotion.connectVehicle();
        jeepMotion.aircraft = this;
        jeepMotion.state = "connected";
        jeepMotion.enabled = true;
        jeepMotion.targetJeepWheelSpeed = -300;

        vehicleMotion = tankerList[gate - 1].transform.GetComponent<VehicleMotion>();
        vehicleMotion.moveBack();

        vehicleMotion = cargoTruckList[gate - 1].transform.GetComponent<VehicleMotion>();
        vehicleMotion.moveBack();

        targetPropSpeed = 1440;

        sounds.transmissionQueue(voice, callsign, "request_taxi", "", "");

        // The alternate tag view is turned off so the ready tag shows its image again.
        if (showAlternateTagInfo)
        {
            showAlternateTagInfo = false;
            aircraftLabel.transform.Find("DataTagPanel/Image").GetComponent<Image>().canvasRenderer.SetAlpha(1.0f);
        }

        // Records when waiting at the gate began.
        timeStartedWaitingAtGate = Time.time;

        // Clears any faster or slower step left from the arrival before departure.
        decelerationRate = normalDecelerationRate;
        speedAdjustment = SpeedAdjustment.normal;

    }



    /// <summary>
    /// Returns the aircraft to the state of a new arrival in flight at normalSpeed, clearing
    /// emergencies, commands, traffic holds and gate. Position, phase and path are not set here.
    /// </summary>
    public void resetAircraft()
    {

        crashing = false;
        emergencyExplodeOnImpact = false;

        currentEmergency = EmergencyType.none;
        emergencyInEffect = false;
        groundAssistanceRequired = false;
        finishedPushbackTurns = true;
        transform.Find("asdeGreen").GetComponent<MeshRenderer>().enabled = false;
        transform.Find("asde").GetComponent<MeshRenderer>().enabled = true;

            // Start runs at most once through this path. It also rerolls voice and callsign.
            if (initializeAircraft == false)
            {
                Start();
            }

        aircraftLabelEmrText.text = "";

        // Restores the descent limit that flare and touchdown change.
        descentSpeed = -15;
        showAlternateTagInfo = false;
        taxiSpeed = 20;
        turnSpeed = 20;
        immediateTakeoffAssigned = false;

        aircraftRadar.SetActive(true);

        arrivalOrDeparture = ArrivalOrDeparture.arrival;
        instruction = Instruction.holdShort;
        changingRunways = false;
        pushback = false;
        parked = false;
        speed = normalSpeed;
        speedAssigned = normalSpeed;
        speedAdjustment = SpeedAdjustment.normal;
        currentYRotationSpeed = 0;
        airborne = true;
        stopForTraffic = -1;
        holdingAircraft = -1;
        givingWay = false;
        crashed = false;
        climbSpeed = 30;
        gate = 0;
        expeditingOff = false;
        turningSteeplyForRunwayChange = false;
        // climbout here lets assignArrivalRunway apply its straight-to-final shortcut.
        flightPhaseAtGoAround = FlightPhase.climbout;
        wakeOff();
        taxiAnyway = false;
        changeArrowDirection(ArrowDirection.down);
    }

    /// <summary>
    /// Takes the aircraft out of play: hides its tag, releases the pilot camera, clears the gate
    /// and apron, deactivates the object, resets the score and destroys the path.
    /// </summary>
    public void removeExpiredAircraft()
    {

        aircraftLabel.SetActive(false);

        if (main.aircraftWithActiveCamera != null)
        {
            if (transform.Find("PilotCam").GetComponent<Camera>().enabled == true)
            {
                transform.Find("PilotCam").GetComponent<Camera>().enabled = false;
                main.aircraftWithActiveCamera = null;

                // If no tower camera is on after the pilot camera is turned off, camera 4 is
                // selected.
                if (airportScript.cam1.enabled == false && airportScript.cam2.enabled == false && airportScript.cam3.enabled == false)
                {
                    airportScript.toggleCameras(4);
                }
            }
        }
        
        gate = 0;
        apron = 1;

        // The path is emptied before deactivation and destroyed after it. Both steps are skipped
        // when there is no path.
        if (aircraftPath != null)
        {
            aircraftPath.inactive = true;
            aircraftPath.waypointList.Clear();
        }

        gameObject.SetActive(false);
        aircraftScore = 1000;

        if (aircraftPath != null)
        {
            aircraftPath.destroyPath();
            aircraftPath = null;
        }
    }

    /// <summary>
    /// Silences at once. adjustSoundPitch sets the volume again on the next moving frame.
    /// </summary>
    public void killSounds()
    {
        if (audioSource!= null)
        {
            audioSource.volume = 0;
        }
    }

    /// <summary>
    /// Horizontal distance only, ignoring height. For example, offsets of 3 and 4 give 5.
    /// </summary>
    public float getDistance(Waypoint waypoint)
    {
        float x = waypoint.x - this.gameObject.transform.position.x;
        float z = waypoint.z - this.gameObject.transform.position.z;

        return Mathf.Sqrt(x * x + z * z);
    }

    /// <summary>
    /// Flips the alternate tag flag and hides or shows DataTagPanel/Image through its alpha.
    /// readyForTaxi forces it back to shown.
    /// </summary>
    public void toggleTag()
    {
        if (showAlternateTagInfo)
        {
            showAlternateTagInfo = false;
            aircraftLabel.transform.Find("DataTagPanel/Image").GetComponent<Image>().canvasRenderer.SetAlpha(1.0f);
        }
        else
        {
            showAlternateTagInfo = true;
            aircraftLabel.transform.Find("DataTagPanel/Image").GetComponent<Image>().canvasRenderer.SetAlpha(0);
        }
    }

    /// <summary>
    /// Sets taxiAnyway, which readyForTaxi and resetAircraft clear.
    /// </summary>
    public void trafficJam()
    {
        taxiAnyway = true;
    }

    public ParticleSystem instantiatedDrop;

    /// <summary>
    /// Only fire fighter aircraft drop. Each call spawns a new particle instance.
    /// </summary>
    public void drop()
    {
        
        if (fireFighter == true)
        {
            // The instance is parented to the aircraft at the "drop" child's position and
            // rotation, played at once and scheduled for destruction 5 seconds later.
            var instance = GameObject.Instantiate(instantiatedDrop, transform.Find("drop").transform.position, transform.Find("drop").transform.rotation, gameObject.transform);
            instance.GetComponent<ParticleSystem>().Play();
            Destroy(instance, 5);
        }
    }


    /// <summary>
    /// Optional effect objects. Each start and stop method checks its object for null first.
    /// </summary>
    public GameObject engine_fire;
    public GameObject cabin_fire;
    public GameObject smoke;
    public GameObject chute1;
    public GameObject chute2;
    public GameObject chute3;
    public GameObject chute4;

    public void startCabinFire()
    {
        if (cabin_fire != null)
        {
            cabin_fire.SetActive(true);
        }
    }

    public void stopCabinFire()
    {
        if (cabin_fire != null)
        {
            cabin_fire.SetActive(false);
        }
    }

    public void startEngineFire()
    {
        if (engine_fire != null)
        {
            engine_fire.SetActive(true);
        }
    }

    public void stopEngineFire()
    {
        if (engine_fire != null)
        {
            engine_fire.SetActive(false);
        }
    }

    public void startSmoke()
    {
        if (smoke != null)
        {
            smoke.SetActive(true);
            smoke.GetComponent<ParticleSystem>().Play();
        }
    }

    /// <summary>
    /// Stops emitting at once but deactivates the object only later, through a name-based Invoke.
    /// </summary>
    public void stopSmoke()
    {
        if (smoke != null)
        {
            smoke.GetComponent<ParticleSystem>().Stop();
            Invoke("deactivateSmokeObject", 30); //waits for smoke to dissipate
        }
    }

    public void deactivateSmokeObject()
    {
        if (smoke != null)
        {
            smoke.SetActive(false);
        }
    }

    /// <summary>
    /// chute1 being assigned is taken to mean all four chutes are.
    /// </summary>
    public void startChutes()
    {
        if (chute1 != null)
        {
            chute1.SetActive(true);
            chute2.SetActive(true);
            chute3.SetActive(true);
            chute4.SetActive(true);
        }
    }

    public void stopChutes()
    {
        if (chute1 != null)
        {
            chute1.SetActive(false);
            chute2.SetActive(false);
            chute3.SetActive(false);
            chute4.SetActive(false);
        }
    }

    /// <summary>
    /// Always stops all effects. Only when an emergency is in effect does it clear the emergency
    /// state, send the aircraft to taxiShort at taxi speed and notify airportScript.
    /// </summary>
    public void emergencyOver()
    {
        stopSmoke();
        stopChutes();
        stopCabinFire();
        stopEngineFire();

        if (emergencyInEffect == true)
        {
            aircraftLabelEmrText.text = "";
            emergencyInEffect = false;
            currentEmergency = EmergencyType.none;
            groundAssistanceRequired = false;

            speedAssigned = taxiSpeed;
            flightPhase = FlightPhase.taxiShort;

            airportScript.emergencyOver();
        }
    }

    /// <summary>
    /// Turns a departure back into an arrival on a random runway. Non-departures are ignored.
    /// </summary>
    public void returnForLanding()
    {
        // Integer Range excludes the upper bound, so runway is 1 to numArrivalRunways.
        int runway = UnityEngine.Random.Range(1, airportScript.numArrivalRunways + 1);

        if (arrivalOrDeparture == ArrivalOrDeparture.departure)
        {
            arrivalOrDeparture = ArrivalOrDeparture.arrival;
            assignArrivalRunway(runway);
        }
    }




}
