/*
 * Builds the arrival route for runway 03 from markers under the "Arr_03" object. Awake reads the
 * circuit, final-approach, rollout, taxi and gate markers into inherited Waypoint fields.
 * waypointList starts with the points added by addNearestCircuitPointsToList, and checkForCone
 * drops some of them according to the aircraft's bearing to final. The fixed sequence from final
 * to parkingQueue is then appended. The gate align and stop points stay in fields and only enter
 * the list when addGateWaypoints is called. At the end, Awake zeroes aircraft.elevation and puts
 * the aircraft on apron 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class Path_RM_Arr_03 : AircraftPath
{
    /// <summary>
    /// Scratch reference reused for every marker lookup; only the last marker found stays in it.
    /// </summary>
    private Transform pathPoint;

    protected override void Awake()
    {
        base.Go();
        runwayAlignment = 35f;
        path = "Arr_03";
        // The circuit markers (ld, lb, finalLb, rd, rb, finalRb) keep their own y. A missing
        // marker makes .transform throw, because GameObject.Find returns null.
        pathPoint = GameObject.Find(path + "/ld").transform;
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
        // From final on, the y is aircraft.elevation as it stands now. Because the float is passed
        // by value, each Waypoint keeps this height even after elevation is set to 0 further down.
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
        pathPoint = GameObject.Find(path + "/turn1").transform;
        turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn2").transform;
        turn2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/parkingQueue").transform;
        parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign1").transform;
        gateAlign1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign2").transform;
        gateAlign2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign3").transform;
        gateAlign3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign4").transform;
        gateAlign4 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop1").transform;
        // Gate stop x and z go through AdjustPositionByAngle together with the aircraft type and
        // 35f, so the stop point can shift by type. The align points use the raw marker positions.
        gateStop1 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 35f),
                                           aircraft.elevation,
                                           AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 35f),
                                                                                 pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop2").transform;
        gateStop2 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 35f),
                                           aircraft.elevation, 
                                           AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 35f),
                                                                                 pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop3").transform;
        gateStop3 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 35f),
                                           aircraft.elevation, 
                                           AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 35f),
                                                                                 pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop4").transform;
        gateStop4 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 35f),
                                           aircraft.elevation, 
                                           AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 35f),
                                                                                 pathPoint.name);
        waypointList = new List<Waypoint>();
        // Order matters here. checkForCone removes entries from the front of the list, so it must
        // run after the circuit points are added and before the final sequence is appended;
        // otherwise it would delete final and final2 instead.
        addNearestCircuitPointsToList();
        checkForCone();
        
        Waypoint[] waypointArray = {final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, turn1,
                                    turn2, parkingQueue};
        waypointList.AddRange(waypointArray); 
        // This runs after every waypoint has been built, so none of them picks up the 0.
        aircraft.elevation = 0f;
        aircraft.apron = 1;
        aircraft.runwayUsing = "03";
        aircraft.runwayCrossing = "99C";               
    }

    protected override void Update()
    {
        base.Update();
    }
    /// <summary>
    /// Appends the align point and then the stop point for gates 1 to 4. Any other gate adds
    /// nothing, which leaves parkingQueue as the last point.
    /// </summary>
    public override void addGateWaypoints()
    {
        switch (aircraft.gate)
        {
            default:
                return;
            case 1:
                waypointList.Add(gateAlign1);
                waypointList.Add(gateStop1);
                return;
            case 2:
                waypointList.Add(gateAlign2);
                waypointList.Add(gateStop2);
                return;
            case 3:
                waypointList.Add(gateAlign3);
                waypointList.Add(gateStop3);
                return;
            case 4:
                waypointList.Add(gateAlign4);
                waypointList.Add(gateStop4);
                return;
        }
    }
    /// <summary>
    /// Sets the phase and trims the circuit entries according to directPoint(final). The first test
    /// wraps past 360: a value above 335 or below 95 drops the first two entries and sets baseLeg,
    /// for example 350 or 40. The wider band, above 295 or below 135, drops one entry, for example
    /// 300 or 120. A value from 135 to 295, such as 200, keeps every entry and stays downWind. The
    /// first branch assumes at least two entries in the list.
    /// </summary>
    public override void checkForCone()
    {
        aircraft.flightPhase = FlightPhase.downWind;

        if (directPoint(final) > 335f || directPoint(final) < 95f)
        {
            waypointList.RemoveAt(0);
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        else if (directPoint(final) > 295f || directPoint(final) < 135f)
        {
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        // Cleared on every call, whichever branch ran.
        aircraft.changingRunways = false;
    }
}
