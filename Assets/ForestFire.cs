/*
 * Simulates a forest fire as one shared static float whose rounded value sets how many of 40 scene
 * fire objects are shown. It can also seed five firefighting aircraft into an airport. Start picks
 * the starting intensity from the game mode, loads the 40 slots into a static list and schedules
 * increaseFire once a second. decreaseFire lowers the intensity, and updateFires clamps it and
 * then shows or hides each slot. generateCastlegarTraffic runs plane1 through plane5 in a fire
 * mode; each one instantiates an aircraft, registers it in the airport script's lists and parks it
 * at a gate or places it on a taxi path.
 */
using System.Collections.Generic;
using UnityEngine;

public class ForestFire : MonoBehaviour
{
    /// <summary>
    /// Fire size, kept between 0 and 40 by checkFireIntensityLimits. The first
    /// Mathf.Round(fireIntensity) entries of fireList are active and the rest are hidden. Because
    /// it is static, every caller of decreaseFire and updateFires shares one value.
    /// </summary>
    public static float fireIntensity;
    /// <summary>
    /// Amount added to fireIntensity on each one-second tick. checkFireIntensityLimits zeroes it
    /// once the fire drops to 0.5 or below, and only Start sets it back, so an extinguished fire
    /// stays out.
    /// </summary>
    public static float fireGrowthRate;

    /// <summary>
    /// Static list shared by the static methods, in fire1..fire40 order. Index i is shown once the
    /// rounded intensity exceeds i, so this order is the order in which fires appear as the fire
    /// grows.
    /// </summary>
    public static List<GameObject> fireList = new List<GameObject>();

    /// <summary>
    /// Scene fire objects assigned in the Inspector. updateFires calls SetActive on every slot, so
    /// all 40 must be assigned.
    /// </summary>
    public GameObject fire1;
    public GameObject fire2;
    public GameObject fire3;
    public GameObject fire4;
    public GameObject fire5;
    public GameObject fire6;
    public GameObject fire7;
    public GameObject fire8;
    public GameObject fire9;
    public GameObject fire10;

    public GameObject fire11;
    public GameObject fire12;
    public GameObject fire13;
    public GameObject fire14;
    public GameObject fire15;
    public GameObject fire16;
    public GameObject fire17;
    public GameObject fire18;
    public GameObject fire19;
    public GameObject fire20;

    public GameObject fire21;
    public GameObject fire22;
    public GameObject fire23;
    public GameObject fire24;
    public GameObject fire25;
    public GameObject fire26;
    public GameObject fire27;
    public GameObject fire28;
    public GameObject fire29;
    public GameObject fire30;

    public GameObject fire31;
    public GameObject fire32;
    public GameObject fire33;
    public GameObject fire34;
    public GameObject fire35;
    public GameObject fire36;
    public GameObject fire37;
    public GameObject fire38;
    public GameObject fire39;
    public GameObject fire40;

    public static bool notification_extinguished;
    public static bool notification_outOfControl;

    void Start()
    {
        // Worked cases: fire mode starts at 15, so 15 objects show. largeFire starts at 39.7,
        // which rounds to 40, so every slot shows and later growth is capped at 40. Any other mode
        // starts at 0; the first updateFires sees 0 <= 0.5 and zeroes the growth rate, so the fire
        // never appears.
        if (GameManager.gameMode == GameMode.fire)
        {
            fireIntensity = 15f;
        } else if (GameManager.gameMode == GameMode.largeFire)
        {
            fireIntensity = 39.7f;
        } else
        {
            fireIntensity = 0;
        }

        // At 0.004 per second, growing from 15 to 15.5 takes about 125 ticks. Mathf.Round then
        // yields 16 and the sixteenth fire appears, so one object is added roughly every 250
        // seconds.
        fireGrowthRate = 0.004f;

        // The array order fixes the list order described at fireList.
        GameObject[] fires = { fire1, fire2, fire3, fire4, fire5, fire6, fire7, fire8, fire9, fire10,
                                fire11, fire12, fire13, fire14, fire15, fire16, fire17, fire18, fire19, fire20,
                                fire21, fire22, fire23, fire24, fire25, fire26, fire27, fire28, fire29, fire30,
                                fire31, fire32, fire33, fire34, fire35, fire36, fire37, fire38, fire39, fire40};

        // The list is static and outlives this instance, so it is cleared before refilling.
        // Without the Clear, a second Start would append another 40 entries, and later indices
        // would refer to the older slots.
        fireList.Clear();
        fireList.AddRange(fires);

        // The method is named by string, so renaming increaseFire breaks the schedule without a
        // compile error. The zero delay makes the first tick, and so the first updateFires, run
        // right away, which applies the initial intensity to the scene.
        InvokeRepeating("increaseFire", 0f, 1f);
    }

    public void increaseFire()
    {
        // Grows the fire by one step and then refreshes the visible objects. updateFires applies
        // the 40 cap and the 0.5 floor, so the growth here needs no check of its own.
        fireIntensity = fireIntensity + fireGrowthRate;
        updateFires();
        
    }

    /// <summary>
    /// Each call lowers the intensity by 1, and by 2 for a DC10. For example, 10.3 after a DC10
    /// drop becomes 8.3, which rounds to 8 visible fires. At 1.2, a DC10 drop gives -0.8; the clamp
    /// sets it to 0 and stops growth, which ends the fire.
    /// </summary>
    public static void decreaseFire(AircraftType type)
    {
        fireIntensity --;

        if (type == AircraftType.DC10)
        {
            fireIntensity--;
        }

        updateFires();
    }

    /// <summary>
    /// Clamps the intensity first, then sets every slot's active state. Slots are rewritten on each
    /// call, whether they are being shown or hidden.
    /// </summary>
    public static void updateFires()
    {
        checkFireIntensityLimits();
        
        for (int i = 0; i < fireList.Count; i++)
        {
            // Mathf.Round rounds halves to the even integer. So 2.5 shows 2 fires, 3.5 shows 4,
            // and 15 shows indices 0 to 14.
            if (i >= Mathf.Round(fireIntensity))
            {
                fireList[i].SetActive(false);
            }
            else
            {
                fireList[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// The upper cap of 40 matches the number of slots. The lower floor snaps small values to 0 and
    /// stops growth, and nothing in this class restarts it except Start. Values between 0.5 and 40
    /// pass unchanged.
    /// </summary>
    public static void checkFireIntensityLimits()
    {
        if (fireIntensity > 40)
        {
            fireIntensity = 40;
        }

        if (fireIntensity <= .5f)
        {
            fireIntensity = 0;
            fireGrowthRate = 0f;
        }
    }

    /// <summary>
    /// Spawns the firefighters only in a fire mode. They take arrayPos 30 to 34, and each reads
    /// back its label at that same fixed index in aircraftLabelList. That index is the label just
    /// added only if the list held exactly 30 entries before plane1 and the calls run in this
    /// order.
    /// </summary>
    public static void generateCastlegarTraffic(KingstonJamaica airportScript)
    {
        if (GameManager.gameMode == GameMode.fire || GameManager.gameMode == GameMode.largeFire)
        {
            plane1(airportScript);
            plane2(airportScript);
            plane3(airportScript);
            plane4(airportScript);
            plane5(airportScript);
        }
    }

    public static void plane1(KingstonJamaica airportScript)
    {
        // Spawned at a fixed point off the airfield and moved into place further down in this
        // method.
        GameObject aircraft = GameObject.Instantiate(airportScript.CL215L, new Vector3(6643f, 400f, 2660f), Quaternion.Euler(new Vector3(350f, 350f, 0)));
        airportScript.aircraftList.Add(aircraft);
        aircraft.transform.parent = airportScript.aircraftParent.transform;
        // The aircraft's own pilot camera is turned off, which leaves scene rendering to the other
        // cameras.
        aircraft.transform.Find("PilotCam").GetComponent<Camera>().enabled = false;

        Aircraft aircraftScript = aircraft.GetComponent<Aircraft>();
        // The firefighter flag and array slot are set before the script is added to the airport's
        // script list.
        aircraftScript.fireFighter = true;
        aircraftScript.arrayPos = 30;
        aircraftScript.airportScript = airportScript;
        airportScript.aircraftScriptList.Add(aircraftScript);
        // These assign the airport's list references to the aircraft, so both sides see later
        // changes to the same lists.
        aircraftScript.gateList = airportScript.gateList;
        aircraftScript.jeepList = airportScript.jeepList;
        aircraftScript.tankerList = airportScript.tankerList;
        aircraftScript.cargoTruckList = airportScript.cargoTruckList;
        aircraftScript.aircraftType = AircraftType.CL215L;
        aircraftScript.airline = "FIF";
        // Called after aircraftType and airline are assigned, so whatever it reads from them is
        // already set.
        SetAircraftProperties.setAircraftProperties(aircraftScript);

        GameObject aircraftLabel = GameObject.Instantiate(airportScript.acLabel, new Vector3(6643f, 400f, 2660f), Quaternion.Euler(new Vector3(350f, 350f, 0)));
        airportScript.aircraftLabelList.Add(aircraftLabel);
        aircraftLabel.transform.SetParent(airportScript.aircraftParent.transform);
        // This initial text is replaced by "READY" further down in this method.
        aircraftLabel.transform.Find("DataTagPanel/SuperText").GetComponent<UnityEngine.UI.Text>().text = "ARR\nRWY 30";
        aircraftScript.aircraftLabel = aircraftLabel;
        aircraftScript.baseSoundVolume = 0f;
        // Both targetPropSpeed values are set within this method, and the later 1440 is the one
        // that remains. The sound volume stays at 0.
        aircraftScript.targetPropSpeed = 0;

        // Hides the aircraft's radar child object.
        aircraftScript.transform.Find("radar").gameObject.SetActive(false);

        //setup aircraft setup at gate 600
        aircraftScript.gate = 6;
        // Parks at gate 6 on apron 2 and marks gate6 as taken in the shared GateManager state.
        aircraftScript.apron = 2;
        GateManager.gate6.taken = true;
        // Ground level (y = 0). The X and Z positions are passed through AdjustPositionByAngle for
        // this aircraft type at 90 degrees. The yaw of 90 matches the heading set below.
        aircraft.transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(1025.3f, aircraftScript.aircraftType, 90), 0f, AdjustPositionByAngle.adjustInstantiationZ(-2335, aircraftScript.aircraftType, 90));
        aircraft.transform.rotation = Quaternion.Euler(359.9f, 90, 0);

        aircraftScript.speed = aircraftScript.speedAssigned = 0f;
        aircraftScript.heading = aircraftScript.headingAssigned = 90f;
        // The aircraft sits at zero speed in requestingTaxi. The wait timer starts now.
        aircraftScript.flightPhase = FlightPhase.requestingTaxi;
        aircraftScript.airborne = false;
        aircraftScript.timeStartedWaitingAtGate = Time.time;

        //turn on ASDE greens, turn off ASDE
        aircraftScript.transform.Find("asdeGreen").GetComponent<MeshRenderer>().enabled = true;
        // A parked aircraft shows the green ASDE marker and hides the normal one; plane4 and
        // plane5, which are taxiing, do the opposite.
        aircraftScript.transform.Find("asde").GetComponent<MeshRenderer>().enabled = false;

        // Rebinds the label through the fixed index 30, then caches its text component and sets it
        // to "READY".
        aircraftScript.aircraftLabel = airportScript.aircraftLabelList[30];
        aircraftScript.aircraftLabelText = airportScript.aircraftLabelList[30].transform.Find("DataTagPanel/SuperText").GetComponent<UnityEngine.UI.Text>();
        aircraftScript.aircraftLabelText.text = "READY";
        aircraftScript.targetPropSpeed = 1440;

        // With any other setting, the label keeps the active state it had when instantiated.
        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
            aircraftScript.aircraftLabel.SetActive(true);
    }

    public static void plane2(KingstonJamaica airportScript)
    {
        // Same sequence as plane1, with a BER2 at arrayPos 31.
        GameObject aircraft = GameObject.Instantiate(airportScript.BER2, new Vector3(6643f, 400f, 2660f), Quaternion.Euler(new Vector3(350f, 350f, 0)));
        airportScript.aircraftList.Add(aircraft);
        aircraft.transform.parent = airportScript.aircraftParent.transform;
        aircraft.transform.Find("PilotCam").GetComponent<Camera>().enabled = false;

        Aircraft aircraftScript = aircraft.GetComponent<Aircraft>();
        aircraftScript.fireFighter = true;
        aircraftScript.arrayPos = 31;
        aircraftScript.airportScript = airportScript;
        airportScript.aircraftScriptList.Add(aircraftScript);
        aircraftScript.gateList = airportScript.gateList;
        aircraftScript.jeepList = airportScript.jeepList;
        aircraftScript.tankerList = airportScript.tankerList;
        aircraftScript.cargoTruckList = airportScript.cargoTruckList;
        aircraftScript.aircraftType = AircraftType.BER2;
        aircraftScript.airline = "FIF";
        SetAircraftProperties.setAircraftProperties(aircraftScript);

        GameObject aircraftLabel = GameObject.Instantiate(airportScript.acLabel, new Vector3(6643f, 400f, 2660f), Quaternion.Euler(new Vector3(350f, 350f, 0)));
        airportScript.aircraftLabelList.Add(aircraftLabel);
        aircraftLabel.transform.SetParent(airportScript.aircraftParent.transform);
        aircraftLabel.transform.Find("DataTagPanel/SuperText").GetComponent<UnityEngine.UI.Text>().text = "ARR\nRWY 30";
        aircraftScript.aircraftLabel = aircraftLabel;
        aircraftScript.baseSoundVolume = 0f;
        aircraftScript.targetPropSpeed = 0;

        aircraftScript.transform.Find("radar").gameObject.SetActive(false);

        //setup aircraft setup at gate 700
        aircraftScript.gate = 7;
        aircraftScript.apron = 2;
        // Gate 7, which lies 143.4 units further along Z than gate 6 (-2478.4 vs -2335), on the
        // same X line.
        GateManager.gate7.taken = true;
        aircraft.transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(1025.3f, aircraftScript.aircraftType, 90), 0f, AdjustPositionByAngle.adjustInstantiationZ(-2478.4f, aircraftScript.aircraftType, 90));
        aircraft.transform.rotation = Quaternion.Euler(359.9f, 90, 0);

        aircraftScript.speed = aircraftScript.speedAssigned = 0f;
        aircraftScript.heading = aircraftScript.headingAssigned = 90f;
        aircraftScript.flightPhase = FlightPhase.requestingTaxi;
        aircraftScript.airborne = false;
        aircraftScript.timeStartedWaitingAtGate = Time.time;

        //turn on ASDE greens, turn off ASDE
        aircraftScript.transform.Find("asdeGreen").GetComponent<MeshRenderer>().enabled = true;
        aircraftScript.transform.Find("asde").GetComponent<MeshRenderer>().enabled = false;

        // Fixed index 31 matches this aircraft's arrayPos.
        aircraftScript.aircraftLabel = airportScript.aircraftLabelList[31];
        aircraftScript.aircraftLabelText = airportScript.aircraftLabelList[31].transform.Find("DataTagPanel/SuperText").GetComponent<UnityEngine.UI.Text>();
        aircraftScript.aircraftLabelText.text = "READY";
        aircraftScript.targetPropSpeed = 1440;

        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
            aircraftScript.aircraftLabel.SetActive(true);
    }

    public static void plane3(KingstonJamaica airportScript)
    {
        // Same sequence as plane1, with a DC6 at arrayPos 32.
        GameObject aircraft = GameObject.Instantiate(airportScript.DC6, new Vector3(6643f, 400f, 2660f), Quaternion.Euler(new Vector3(350f, 350f, 0)));
        airportScript.aircraftList.Add(aircraft);
        aircraft.transform.parent = airportScript.aircraftParent.transform;
        aircraft.transform.Find("PilotCam").GetComponent<Camera>().enabled = false;

        Aircraft aircraftScript = aircraft.GetComponent<Aircraft>();
        aircraftScript.fireFighter = true;
        aircraftScript.arrayPos = 32;
        aircraftScript.airportScript = airportScript;
        airportScript.aircraftScriptList.Add(aircraftScript);
        aircraftScript.gateList = airportScript.gateList;
        aircraftScript.jeepList = airportScript.jeepList;
        aircraftScript.tankerList = airportScript.tankerList;
        aircraftScript.cargoTruckList = airportScript.cargoTruckList;
        aircraftScript.aircraftType = AircraftType.DC6;
        aircraftScript.airline = "FIF";
        SetAircraftProperties.setAircraftProperties(aircraftScript);

        GameObject aircraftLabel = GameObject.Instantiate(airportScript.acLabel, new Vector3(6643f, 400f, 2660f), Quaternion.Euler(new Vector3(350f, 350f, 0)));
        airportScript.aircraftLabelList.Add(aircraftLabel);
        aircraftLabel.transform.SetParent(airportScript.aircraftParent.transform);
        aircraftLabel.transform.Find("DataTagPanel/SuperText").GetComponent<UnityEngine.UI.Text>().text = "ARR\nRWY 30";
        aircraftScript.aircraftLabel = aircraftLabel;
        aircraftScript.baseSoundVolume = 0f;
        aircraftScript.targetPropSpeed = 0;

        aircraftScript.transform.Find("radar").gameObject.SetActive(false);
        //setup aircraft setup at gate 800
        aircraftScript.gate = 8;
        aircraftScript.apron = 2;
        // Gate 8, 165.6 units beyond gate 7 (-2644 vs -2478.4).
        GateManager.gate8.taken = true;
        aircraft.transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(1025.3f, aircraftScript.aircraftType, 90), 0f, AdjustPositionByAngle.adjustInstantiationZ(-2644f, aircraftScript.aircraftType, 90));
        aircraft.transform.rotation = Quaternion.Euler(359.9f, 90, 0);

        aircraftScript.speed = aircraftScript.speedAssigned = 0f;
        aircraftScript.heading = aircraftScript.headingAssigned = 90f;
        aircraftScript.flightPhase = FlightPhase.requestingTaxi;
        aircraftScript.airborne = false;
        aircraftScript.timeStartedWaitingAtGate = Time.time;

        //turn on ASDE greens, turn off ASDE
        aircraftScript.transform.Find("asdeGreen").GetComponent<MeshRenderer>().enabled = true;
        aircraftScript.transform.Find("asde").GetComponent<MeshRenderer>().enabled = false;

        // Fixed index 32 matches this aircraft's arrayPos.
        aircraftScript.aircraftLabel = airportScript.aircraftLabelList[32];
        aircraftScript.aircraftLabelText = airportScript.aircraftLabelList[32].transform.Find("DataTagPanel/SuperText").GetComponent<UnityEngine.UI.Text>();
        aircraftScript.aircraftLabelText.text = "READY";
        aircraftScript.targetPropSpeed = 1440;

        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
            aircraftScript.aircraftLabel.SetActive(true);
    }

    public static void plane4(KingstonJamaica airportScript)
    {
        // A DC6 at arrayPos 33 that starts already taxiing out instead of parked.
        GameObject aircraft = GameObject.Instantiate(airportScript.DC6, new Vector3(6643f, 400f, 2660f), Quaternion.Euler(new Vector3(350f, 350f, 0)));
        airportScript.aircraftList.Add(aircraft);
        aircraft.transform.parent = airportScript.aircraftParent.transform;
        aircraft.transform.Find("PilotCam").GetComponent<Camera>().enabled = false;

        Aircraft aircraftScript = aircraft.GetComponent<Aircraft>();
        aircraftScript.fireFighter = true;
        aircraftScript.arrayPos = 33;
        aircraftScript.airportScript = airportScript;
        airportScript.aircraftScriptList.Add(aircraftScript);
        aircraftScript.gateList = airportScript.gateList;
        aircraftScript.jeepList = airportScript.jeepList;
        aircraftScript.tankerList = airportScript.tankerList;
        aircraftScript.cargoTruckList = airportScript.cargoTruckList;
        aircraftScript.aircraftType = AircraftType.DC6;
        aircraftScript.airline = "FIF";
        SetAircraftProperties.setAircraftProperties(aircraftScript);

        GameObject aircraftLabel = GameObject.Instantiate(airportScript.acLabel, new Vector3(6643f, 400f, 2660f), Quaternion.Euler(new Vector3(350f, 350f, 0)));
        airportScript.aircraftLabelList.Add(aircraftLabel);
        aircraftLabel.transform.SetParent(airportScript.aircraftParent.transform);
        aircraftLabel.transform.Find("DataTagPanel/SuperText").GetComponent<UnityEngine.UI.Text>().text = "ARR\nRWY 30";
        aircraftScript.aircraftLabel = aircraftLabel;
        aircraftScript.baseSoundVolume = 0f;
        aircraftScript.targetPropSpeed = 0;

        aircraftScript.transform.Find("radar").gameObject.SetActive(false);

        //setup aircraft setup at gate 0
        aircraftScript.gate = 0;
        // Gate 0 with no GateManager gate marked taken, since this aircraft starts away from the
        // gates.
        aircraftScript.apron = 2;
        // The traffic pattern decides where the aircraft starts, its heading and which departure
        // path it follows.
        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
        {
            // PatternA: faces 180 degrees at (1155, -2858) before position adjustment.
            aircraft.transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(1155f, aircraftScript.aircraftType, 90), 0f, AdjustPositionByAngle.adjustInstantiationZ(-2858f, aircraftScript.aircraftType, 90));
            aircraft.transform.rotation = Quaternion.Euler(359.9f, 180, 0);
            aircraftScript.heading = aircraftScript.headingAssigned = 180;

            aircraftScript.aircraftPath = aircraftScript.gameObject.AddComponent<Path_CG_Dep_34_F>();
            // RemoveAt(0) drops the path's first waypoint, so the aircraft starts toward the
            // second.
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
        }
        else
        {
            // Other pattern: faces 360 degrees, the same yaw as 0, at (1142, -923).
            aircraft.transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(1142f, aircraftScript.aircraftType, 90), 0f, AdjustPositionByAngle.adjustInstantiationZ(-923f, aircraftScript.aircraftType, 90));
            aircraft.transform.rotation = Quaternion.Euler(359.9f, 360, 0);
            aircraftScript.heading = aircraftScript.headingAssigned = 360;

            aircraftScript.aircraftPath = aircraftScript.gameObject.AddComponent<Path_CG_Dep_16_F>();
            // Each RemoveAt(0) shifts the list down by one, so four calls drop the first four
            // waypoints of this path.
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
        }
        
        // Taxiing out with hold-short as the current instruction, unlike the gate aircraft in
        // requestingTaxi.
        aircraftScript.flightPhase = FlightPhase.taxiOut;
        aircraftScript.airborne = false;
        aircraftScript.timeStartedWaitingAtGate = Time.time;

        //turn on ASDE, turn off ASDE greens
        aircraftScript.transform.Find("asdeGreen").GetComponent<MeshRenderer>().enabled = false;
        // A moving aircraft shows the normal ASDE marker and hides the green one.
        aircraftScript.transform.Find("asde").GetComponent<MeshRenderer>().enabled = true;

        // Fixed index 33 matches this aircraft's arrayPos.
        aircraftScript.aircraftLabel = airportScript.aircraftLabelList[33];
        aircraftScript.aircraftLabelText = airportScript.aircraftLabelList[33].transform.Find("DataTagPanel/SuperText").GetComponent<UnityEngine.UI.Text>();
        aircraftScript.aircraftLabelText.text = "READY";
        aircraftScript.targetPropSpeed = 1440;
        // Starts moving at the aircraft's taxi speed. This is read after setAircraftProperties has
        // run.
        aircraftScript.speed = aircraftScript.speedAssigned = aircraftScript.taxiSpeed;

        aircraftScript.parked = false;
        aircraftScript.instruction = Instruction.holdShort;

        // clickOn hides the label and alwaysOn shows it; other settings leave it as instantiated.
        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.clickOn)
            aircraftScript.aircraftLabel.SetActive(false);

        // Clears pushback, since the aircraft starts on a taxi path rather than at a gate.
        aircraftScript.pushback = false;

        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
            aircraftScript.aircraftLabel.SetActive(true);
    }

    public static void plane5(KingstonJamaica airportScript)
    {
        // Same sequence as plane4, with a DC10 at arrayPos 34. DC10 is the type that decreaseFire
        // counts twice.
        GameObject aircraft = GameObject.Instantiate(airportScript.DC10, new Vector3(6643f, 400f, 2660f), Quaternion.Euler(new Vector3(350f, 350f, 0)));
        airportScript.aircraftList.Add(aircraft);
        aircraft.transform.parent = airportScript.aircraftParent.transform;
        aircraft.transform.Find("PilotCam").GetComponent<Camera>().enabled = false;

        Aircraft aircraftScript = aircraft.GetComponent<Aircraft>();
        aircraftScript.fireFighter = true;
        aircraftScript.arrayPos = 34;
        aircraftScript.airportScript = airportScript;
        airportScript.aircraftScriptList.Add(aircraftScript);
        aircraftScript.gateList = airportScript.gateList;
        aircraftScript.jeepList = airportScript.jeepList;
        aircraftScript.tankerList = airportScript.tankerList;
        aircraftScript.cargoTruckList = airportScript.cargoTruckList;
        aircraftScript.aircraftType = AircraftType.DC10;
        aircraftScript.airline = "FIF";
        SetAircraftProperties.setAircraftProperties(aircraftScript);

        GameObject aircraftLabel = GameObject.Instantiate(airportScript.acLabel, new Vector3(6643f, 400f, 2660f), Quaternion.Euler(new Vector3(350f, 350f, 0)));
        airportScript.aircraftLabelList.Add(aircraftLabel);
        aircraftLabel.transform.SetParent(airportScript.aircraftParent.transform);
        aircraftLabel.transform.Find("DataTagPanel/SuperText").GetComponent<UnityEngine.UI.Text>().text = "ARR\nRWY 30";
        aircraftScript.aircraftLabel = aircraftLabel;
        aircraftScript.baseSoundVolume = 0f;
        aircraftScript.targetPropSpeed = 0;

        aircraftScript.transform.Find("radar").gameObject.SetActive(false);

        //setup aircraft setup at gate 0
        aircraftScript.gate = 0;
        aircraftScript.apron = 2;
        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
        {
            // PatternA start is 108 units along Z from plane4 (-2750 vs -2858), on the same X of
            // 1155.
            aircraft.transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(1155f, aircraftScript.aircraftType, 90), 0f, AdjustPositionByAngle.adjustInstantiationZ(-2750f, aircraftScript.aircraftType, 90));
            aircraft.transform.rotation = Quaternion.Euler(359.9f, 180, 0);

            aircraftScript.heading = aircraftScript.headingAssigned = 180;
            aircraftScript.aircraftPath = aircraftScript.gameObject.AddComponent<Path_CG_Dep_34_F>();
            // As for plane4, this drops the path's first waypoint.
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
        }
        else
        {
            // Other pattern: 127 units along Z from plane4 (-1050 vs -923), on the same X of 1142.
            aircraft.transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(1142f, aircraftScript.aircraftType, 90), 0f, AdjustPositionByAngle.adjustInstantiationZ(-1050f, aircraftScript.aircraftType, 90));
            aircraft.transform.rotation = Quaternion.Euler(359.9f, 360, 0);
            aircraftScript.heading = aircraftScript.headingAssigned = 360;

            aircraftScript.aircraftPath = aircraftScript.gameObject.AddComponent<Path_CG_Dep_16_F>();
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
            // As for plane4, four RemoveAt(0) calls drop the first four waypoints.
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
        }
        
        aircraftScript.flightPhase = FlightPhase.taxiOut;
        aircraftScript.airborne = false;
        aircraftScript.timeStartedWaitingAtGate = Time.time;

        //turn on ASDE, turn off ASDE greens
        aircraftScript.transform.Find("asdeGreen").GetComponent<MeshRenderer>().enabled = false;
        aircraftScript.transform.Find("asde").GetComponent<MeshRenderer>().enabled = true;

        // Fixed index 34 matches this aircraft's arrayPos and is the last of the five.
        aircraftScript.aircraftLabel = airportScript.aircraftLabelList[34];
        aircraftScript.aircraftLabelText = airportScript.aircraftLabelList[34].transform.Find("DataTagPanel/SuperText").GetComponent<UnityEngine.UI.Text>();
        aircraftScript.aircraftLabelText.text = "READY";
        aircraftScript.targetPropSpeed = 1440;
        // The taxi speed is read after setAircraftProperties has run.
        aircraftScript.speed = aircraftScript.speedAssigned = aircraftScript.taxiSpeed;

        aircraftScript.parked = false;
        aircraftScript.instruction = Instruction.holdShort;

        // Same label handling as plane4.
        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.clickOn)
            aircraftScript.aircraftLabel.SetActive(false);

        aircraftScript.pushback = false;

        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
            aircraftScript.aircraftLabel.SetActive(true);
    }
}
