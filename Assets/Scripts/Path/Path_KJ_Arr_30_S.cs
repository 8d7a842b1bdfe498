/*
 * Builds the landing route for runway "30" from the scene objects under "Arr_30_S". It reads named
 * children into Waypoint fields, seeds waypointList with the nearest circuit points and lets
 * checkForCone trim them and set the flight phase. It then appends a longer ground segment than
 * the other arrival path, through makeAircraftATaxiShort, turn3 and the holdForOther pair, to
 * parkingQueue. Only gates 6 and 7 have align and stop points here, and addGateWaypoints appends
 * them later by aircraft.gate.
 */
using UnityEngine;
using System.Collections.Generic;
using Random = UnityEngine.Random;


public class Path_KJ_Arr_30_S : AircraftPath
{
    /// <summary>
    /// Scratch transform overwritten by each lookup in Awake.
    /// </summary>
    Transform pathPoint;
    protected override void Awake()
    {
        base.Go();
        runwayAlignment = 292.5f;
        path = "Arr_30_S";

        // GameObject.Find returns null for a missing child and .transform then throws, so each of
        // these names must exist under "Arr_30_S".
        pathPoint = GameObject.Find(path + "/ld").transform;
        // Circuit points keep the scene object's y; the ground points below take
        // aircraft.elevation instead.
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
        // aircraft.elevation is read before Awake sets it to 0 at the end, so these points carry
        // the earlier value.
        final = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/final2").transform;
        final2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/final3").transform;
        final3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/threshold").transform;
        threshold = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/delayDeceleration").transform;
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
        pathPoint = GameObject.Find(path + "/turn3").transform;
        turn3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/parkingQueue").transform;
        parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign6").transform;
        gateAlign6 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign7").transform;
        gateAlign7 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop6").transform;
        // Stop positions pass through AdjustPositionByAngle with the aircraft type and the angle
        // 202.5, not the 22.5 used for gates 1–4 in the other arrival path.
        gateStop6 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 202.5f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 202.5f), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop7").transform;
        gateStop7 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 202.5f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 202.5f), pathPoint.name);

        // get the waypoint list for this aircraft's path
        waypointList = new List<Waypoint>();

        // The circuit points must be in the list before checkForCone, which removes from index 0.
        addNearestCircuitPointsToList();

        // At this point only circuit entries are present, so the trimming cannot touch the
        // approach or taxi points appended next.
        checkForCone();
        // Order matters: holdForOther comes before pastHoldForOther, and both sit between turn3
        // and parkingQueue, after the exit and taxi-short points.
        Waypoint[] addedPath = {final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit,  
                                makeAircraftATaxiShort, turn1, turn2, turn3, holdForOther, pastHoldForOther, parkingQueue };
        waypointList.AddRange(addedPath);
        // Reset after all ground waypoints have copied the old elevation.
        aircraft.elevation = 0;
        aircraft.apron = 2;
        aircraft.runwayUsing = "30";
        aircraft.runwayCrossing = "30";
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Appends align and then stop for gate 6 or 7; any other gate appends nothing and only logs
    /// the number.
    /// </summary>
    public override void addGateWaypoints()
    {
        switch (aircraft.gate)
        {
            case 6:
                waypointList.Add(gateAlign6);
                waypointList.Add(gateStop6);
                break;
            case 7:
                waypointList.Add(gateAlign7);
                waypointList.Add(gateStop7);
                break;
            // Reached for any gate other than 6 or 7, so the list gains no gate points.
            default:
                //should never reach here
                print("a gate other than 6 or 7 was assigned: gate " + aircraft.gate);
                break;
        }
    }


    public override void checkForCone()
    {
        // check to see whether an aircraft has its first path point behind it, and skip it over if so
        // for downWind
        // first set to downWind 
        print("new path, flight phase set to " + aircraft.flightPhase + "vefore downwind assignment");
        // The print just before this line reports the phase left from before this reset, not the
        // new one.
        aircraft.flightPhase = FlightPhase.downWind;
        // Example: 250 is inside the open range 232.5–352.5, so two circuit points go and the
        // phase is baseLeg; exactly 232.5 fails here but passes the next test as above 192.5.
        if (directPoint(final) > 232.5 && directPoint(final) < 352.5)
        {
            // Needs at least two entries in the list; RemoveAt on a shorter list throws
            // ArgumentOutOfRangeException.
            waypointList.RemoveAt(0);
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        else if (directPoint(final) > 192.5 || directPoint(final) < 32.5)
        {
            // Catches values above 192.5, including 352.5 and up, and values below 32.5, dropping
            // one point; values from 32.5 to 192.5, e.g. 90, drop none and stay downWind.
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        // Cleared after every call, whichever branch ran.
        aircraft.changingRunways = false;
    }
}
