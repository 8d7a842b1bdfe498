/*
 * Builds the arrival route for runway 07R when the component wakes. It looks up named child
 * objects under the "Arr_07R" scene object and turns each position into a Waypoint. It then
 * assembles waypointList from the circuit entry points, the final approach, the landing roll, the
 * runway exit and taxi points, and the parking queue. Aircraft of type SW4, DH8 or DH8C get the
 * early exit and turn points in place of the standard ones. checkForCone trims the circuit entries
 * and sets the flight phase while the list is built, and addGateWaypoints appends the leg to the
 * aircraft's gate.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Path_LA_Arr_07R : AircraftPath
{
    /// <summary>
    /// Scratch reference reused for every lookup in Awake; after Awake it holds the last point
    /// found and nothing else in this class reads it.
    /// </summary>
    Transform pathPoint;
    override protected void Awake()
    {
        base.Go();
        // checkForCone's bounds sit relative to this value: 23 and 143 are 83 minus and plus 60,
        // and 343 and 183 are 83 minus and plus 100, the first wrapping back past 0.
        runwayAlignment = 83f;
        path = "Arr_07R";
        //Finds the gameObjects with the waypoints in them to add to the waypoint list
        pathPoint = GameObject.Find(path + "/ld").transform;
        // Each lookup needs a child object of exactly this name under Arr_07R to exist when Awake
        // runs; GameObject.Find returns null otherwise, and reading .transform on it then throws.
        // The six circuit points keep the marker's scene height, unlike every point built after
        // them.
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
        // From here on the height comes from aircraft.elevation, read before it is reset to 0 at
        // the end of Awake, so these points sit at whatever height the aircraft held when Awake
        // began.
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
        pathPoint = GameObject.Find(path + "/makeAircraftATaxiShort").transform;
        makeAircraftATaxiShort = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/holdForOther").transform;
        holdForOther = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/pastHoldForOther").transform;
        pastHoldForOther = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn1").transform;
        turn1 = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn2").transform;
        turn2 = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/parkingQueue").transform;
        parkingQueue = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign9").transform;
        gateAlign9 = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign8").transform;
        gateAlign8 = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign7").transform;
        gateAlign7 = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign6").transform;
        gateAlign6 = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop9").transform;
        // Gate stop positions are shifted on x and z by AdjustPositionByAngle from the aircraft
        // type and an angle, 353 for gates 9, 8 and 7; the size of the shift is decided there, not
        // here.
        gateStop9 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.transform.position.x, aircraft.aircraftType, 353f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.transform.position.z, aircraft.aircraftType, 353f), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop8").transform;
        gateStop8 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.transform.position.x, aircraft.aircraftType, 353f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.transform.position.z, aircraft.aircraftType, 353f), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop7").transform;
        gateStop7 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.transform.position.x, aircraft.aircraftType, 353f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.transform.position.z, aircraft.aircraftType, 353f), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop6").transform;
        // Gate 6 passes 83 instead of 353, the same figure as runwayAlignment.
        gateStop6 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.transform.position.x, aircraft.aircraftType, 83f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.transform.position.z, aircraft.aircraftType, 83f), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateBank1").transform;
        gateBank1 = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/decelerateForExit_early").transform;
        decelerateForExit_early = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/exit_early").transform;
        exit_early = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/makeAircraftATaxiShort_early").transform;
        makeAircraftATaxiShort_early = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/holdForOther_early").transform;
        holdForOther_early = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/pastHoldForOther_early").transform;
        pastHoldForOther_early = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn1_early").transform;
        turn1_early = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn2_early").transform;
        turn2_early = new Waypoint(pathPoint.transform.position.x, aircraft.elevation, pathPoint.transform.position.z, pathPoint.name);
        // Only these three types take the early branch; every other AircraftType value uses the
        // standard exit and turn points.
        if (aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C)
        {
            // Overwriting the standard fields makes the array below, and any later read of these
            // fields, yield the early points; turn1 and turn2 are left as they are and the array
            // names the early turns directly instead.
            decelerateForExit = decelerateForExit_early;
            exit = exit_early;
            makeAircraftATaxiShort = makeAircraftATaxiShort_early;
            holdForOther = holdForOther_early;
            pastHoldForOther = pastHoldForOther_early;
            // Both branches build the list in the same order: nearest circuit points, then
            // checkForCone, then the fixed tail, with only the exit-side points differing.
            waypointList = new List<Waypoint>();
            addNearestCircuitPointsToList();
            // Runs while the list holds only the circuit points, so its RemoveAt(0) calls drop
            // circuit entries and never final or anything after it, provided
            // addNearestCircuitPointsToList left enough entries.
            checkForCone();
            // Entries are kept in this order: three final fixes, threshold, the roll-out and exit
            // points, the early turns and the parking queue; gate points come after parkingQueue
            // through addGateWaypoints.
            Waypoint[] waypointListArr = { final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, makeAircraftATaxiShort, holdForOther, pastHoldForOther, turn1_early, turn2_early, parkingQueue };
            waypointList.AddRange(waypointListArr);
        }
        else
        {
            waypointList = new List<Waypoint>();
            addNearestCircuitPointsToList();
            checkForCone();
            Waypoint[] waypointListArr = { final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, makeAircraftATaxiShort, holdForOther, pastHoldForOther, turn1, turn2, parkingQueue };
            waypointList.AddRange(waypointListArr);
        }
        // Reset only after every Waypoint above has taken its height from aircraft.elevation;
        // doing it earlier would put all those points at 0.
        aircraft.elevation = 0f;
        aircraft.apron = 2;
        aircraft.runwayUsing = "07R";
        aircraft.runwayCrossing = "07L";
    }

    // Update is called once per frame
    protected override void Update()
    {
        // Adds nothing to the base per-frame behaviour.
        base.Update();
    }

    /// <summary>
    /// Appends the chosen gate's points to the end of waypointList; gate 9, for example, adds
    /// gateAlign9 then gateStop9.
    /// </summary>
    public override void addGateWaypoints()
    {
        switch (aircraft.gate)
        {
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
            // Gate 6 alone is reached through gateBank1 first, so it adds three points instead of
            // two.
            case 6:
                waypointList.Add(gateBank1);
                waypointList.Add(gateAlign6);
                waypointList.Add(gateStop6);
                break;
            // A gate outside 6 to 9 returns without adding anything, leaving waypointList
            // unchanged.
            default:
                //This should never happen
                return;
        }
    }

    /// <summary>
    /// Trims the front of waypointList by zero, one or two entries depending on directPoint(final),
    /// and sets flightPhase to match: downWind when nothing is removed, baseLeg otherwise.
    /// </summary>
    public override void checkForCone()
    {
        // Default phase for when neither test below matches and nothing is trimmed.
        aircraft.flightPhase = FlightPhase.downWind; //Set this incase the waypoint list is getting trimmmed
        //If direct to point about the final point is not around the side of downwind then delete that waypoint, then remove the next waypoint because we are now within the normal circuit
        if (directPoint(final) > 23 && directPoint(final) < 143)
        {
            // Taken for values strictly between 23 and 143; for example 100 drops the first two
            // entries. The list must hold at least two entries here or RemoveAt throws
            // ArgumentOutOfRangeException.
            waypointList.RemoveAt(0);
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        //Else if the direct to point about the final point is not passing above the final 2 point then delete that waypoint if it has not already been deleted
        else if (directPoint(final) > 343 || directPoint(final) < 183)
        {
            // Reached for values outside the first window that are above 343 or below 183, such as
            // 10, 23 or 160, and drops one entry; a value such as 200 or 300 matches neither test,
            // so nothing is removed and the phase stays downWind.
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        // Cleared on every call, whichever branch ran.
        aircraft.changingRunways = false;
    }
}
