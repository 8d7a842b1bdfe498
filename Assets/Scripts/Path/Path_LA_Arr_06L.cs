/*
 * Builds the landing and taxi-in route for runway 06L from marker objects under the Arr_06L scene
 * object. Awake turns every marker into a Waypoint and swaps in an earlier exit set for three
 * aircraft types. It then lays out waypointList as circuit points from
 * addNearestCircuitPointsToList, trimmed by checkForCone, followed by a fixed run from final to
 * parkingQueue. checkForCone also chooses the starting flight phase from the value directPoint
 * returns for final. addGateWaypoints holds the gate-specific align and stop points.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class Path_LA_Arr_06L : AircraftPath
{
    // Path for KLAX Runway 06L
    // Used runways: 06L, 06R, (24L)
    // Clear of conflict: 24R, 25R

    private Transform pathPoint;
    
    /// <summary>
    /// Every marker, including the early-exit and gate markers, is looked up whatever the aircraft
    /// type or gate. Each one must therefore exist under Arr_06L, or reading .transform on a null
    /// result throws.
    /// </summary>
    protected override void Awake()
    {
        base.Go();
        // 83 is also the angle passed for gate stops 4 and 5 below.
        runwayAlignment = 83;
        path = "Arr_06L";

        // Landing approach
        pathPoint = GameObject.Find(path + "/ld").transform;
        // The six circuit points ld through finalRb keep the marker's own y value, so they carry a
        // height. final and all later points take aircraft.elevation instead.
        ld = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/lb").transform;
        lb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/finalLb").transform;
        finalLb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/rd").transform;
        rd = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/rb").transform;
        rb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/finalRb").transform;
        finalRb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/final").transform;
        // final is built before the list is assembled because checkForCone measures against it.
        final = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/final2").transform;
        final2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/final3").transform;
        final3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/threshold").transform;
        threshold = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        // Exiting runway
        pathPoint = GameObject.Find(path + "/delayDeceleration").transform;
        // The rollout and exit points below are replaced by their _early counterparts further down
        // for the small aircraft types.
        delayDeceleration = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/decelerateForExit").transform;
        decelerateForExit = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/exit").transform;
        exit = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/makeAircraftATaxiShort").transform;
        makeAircraftATaxiShort = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/holdForOther").transform;
        holdForOther = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/pastHoldForOther").transform;
        pastHoldForOther = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn1").transform;
        turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn2").transform;
        turn2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/parkingQueue").transform;
        parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        // Approaching the gate
        pathPoint = GameObject.Find(path + "/gateAlign1").transform;
        gateAlign1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign2").transform;
        gateAlign2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign3").transform;
        gateAlign3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign4").transform;
        gateAlign4 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign5").transform;
        gateAlign5 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateBank1").transform;
        gateBank1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop1").transform;
        // The x and z of each gate stop pass through AdjustPositionByAngle together with the
        // aircraft type and an angle. Gates 1 to 3 use 173 and gates 4 and 5 use 83. The y value
        // is aircraft.elevation and the marker name is kept.
        gateStop1 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 173), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 173), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop2").transform;
        gateStop2 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 173), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 173), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop3").transform;
        gateStop3 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 173), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 173), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop4").transform;
        gateStop4 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 83), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 83), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop5").transform;
        gateStop5 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 83), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 83), pathPoint.name);

        // Paths for "small" aircraft
        pathPoint = GameObject.Find(path + "/decelerateForExit_early").transform;
        // The early set is always built so that the type check below can simply reassign fields.
        decelerateForExit_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/exit_early").transform;
        exit_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/makeAircraftATaxiShort_early").transform;
        makeAircraftATaxiShort_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/holdForOther_early").transform;
        holdForOther_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/pastHoldForOther_early").transform;
        pastHoldForOther_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn1_early").transform;
        turn1_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn2_early").transform;
        turn2_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        // For SW4, DH8 and DH8C, the five exit fields are overwritten with their early versions,
        // so any later reader of decelerateForExit, exit, makeAircraftATaxiShort, holdForOther or
        // pastHoldForOther sees the early points. turn1_early and turn2_early go straight into the
        // list instead.
        if (aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C)
        {
            decelerateForExit = decelerateForExit_early;
            exit = exit_early;
            makeAircraftATaxiShort = makeAircraftATaxiShort_early;
            holdForOther = holdForOther_early;
            pastHoldForOther = pastHoldForOther_early;

            waypointList = new List<Waypoint>();
            // Order matters. Circuit points go in first, then checkForCone removes leading
            // entries, then the fixed part is appended. If checkForCone ran after the AddRange, it
            // could remove final or other fixed points.
            addNearestCircuitPointsToList();
            checkForCone();
            waypointList.AddRange(new Waypoint[] { final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, makeAircraftATaxiShort, holdForOther, pastHoldForOther, turn1_early, turn2_early, parkingQueue });
        } else
        {
            // Same order as the small-aircraft branch. Only the five exit fields and the two turns
            // differ.
            waypointList = new List<Waypoint>();
            addNearestCircuitPointsToList();
            checkForCone();
            waypointList.AddRange(new Waypoint[] { final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, makeAircraftATaxiShort, holdForOther, pastHoldForOther, turn1, turn2, parkingQueue });
        }

        // Reset only after every waypoint has taken aircraft.elevation as its y value. Doing it
        // earlier would give final and every later point a height of 0.
        aircraft.elevation = 0;
        aircraft.apron = 1;
        aircraft.runwayUsing = "06L"; aircraft.runwayCrossing = "06R";
    }
    /// <summary>
    /// Adds nothing to the base behaviour.
    /// </summary>
    protected override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Appends gate points according to aircraft.gate. Gates 1 to 3 go to their align point and
    /// then their stop. Gates 4 and 5 first pass gateBank1, so gate 4 yields gateBank1, gateAlign4,
    /// gateStop4. Any other gate number adds nothing.
    /// </summary>
    public override void addGateWaypoints()
    {
        switch (aircraft.gate)
        {
            case 1:
                waypointList.Add(gateAlign1);
                waypointList.Add(gateStop1);
                break;
            case 2:
                waypointList.Add(gateAlign2);
                waypointList.Add(gateStop2);
                break;
            case 3:
                waypointList.Add(gateAlign3);
                waypointList.Add(gateStop3);
                break;
            case 4:
                waypointList.Add(gateBank1);
                waypointList.Add(gateAlign4);
                waypointList.Add(gateStop4);
                break;
            case 5:
                waypointList.Add(gateBank1);
                waypointList.Add(gateAlign5);
                waypointList.Add(gateStop5);
                break;
        }
    }

    // We're checking for the nearest circuit point. If we're near the base or final leg, we need to skip the circuit points and get right up to the threshold
    public override void checkForCone()
    {
        // downWind is the default and stays when neither range below matches.
        aircraft.flightPhase = FlightPhase.downWind;
        // Example: a value of 100 is above 23 and below 143, so the two leading circuit entries
        // are dropped and the phase becomes baseLeg.
        if(directPoint(final) > 23 && directPoint(final) < 143)
        {
            // The list must already hold at least two entries here, or RemoveAt throws
            // ArgumentOutOfRangeException.
            waypointList.RemoveAt(0); waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        } else if(directPoint(final) > 343 || directPoint(final) < 183)
        {
            // This test is reached only when the first one fails. It matches any value below 183
            // or above 343, so 10, 150 and 350 each drop one leading entry and give baseLeg. A
            // value of 200 or 300 drops nothing and keeps downWind.
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        // Cleared on every call, whichever branch ran.
        aircraft.changingRunways = false;
    }
}
