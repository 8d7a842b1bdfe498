/*
 * Builds the arrival route for runway 24L on wake, in the same way as the 07R path but from the
 * "Arr_24L" scene object. Named child markers become Waypoints, and waypointList is assembled as
 * nearest circuit points, trimmed by checkForCone, followed by the approach, landing roll, exit
 * and parking queue. SW4, DH8 and DH8C aircraft swap in early exit points and gain two early turn
 * points before the parking queue, while other types go from exit straight to parkingQueue.
 * addGateWaypoints appends one of five gate legs, and Awake ends by writing runway, crossing and
 * apron values onto aircraft.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Path_LA_Arr_24L : AircraftPath
{
    /// <summary>
    /// Scratch reference reused for every lookup in Awake; nothing else in this class reads it.
    /// </summary>
    Transform pathPoint;
    override protected void Awake()
    {
        base.Go();
        // checkForCone's bounds follow this value: 203 and 323 are 263 minus and plus 60, and 163
        // and 3 are 263 minus and plus 100, the latter wrapping past 360.
        runwayAlignment = 263f;
        path = "Arr_24L";
        //Finds the gameObjects with the waypoints in them to add to the waypoint list
        pathPoint = GameObject.Find(path + "/ld").transform;
        // Every named child must exist under Arr_24L when Awake runs, or .transform is read on a
        // null result and throws. The circuit points keep the marker's scene height; all later
        // points use aircraft.elevation.
        ld = new Waypoint(pathPoint.transform.position.x, pathPoint.transform.position.y, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/lb").transform;
        lb = new Waypoint(pathPoint.transform.position.x, pathPoint.transform.position.y, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/finalLb").transform;
        finalLb = new Waypoint(pathPoint.transform.position.x, pathPoint.transform.position.y, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/rd").transform;
        rd = new Waypoint(pathPoint.transform.position.x, pathPoint.transform.position.y, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/rb").transform;
        rb = new Waypoint(pathPoint.transform.position.x, pathPoint.transform.position.y, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/finalRb").transform;
        finalRb = new Waypoint(pathPoint.transform.position.x, pathPoint.transform.position.y, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/final").transform;
        // Height comes from aircraft.elevation as it stood when Awake began, since the reset to 0
        // happens only after all points are built.
        final = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/final2").transform;
        final2 = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/final3").transform;
        final3 = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/threshold").transform;
        threshold = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/delayDeceleration").transform;
        delayDeceleration = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/decelerateForExit").transform;
        decelerateForExit = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/exit").transform;
        exit = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/parkingQueue").transform;
        // turn3 below appears in neither list built by Awake; it enters waypointList only through
        // addGateWaypoints for gates 1 to 3.
        parkingQueue = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn3").transform;
        turn3 = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign1").transform;
        gateAlign1 = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign2").transform;
        gateAlign2 = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign3").transform;
        gateAlign3 = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign4").transform;
        gateAlign4 = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign5").transform;
        gateAlign5 = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop1").transform;
        // Gates 1 to 3 shift their stop points with angle 173; gates 4 and 5 use 83, the same
        // figure 07R uses for gate 6.
        gateStop1 = new Waypoint( AdjustPositionByAngle.adjustGateStopX(pathPoint.transform.position.x, aircraft.aircraftType, 173f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.transform.position.z, aircraft.aircraftType, 173f), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop2").transform;
        gateStop2 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.transform.position.x, aircraft.aircraftType, 173f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.transform.position.z, aircraft.aircraftType, 173f), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop3").transform;
        gateStop3 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.transform.position.x, aircraft.aircraftType, 173f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.transform.position.z, aircraft.aircraftType, 173f), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop4").transform;
        gateStop4 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.transform.position.x, aircraft.aircraftType, 83f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.transform.position.z, aircraft.aircraftType, 83f), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop5").transform;
        gateStop5 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.transform.position.x, aircraft.aircraftType, 83f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.transform.position.z, aircraft.aircraftType, 83f), pathPoint.name);
        pathPoint = GameObject.Find(path + "/decelerateForExit_early").transform;
        decelerateForExit_early = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/exit_early").transform;
        exit_early = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn1_early").transform;
        turn1_early = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn2_early").transform;
        turn2_early = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        // This route has no early taxi-short or hold points, so only the deceleration and exit
        // points are swapped.
        if (aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C)
        {
            decelerateForExit = decelerateForExit_early;
            exit = exit_early;
            waypointList = new List<Waypoint>();
            addNearestCircuitPointsToList();
            // Must run before AddRange so its RemoveAt(0) calls drop circuit entries rather than
            // final or final2.
            checkForCone();
            // Early types get turn1_early and turn2_early between exit and parkingQueue; the
            // standard list has no turn points at all.
            Waypoint[] waypointListArr = { final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, turn1_early, turn2_early, parkingQueue };
            waypointList.AddRange(waypointListArr);
        }
        else
        {
            waypointList = new List<Waypoint>();
            addNearestCircuitPointsToList();
            checkForCone();
            Waypoint[] waypointListArr = { final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, parkingQueue };
            waypointList.AddRange(waypointListArr);
        }
        // Reset only after every Waypoint above has read aircraft.elevation; moving it earlier
        // would put those points at 0.
        aircraft.elevation = 0f;
        aircraft.apron = 1;
        aircraft.runwayUsing = "24L";
        aircraft.runwayCrossing = "99C";
    }

    // Update is called once per frame
    protected override void Update()
    {
        // Adds nothing to the base per-frame behaviour.
        base.Update();
    }


    /// <summary>
    /// Gates 1, 2 and 3 go through turn3 first and add three points each; gates 4 and 5 add only
    /// their align and stop points.
    /// </summary>
    public override void addGateWaypoints()
    {
        switch (aircraft.gate)
        {
            case 1:
                waypointList.Add(turn3);
                waypointList.Add(gateAlign1);
                waypointList.Add(gateStop1);
                break;
            case 2:
                waypointList.Add(turn3);
                waypointList.Add(gateAlign2);
                waypointList.Add(gateStop2);
                break;
            case 3:
                waypointList.Add(turn3);
                waypointList.Add(gateAlign3);
                waypointList.Add(gateStop3);
                break;
            case 4:
                waypointList.Add(gateAlign4);
                waypointList.Add(gateStop4);
                break;
            case 5:
                waypointList.Add(gateAlign5);
                waypointList.Add(gateStop5);
                break;
            // A gate outside 1 to 5 returns without adding anything, leaving waypointList
            // unchanged.
            default:
                //This should never happen
                return;
        }
    }

    /// <summary>
    /// Same trimming rule as the 07R path with bounds moved to this runway: zero, one or two front
    /// entries are removed, and flightPhase ends as downWind only when none are.
    /// </summary>
    public override void checkForCone()
    {
        aircraft.flightPhase = FlightPhase.downWind; //Set this incase the waypoint list is getting trimmmed
        //If direct to point about the final point is not around the side of downwind then delete that waypoint, then remove the next waypoint because we are now within the normal circuit
        if (directPoint(final) > 203 && directPoint(final) < 323)
        {
            // Taken for values strictly between 203 and 323; for example 250 drops the first two
            // entries, so the list needs at least two here or RemoveAt throws.
            waypointList.RemoveAt(0);
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        //Else if the direct to point about the final point is not passing above the final 2 point then delete that waypoint if it has not already been deleted
        else if (directPoint(final) > 163 || directPoint(final) < 3)
        {
            // Reached for values outside the first window that are above 163 or below 3, such as
            // 170, 340 or 0, and drops one entry; only values from 3 to 163, such as 100, match
            // neither test and leave the list and downWind phase untouched.
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        // Cleared on every call, whichever branch ran.
        aircraft.changingRunways = false;
    }
}
