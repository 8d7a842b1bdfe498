/*
 * Builds the arrival route for runway "04R" when the component wakes, following the same steps as
 * the other arrival path. Named children under "Arr_04R" become waypoints, the nearest circuit
 * points are loaded and trimmed by checkForCone, and a longer ground sequence is appended after
 * trimming. Compared with the other arrival path, this ground sequence adds a short-taxi marker, a
 * hold-and-release pair and two more turns before parkingQueue. The aircraft is set to apron 2
 * with "04L" as its first crossing. addGateWaypoints then extends the list toward gates 6 to 9,
 * whose markers are loaded here.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Path_BO_Arr_04R : AircraftPath
{
    /// <summary>
    /// Scratch reference for each scene lookup; its position and name are copied out as values, so
    /// later changes to the marker do not reach the Waypoint.
    /// </summary>
    private Transform pathPoint;

    protected override void Awake()
    {
        // Called first so the aircraft and route fields it prepares are ready before they are read
        // or assigned below.
        base.Go();
        runwayAlignment = 24.4f;
        path = "Arr_04R";

        // GameObject.Find gives null for a missing object, so each "Arr_04R/<name>" child must be
        // present or reading .transform throws and halts Awake.
        pathPoint = GameObject.Find(path + "/ld").transform;  //left downwind
        ld = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/lb").transform;  //left base
        lb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/finalLb").transform;  //final left base
        finalLb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/rd").transform;  //right downwind
        rd = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/rb").transform;  //right base
        rb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/finalRb").transform;  //final right base
        finalRb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);



        pathPoint = GameObject.Find(path + "/final").transform;  //final
        // Every point from final onward takes aircraft.elevation for y instead of the marker
        // height, keeping the approach and ground points at one level.
        final = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);


        pathPoint = GameObject.Find(path + "/final2").transform;  //final
        final2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);


        pathPoint = GameObject.Find(path + "/final3").transform;  //final
        final3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);


        pathPoint = GameObject.Find(path + "/threshold").transform;  //runway threshold
        threshold = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/delayDeceleration").transform;
        delayDeceleration = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/decelerateForExit").transform;
        decelerateForExit = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/exit").transform;
        exit = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        // This marker sits between exit and turn1 in the list, so an aircraft reaches it right
        // after leaving the runway.
        pathPoint = GameObject.Find(path + "/makeAircraftATaxiShort").transform;
        makeAircraftATaxiShort = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);


        pathPoint = GameObject.Find(path + "/turn1").transform;
        turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/turn2").transform;
        turn2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        // holdForOther and pastHoldForOther are placed in sequence between turn2 and turn3 in the
        // route built below.
        pathPoint = GameObject.Find(path + "/holdForOther").transform;
        holdForOther = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/pastHoldForOther").transform;
        pastHoldForOther = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/turn3").transform;
        turn3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/turn4").transform;
        turn4 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/parkingQueue").transform;
        parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        //gates gates

        pathPoint = GameObject.Find(path + "/gateAlign6").transform;
        gateAlign6 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign7").transform;
        gateAlign7 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign8").transform;
        gateAlign8 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign9").transform;
        gateAlign9 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop6").transform;
        // Gate stops are adjusted per aircraft type through the X and Z helpers. Gate 6 passes 15,
        // while gates 7 to 9 pass 30, so gate 6 is shifted differently from the other three.
        gateStop6 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 15), aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 15), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop7").transform;
        gateStop7 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 30), aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 30), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop8").transform;
        gateStop8 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 30), aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 30), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop9").transform;
        gateStop9 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 30), aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 30), pathPoint.name);

        // A fresh list, so no earlier route carries over.
        waypointList = new List<Waypoint>();

        // add points to list
        addNearestCircuitPointsToList();

        // Trimming happens while the list holds only circuit points; the ground sequence is added
        // afterwards, so RemoveAt(0) never reaches final or later points.
        checkForCone();

        Waypoint[] waypoints;

        // Fifteen points from final to parkingQueue, in the order they are flown and taxied;
        // crossing "04L" happens somewhere along this ground stretch, as recorded in
        // aircraft.runwayCrossing below.
        waypoints = new Waypoint[] { final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, makeAircraftATaxiShort, turn1, turn2, holdForOther, pastHoldForOther, turn3, turn4, parkingQueue};
        waypointList.AddRange(waypoints);

        // set up aircraft details
        aircraft.elevation = 0;
        // These are set after the list is built; aircraft.elevation was zeroed just above, after
        // every ground waypoint had copied the earlier value.
        aircraft.apron = 2;
        aircraft.runwayUsing = "04R";
        // The first crossing is set to "04L" while the second and third are cleared to "---".
        aircraft.runwayCrossing = "04L";
        aircraft.runwayCrossing2 = "---";
        aircraft.runwayCrossing3 = "---";
    }

    protected override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Appends the path to aircraft.gate at the end of waypointList. Gates 6 to 9 step up through
    /// the aligns from gateAlign6, so gate 9 adds gateAlign6, gateAlign7, gateAlign8, gateAlign9,
    /// gateStop9.
    /// </summary>
    public override void addGateWaypoints()
    {
        switch (aircraft.gate)
        {
            // A gate number outside 1 to 9 adds nothing, leaving parkingQueue as the last point.
            default:
                break;
            // Gates 1 to 5 step down from gateAlign5 to the gate's own align; gate 1 passes
            // through all five before gateStop1.
            case 1:
                waypointList.Add(gateAlign5);
                waypointList.Add(gateAlign4);
                waypointList.Add(gateAlign3);
                waypointList.Add(gateAlign2);
                waypointList.Add(gateAlign1);
                waypointList.Add(gateStop1);
                break;
            case 2:
                waypointList.Add(gateAlign5);
                waypointList.Add(gateAlign4);
                waypointList.Add(gateAlign3);
                waypointList.Add(gateAlign2);
                waypointList.Add(gateStop2);
                break;
            case 3:
                waypointList.Add(gateAlign5);
                waypointList.Add(gateAlign4);
                waypointList.Add(gateAlign3);
                waypointList.Add(gateStop3);
                break;
            case 4:
                waypointList.Add(gateAlign5);
                waypointList.Add(gateAlign4);
                waypointList.Add(gateStop4);
                break;
            case 5:
                waypointList.Add(gateAlign5);
                waypointList.Add(gateStop5);
                break;
            // Gate 6 needs only its own align before the stop, the shortest path in this group.
            case 6:
                waypointList.Add(gateAlign6);
                waypointList.Add(gateStop6);
                break;
            case 7:
                waypointList.Add(gateAlign6);
                waypointList.Add(gateAlign7);
                waypointList.Add(gateStop7);
                break;
            case 8:
                waypointList.Add(gateAlign6);
                waypointList.Add(gateAlign7);
                waypointList.Add(gateAlign8);
                waypointList.Add(gateStop8);
                break;
            case 9:
                waypointList.Add(gateAlign6);
                waypointList.Add(gateAlign7);
                waypointList.Add(gateAlign8);
                waypointList.Add(gateAlign9);
                waypointList.Add(gateStop9);
                break;
        }
    }

    //figure out which waypoints to cut before the script starts
    public override void checkForCone()
    {
        // downWind stays set, and nothing is removed, when directPoint(final) is between 140 and
        // 300 inclusive.
        aircraft.flightPhase = FlightPhase.downWind;
        // Values above 340 or below 100 remove the first two circuit points and set baseLeg. For
        // example, 345 or 80 removes two, so at least two entries must exist here or RemoveAt
        // throws.
        if (directPoint(final) > 340 || directPoint(final) < 100)
        {
            waypointList.RemoveAt(0);
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        else if (directPoint(final) > 300 || directPoint(final) < 140)
        {
            // Only reached when the outer band failed, so this covers just over 300 up to 340 and
            // 100 up to just under 140. For example, exactly 340 or 100 removes one point, while
            // exactly 300 or 140 removes none.
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }

        // Reset on every path through the check, so it stays false whichever band matched.
        aircraft.changingRunways = false;
    }
}
