/*
 * Builds the landing and taxi route for an aircraft arriving on 06R as a list of Waypoint objects
 * read from child objects of the scene object "Arr_06R". Awake looks up every named point and
 * picks the standard or early runway exit by aircraft type. It then seeds waypointList with
 * circuit points, lets checkForCone trim its front, and appends the approach, rollout and taxi
 * points. addGateWaypoints later appends the gate leg for aircraft.gate onto the end of that same
 * list. Awake finishes by zeroing aircraft.elevation and tagging the aircraft with its apron and
 * runway strings.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_LA_Arr_06R : AircraftPath {
    /// <summary>
    /// Scratch reference reused by every lookup in Awake; it holds only the most recently found
    /// point and carries nothing between calls.
    /// </summary>
    Transform pathPoint;

    /// <summary>
    /// Calls base.Go() rather than base.Awake() before any lookup, so whatever Go prepares,
    /// including the aircraft read below, must be in place before the first Waypoint is built.
    /// </summary>
    protected override void Awake() {
        base.Go();

        // path is the parent name every GameObject.Find below is prefixed with, so renaming the
        // scene object means changing this string too.
        runwayAlignment = 83;
        path = "Arr_06R";
        // ald
        pathPoint = GameObject.Find(path + "/ld").transform;
        // The six circuit points keep their scene object's own y, unlike the points from final
        // onward.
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
        // From final onward the height is aircraft.elevation instead of the scene y; because
        // elevation is set to 0 only at the end of Awake, these points take whatever value it held
        // on entry.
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
        //gateAlign1
        pathPoint = GameObject.Find(path + "/gateAlign1").transform;
        gateAlign1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        //gateAlign2
        pathPoint = GameObject.Find(path + "/gateAlign2").transform;
        gateAlign2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        //gateAlign3
        pathPoint = GameObject.Find(path + "/gateAlign3").transform;
        gateAlign3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        //gateAlign4
        pathPoint = GameObject.Find(path + "/gateAlign4").transform;
        gateAlign4 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        //gateAlign5
        pathPoint = GameObject.Find(path + "/gateAlign5").transform;
        gateAlign5 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        //gateBank1
        pathPoint = GameObject.Find(path + "/gateBank1").transform;
        gateBank1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        //gateStop1
        pathPoint = GameObject.Find(path + "/gateStop1").transform;
        // Gate stop positions are not used as found: x and z each pass through
        // AdjustPositionByAngle with the aircraft type and an angle, 173 for gates 1 to 3.
        gateStop1 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 173f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 173f), pathPoint.name);
        //gateStop2
        pathPoint = GameObject.Find(path + "/gateStop2").transform;
        gateStop2 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 173f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 173f), pathPoint.name);
        //gateStop3
        pathPoint = GameObject.Find(path + "/gateStop3").transform;
        gateStop3 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 173f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 173f), pathPoint.name);
        //gateStop4
        pathPoint = GameObject.Find(path + "/gateStop4").transform;
        // Gates 4 and 5 use 83 instead of 173, the same figure as runwayAlignment.
        gateStop4 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 83f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 83f), pathPoint.name);
        //gateStop5
        pathPoint = GameObject.Find(path + "/gateStop5").transform;
        gateStop5 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 83f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 83f), pathPoint.name);
        
        // decelerateForExit_early
        pathPoint = GameObject.Find(path + "/decelerateForExit_early").transform;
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

        
        // For SW4, DH8 and DH8C the route leaves by the early exit and taxis via turn1_early and
        // turn2_early; every other type uses the standard exit and turn1.
        if (aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C){
            // Overwriting the fields makes decelerateForExit and exit refer to the early points
            // from here on, so the standard exit positions found above are discarded for these
            // types.
            decelerateForExit = decelerateForExit_early;
            exit = exit_early;
            waypointList = new List<Waypoint>();
            // checkForCone must run after the circuit points are added and before the AddRange,
            // since it removes entries from index 0 and needs circuit points there; an empty list
            // at that point makes List.RemoveAt throw.
            addNearestCircuitPointsToList();
            checkForCone();
            // Ten points go after whatever circuit points survived: final approach, rollout, early
            // exit, two turns, then parkingQueue.
            waypointList.AddRange(new Waypoint[]
            {
                final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, turn1_early, turn2_early, parkingQueue
            });
        }
        else{
            waypointList = new List<Waypoint>();
            addNearestCircuitPointsToList();
            checkForCone();
            // Nine points here: the standard exit, then turn1 straight to parkingQueue.
            waypointList.AddRange(new Waypoint[]
           {
                final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, turn1, parkingQueue
           });
        }

        // Zeroed only after every waypoint has read it; moving this earlier would put the approach
        // and taxi points at height 0.
        aircraft.elevation = 0;
        // Apron 1 and the two runway strings are plain tags on the aircraft; nothing in this class
        // reads them back.
        aircraft.apron = 1;
        aircraft.runwayUsing = "06R";
        aircraft.runwayCrossing = "99C";
    }

    /// <summary>
    /// Adds nothing to the base per-frame behaviour.
    /// </summary>
    protected override void Update() {
        base.Update();
    }

    /// <summary>
    /// Appends the gate leg to the end of waypointList, so it must run after Awake has built the
    /// list and lands after parkingQueue; gates other than 1 to 5 add nothing and the route ends at
    /// parkingQueue.
    /// </summary>
    public override void addGateWaypoints() {
        switch (aircraft.gate) {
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
                // Gates 4 and 5 both pass gateBank1 before their own align and stop points, giving
                // three entries instead of two.
                waypointList.Add(gateBank1);
                waypointList.Add(gateAlign4);
                waypointList.Add(gateStop4);
                break;
            case 5:
                waypointList.Add(gateBank1);
                waypointList.Add(gateAlign5);
                waypointList.Add(gateStop5);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Decides how many leading circuit points to skip from the value directPoint returns for
    /// final; it assumes waypointList holds only circuit points when called.
    /// </summary>
    public override void checkForCone() {
        // Starts at downWind and stays there only when neither range below matches, that is for
        // values from 183 to 343 inclusive.
        aircraft.flightPhase = FlightPhase.downWind;

        // A value strictly between 23 and 143 drops the first two circuit points and marks
        // baseLeg; for example 100 lands here. The list must hold at least two entries or RemoveAt
        // throws.
        if(directPoint(final) > 23 && directPoint(final) < 143) {
            waypointList.RemoveAt(0);
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        } else if(directPoint(final) > 343 || directPoint(final) < 183) {
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        
        // Cleared on every path out, whichever branch ran.
        aircraft.changingRunways = false;
    }

}
