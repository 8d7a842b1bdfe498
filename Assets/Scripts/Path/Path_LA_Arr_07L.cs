/*
 * Assembles the arrival route for 07L as a list of Waypoint objects taken from children of the
 * scene object "Arr_07L". Awake resolves each named point and chooses the early or standard runway
 * exit by aircraft type. It fills waypointList with circuit points, lets checkForCone trim its
 * front, and appends final approach through parkingQueue. addGateWaypoints extends the same list
 * with the leg for gates 6 to 9. Awake ends by zeroing aircraft.elevation and setting apron 2 and
 * the runway strings.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_LA_Arr_07L : AircraftPath {
    /// <summary>
    /// Temporary holder overwritten by each lookup in Awake.
    /// </summary>
    Transform pathPoint;

    protected override void Awake() {
        // base.Go() runs first, so anything it prepares, such as the aircraft read below, is in
        // place before any point is built.
        base.Go();

        runwayAlignment = 83;
        // path prefixes every lookup below; each "Arr_07L/<name>" child must exist, as a failed
        // GameObject.Find yields null and the .transform read throws.
        path = "Arr_07L";

        // ald
        pathPoint = GameObject.Find(path + "/ld").transform;
        // Circuit points keep the scene y of their objects.
        ld = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        // alb
        pathPoint = GameObject.Find(path + "/lb").transform;
        lb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        // flb
        pathPoint = GameObject.Find(path + "/finalLb").transform;
        finalLb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        // ard
        pathPoint = GameObject.Find(path + "/rd").transform;
        rd = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        // arb
        pathPoint = GameObject.Find(path + "/rb").transform;
        rb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        // frb
        pathPoint = GameObject.Find(path + "/finalRb").transform;
        finalRb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        // final
        pathPoint = GameObject.Find(path + "/final").transform;
        // Approach and taxi points use aircraft.elevation as height, read before Awake resets it
        // to 0.
        final = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        // final2
        pathPoint = GameObject.Find(path + "/final2").transform;
        final2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        // final3
        pathPoint = GameObject.Find(path + "/final3").transform;
        final3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        // threshold
        pathPoint = GameObject.Find(path + "/threshold").transform;
        threshold = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        // delayDeceleration
        pathPoint = GameObject.Find(path + "/delayDeceleration").transform;
        delayDeceleration = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        // decelerateForExit
        pathPoint = GameObject.Find(path + "/decelerateForExit").transform;
        decelerateForExit = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        // exit
        pathPoint = GameObject.Find(path + "/exit").transform;
        exit = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        // turn1
        pathPoint = GameObject.Find(path + "/turn1").transform;
        turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        // parkingQueue
        pathPoint = GameObject.Find(path + "/parkingQueue").transform;
        parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        //gateAlign9
        pathPoint = GameObject.Find(path + "/gateAlign9").transform;
        // Align points are listed 9 down to 6, matching the gate numbers handled in
        // addGateWaypoints.
        gateAlign9 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        //gateAlign8
        pathPoint = GameObject.Find(path + "/gateAlign8").transform;
        gateAlign8 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        //gateAlign7
        pathPoint = GameObject.Find(path + "/gateAlign7").transform;
        gateAlign7 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        //gateAlign6
        pathPoint = GameObject.Find(path + "/gateAlign6").transform;
        gateAlign6 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        //gateStop9
        pathPoint = GameObject.Find(path + "/gateStop9").transform;
        // Stop points for gates 9, 8 and 7 pass x and z through AdjustPositionByAngle with the
        // aircraft type and angle 353.
        gateStop9 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 353f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 353f), pathPoint.name);
        //gateStop8
        pathPoint = GameObject.Find(path + "/gateStop8").transform;
        gateStop8 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 353f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 353f), pathPoint.name);
        //gateStop7
        pathPoint = GameObject.Find(path + "/gateStop7").transform;
        gateStop7 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 353f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 353f), pathPoint.name);
        //gateStop6
        pathPoint = GameObject.Find(path + "/gateStop6").transform;
        // Gate 6 uses angle 83 instead, equal to runwayAlignment.
        gateStop6 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 83f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 83f), pathPoint.name);
        //gateBank1
        pathPoint = GameObject.Find(path + "/gateBank1").transform;
        // gateBank1 is used only on the way to gate 6.
        gateBank1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        // decelerateForExit_early
        pathPoint = GameObject.Find(path + "/decelerateForExit_early").transform;
        // Early-exit points are looked up for every aircraft but reach the route only in the SW4,
        // DH8 and DH8C branch.
        decelerateForExit_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        // exit_early
        pathPoint = GameObject.Find(path + "/exit_early").transform;
        exit_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        // turn1_early
        pathPoint = GameObject.Find(path + "/turn1_early").transform;
        turn1_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        // turn2_early
        pathPoint = GameObject.Find(path + "/turn2_early").transform;
        turn2_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);


        // These three types swap in the early exit and take turn1_early then turn2_early; the rest
        // use the standard exit and turn1.
        if (aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C){
            // Reassigning the fields points decelerateForExit and exit at the early positions,
            // dropping the standard ones for these types.
            decelerateForExit = decelerateForExit_early;
            exit = exit_early;
            waypointList = new List<Waypoint>();
            addNearestCircuitPointsToList();
            // Must follow addNearestCircuitPointsToList and precede AddRange, because it removes
            // from index 0 and expects only circuit points there.
            checkForCone();
            // Ten points follow the surviving circuit points, ending at parkingQueue.
            waypointList.AddRange(new Waypoint[]
            {
                final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, turn1_early, turn2_early, parkingQueue
            });
        }
        else{
            waypointList = new List<Waypoint>();
            addNearestCircuitPointsToList();
            checkForCone();
            // Nine points: standard exit, turn1, then parkingQueue.
            waypointList.AddRange(new Waypoint[]
           {
                final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, turn1, parkingQueue
           });
        }

        // Reset last, once every approach and taxi point has taken its height.
        aircraft.elevation = 0;
        // apron 2 and the runway strings tag the aircraft; Awake reads none of these values.
        aircraft.apron = 2;
        aircraft.runwayUsing = "07L";
        aircraft.runwayCrossing = "99C";
    }

    protected override void Update() {
        base.Update();
    }

    /// <summary>
    /// Appends after parkingQueue at the end of waypointList; gates 1 to 5 or any other value add
    /// nothing here.
    /// </summary>
    public override void addGateWaypoints() {
        switch (aircraft.gate) {
            case 9:
                waypointList.Add(gateAlign9);
                waypointList.Add(gateStop9);
                break;
            case 8:
                waypointList.Add(gateAlign8);
                waypointList.Add(gateStop8);
                break;
            case 7:
                waypointList.Add(gateAlign7);
                waypointList.Add(gateStop7);
                break;
            case 6:
                // Gate 6 alone routes via gateBank1, giving three points.
                waypointList.Add(gateBank1);
                waypointList.Add(gateAlign6);
                waypointList.Add(gateStop6);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Picks how many leading circuit points to remove from the value directPoint gives for final;
    /// the flight phase follows that choice.
    /// </summary>
    public override void checkForCone() {
        // Kept only for values 183 through 343, which match neither test.
        aircraft.flightPhase = FlightPhase.downWind;

        // Between 23 and 143 exclusive, for example 60, removes two points and sets baseLeg; fewer
        // than two in the list makes RemoveAt throw.
        if(directPoint(final) > 23 && directPoint(final) < 143) {
            waypointList.RemoveAt(0);
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        } else if(directPoint(final) > 343 || directPoint(final) < 183) {
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        
        // Reset whichever branch ran.
        aircraft.changingRunways = false;
    }
}
