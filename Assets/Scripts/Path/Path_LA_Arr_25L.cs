/*
 * Builds the arrival route for runway 25L from the marker objects under the Arr_25L scene object.
 * It follows the same order as the other arrival paths: read markers into Waypoints, add the
 * nearest circuit points, let checkForCone trim the list's front, then append the approach,
 * rollout, exit and taxi to the parking queue. SW4, DH8 and DH8C aircraft swap in the early exit
 * and its two turn points. Larger aircraft pass turn1 on the way to parkingQueue. addGateWaypoints
 * later appends the legs to gates 6 to 9.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_LA_Arr_25L : AircraftPath
{
    /// <summary>
    /// Scratch reference overwritten by each marker lookup in Awake; only the Waypoints built from
    /// it are kept.
    /// </summary>
    Transform pathPoint;

    protected override void Awake()
    {
        Go();
        // Same heading as the 24R arrival. checkForCone here also uses the literal 263, so
        // changing this field alone does not move the cone.
        runwayAlignment = 263;

        // Every marker below is found as a child of this object by hierarchy path, and each must
        // exist and be active, or the .transform access on the null result throws.
        path = "Arr_25L";
        
        // Start point
        pathPoint = GameObject.Find(path + "/ld").transform;
        // The start and circuit points keep the marker's own y, so their height is set in the
        // scene rather than taken from the aircraft.
        ld = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);


        // Downwind breaks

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


        // Airborne/Landing path

        pathPoint = GameObject.Find(path + "/final").transform;
        // From here on, y is aircraft.elevation as read now, before Awake sets it to 0 at the end.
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
        // turn1 goes into the main list only for larger aircraft. turn2 and turn3 are used only by
        // addGateWaypoints.
        turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn2").transform;
        turn2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn3").transform;
        turn3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/parkingQueue").transform;
        parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);


        // Taxi pathways

        pathPoint = GameObject.Find(path + "/gateAlign6").transform;
        gateAlign6 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign7").transform;
        gateAlign7 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign8").transform;
        gateAlign8 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign9").transform;
        gateAlign9 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateStop9").transform;
        // Gates 7 to 9 pass the angle 353 to AdjustPositionByAngle along with the aircraft type,
        // so the stop point moves with the aircraft being parked.
        gateStop9 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 353), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 353), pathPoint.name); // 10 o'clock
        pathPoint = GameObject.Find(path + "/gateStop8").transform;
        gateStop8 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 353), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 353), pathPoint.name); // 10 o'clock
        pathPoint = GameObject.Find(path + "/gateStop7").transform;
        gateStop7 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 353), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 353), pathPoint.name); // 10 o'clock
        pathPoint = GameObject.Find(path + "/gateStop6").transform;
        // Gate 6 passes 83 instead of 353 to the same adjustment.
        gateStop6 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 83), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 83), pathPoint.name); // 12 o'clock


        ////// EARLY EXIT (FOR SMALLER AIRCRAFT)

        pathPoint = GameObject.Find(path + "/decelerateForExit_early").transform;
        // Read for every aircraft type, so these markers must be present even when the early exit
        // is not taken.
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


        // The early-exit types replace the five exit-related fields with their _early counterparts
        // before the list is built, so the list and any later reads of those fields agree.
        if (aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C)
        {
            decelerateForExit = decelerateForExit_early;
            exit = exit_early;
            makeAircraftATaxiShort = makeAircraftATaxiShort_early;
            holdForOther = holdForOther_early;
            pastHoldForOther = pastHoldForOther_early;

            // Started empty so only this route's points are in it.
            waypointList = new List<Waypoint>();

            addNearestCircuitPointsToList();
            // Runs between the circuit points and the approach points because it removes from
            // index 0. With too few circuit entries, RemoveAt throws ArgumentOutOfRangeException.
            checkForCone();
            // Early-exit route: pastHoldForOther, then turn1_early and turn2_early, then
            // parkingQueue.
            Waypoint[] waypoints = new Waypoint[] { final,
                                                            final2,
                                                            final3,
                                                            threshold,
                                                            delayDeceleration,
                                                            decelerateForExit,
                                                            exit,
                                                            makeAircraftATaxiShort,
                                                            holdForOther,
                                                            pastHoldForOther,
                                                            turn1_early,
                                                            turn2_early,
                                                            parkingQueue};
            waypointList.AddRange(waypoints);
        }
        else // Large and taxiway turn seems better in most of the cases 
        {
            waypointList = new List<Waypoint>();

            addNearestCircuitPointsToList();
            checkForCone();
            // Standard route: pastHoldForOther, then turn1, then parkingQueue; 12 entries against
            // 13 on the early route.
            Waypoint[] waypoints = new Waypoint[] { final,
                                                            final2,
                                                            final3,
                                                            threshold,
                                                            delayDeceleration,
                                                            decelerateForExit,
                                                            exit,
                                                            makeAircraftATaxiShort,
                                                            holdForOther,
                                                            pastHoldForOther,
                                                            turn1,
                                                            parkingQueue};
            waypointList.AddRange(waypoints);
        }

        // Cleared only after every approach and ground point has taken the earlier elevation as
        // its height.
        aircraft.elevation = 0;
        // Records apron 2 on the aircraft, with 25L as the runway in use and 25R as the runway it
        // crosses.
        aircraft.apron = 2;

        aircraft.runwayUsing = "25L";
        aircraft.runwayCrossing = "25R";
    }

    // Update is called once per frame
    protected override void Update()
    {
        // Only the base per-frame update runs.
        base.Update();
    }

    /// <summary>
    /// Appends the gate legs for aircraft.gate to the end of waypointList. Gate 6 goes turn2,
    /// gateAlign6, gateStop6; gates 7 to 9 go through turn3 instead. A gate outside 6 to 9 appends
    /// nothing.
    /// </summary>
    public override void addGateWaypoints()
    {
        switch (aircraft.gate)
        {
            case 6:
                waypointList.Add(turn2);
                waypointList.Add(gateAlign6);
                waypointList.Add(gateStop6);
                break;
            case 7:
                waypointList.Add(turn3);
                waypointList.Add(gateAlign7);
                waypointList.Add(gateStop7);
                break;
            case 8:
                waypointList.Add(turn3);
                waypointList.Add(gateAlign8);
                waypointList.Add(gateStop8);
                break;
            case 9:
                waypointList.Add(turn3);
                waypointList.Add(gateAlign9);
                waypointList.Add(gateStop9);
                break;
        }
    }

    /// <summary>
    /// Works on the bearing given by directPoint(final) while the phase is downwind. Example: 290
    /// is between 203 and 323, so two entries go and the phase becomes baseLeg. 170 misses that
    /// range but is above 163, so one entry goes. 50 matches neither, so the list and the downWind
    /// phase stay as they are.
    /// </summary>
    public override void checkForCone()
    {
        // Must be set before the directPoint calls below, which are evaluated in this phase.
        aircraft.flightPhase = FlightPhase.downWind;

        if (directPoint(final) > 263 - 60 && directPoint(final) < 263 + 60) // If a plane is on the left side of the cone it would skip the cone anyway because of error correction. 
        {
            // Skip the first waypoint that is before downwind. That's the part that prepares the plane to join the downwind in the circuit. This will make the plane turn immediately towards the final.

            waypointList.RemoveAt(0);
            // Index 0 again, because the first removal shifted the rest of the list down by one.
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg; // Important so directPoint function works.
        }
        else if (directPoint(final) > 263 - 100 || directPoint(final) < 263 + 100 - 360) // 263 is the runwayAlignment here.
        {
            // Reached when the bearing is above 163 or below 3 but outside the narrow cone; a
            // value of 330, for instance, lands here and drops only the first entry.
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        

        // Reset whatever the bearing, including when nothing was removed.
        aircraft.changingRunways = false;
    }
}
