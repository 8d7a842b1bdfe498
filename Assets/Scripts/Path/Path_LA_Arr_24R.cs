/*
 * Builds the arrival route for runway 24R when the component wakes. It reads named marker objects
 * under the Arr_24R scene object and turns each into a Waypoint. It then assembles waypointList
 * from the nearest circuit entry points, the final approach, the rollout, a runway exit and the
 * taxi to the parking queue. checkForCone runs after the circuit points are added and before the
 * approach points are appended, because it trims entries from the front of the list according to
 * the aircraft's bearing to final. SW4, DH8 and DH8C aircraft get the early exit points in place
 * of the standard ones, and addGateWaypoints appends the legs to gates 1 to 5.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_LA_Arr_24R : AircraftPath
{
    /// <summary>
    /// Scratch reference reused for every marker lookup in Awake; it holds only the last Transform
    /// found, and nothing depends on its value afterwards.
    /// </summary>
    Transform pathPoint;
    
    protected override void Awake()
    {
        Go();
        // Heading of runway 24R. checkForCone compares against the literal 263 rather than this
        // field, so the two must be changed together.
        runwayAlignment = 263;

        // Parent object of all route markers. Each lookup below is the Unity hierarchy path path +
        // "/" + marker name, so every marker must exist and be active; otherwise GameObject.Find
        // returns null and the .transform access throws.
        path = "Arr_24R";

        // Start point

        pathPoint = GameObject.Find(path + "/ld").transform;
        // Circuit points keep the marker's own height (position.y), unlike the approach and ground
        // points below, which take aircraft.elevation.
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
        // The height comes from aircraft.elevation as it stands now. It is reset to 0 only at the
        // end of Awake, so every point from here down is built with the earlier value.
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
        pathPoint = GameObject.Find(path + "/parkingQueue").transform;
        parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn3").transform;
        // turn3 is not in the main list; addGateWaypoints appends it only for gates 1 to 3.
        turn3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);


        // Taxi pathways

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

        pathPoint = GameObject.Find(path + "/gateStop1").transform;
        // Stop points for gates 1 to 3 are shifted by AdjustPositionByAngle using the aircraft
        // type and the angle 173, so where an aircraft stops depends on its type. The gateAlign
        // points above are used unshifted.
        gateStop1 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 173), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 173), pathPoint.name); // 1o'clock
        pathPoint = GameObject.Find(path + "/gateStop2").transform;
        gateStop2 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 173), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 173), pathPoint.name); // 1o'clock
        pathPoint = GameObject.Find(path + "/gateStop3").transform;
        gateStop3 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 173), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 173), pathPoint.name); // 1o'clock
        pathPoint = GameObject.Find(path + "/gateStop4").transform;
        // Gates 4 and 5 pass 83 instead of 173 to the same adjustment.
        gateStop4 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 83), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 83), pathPoint.name); // 12 o'clock. From here, they need to turn to their gates opposite direction.
        pathPoint = GameObject.Find(path + "/gateStop5").transform;
        gateStop5 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 83), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 83), pathPoint.name); // 12 o'clock. From here, they need to turn to their gates opposite direction.


        ////// EARLY EXIT (FOR SMALLER AIRCRAFT)

        pathPoint = GameObject.Find(path + "/decelerateForExit_early").transform;
        // The _early markers are read for every aircraft, even types that never use them, so they
        // must exist in the scene for any arrival on this runway.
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


        // Only SW4, DH8 and DH8C take the early exit. The five exit-related fields are overwritten
        // with their _early counterparts, so any later read of exit or holdForOther on this path
        // sees the early points for these types.
        if (aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C)
        {
            decelerateForExit = decelerateForExit_early;
            exit = exit_early;
            makeAircraftATaxiShort = makeAircraftATaxiShort_early;
            holdForOther = holdForOther_early;
            pastHoldForOther = pastHoldForOther_early;

            // A fresh list, so nothing from a previous route carries over.
            waypointList = new List<Waypoint>();

            addNearestCircuitPointsToList();
            // Must run after the circuit points are added and before the approach points, since it
            // removes entries from index 0. If the list holds fewer entries than it removes,
            // List.RemoveAt throws ArgumentOutOfRangeException.
            checkForCone();
            // Early-exit route: after pastHoldForOther it passes turn1_early and turn2_early
            // before reaching parkingQueue.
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
        else
        {

            waypointList = new List<Waypoint>();

            addNearestCircuitPointsToList();
            checkForCone();
            // Standard route: from pastHoldForOther it goes straight to parkingQueue with no extra
            // turn points.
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
                                                            parkingQueue};
            waypointList.AddRange(waypoints);
        }

        // Reset only after all points have read aircraft.elevation. Moving it above the waypoint
        // construction would put the approach and ground points at height 0.
        aircraft.elevation = 0;
        // Records apron 1 on the aircraft, with 24R as the runway in use and 24L as the runway it
        // crosses.
        aircraft.apron = 1;

        aircraft.runwayUsing = "24R";
        aircraft.runwayCrossing = "24L";
    }

    // Update is called once per frame
    protected override void Update()
    {
        // No behaviour is added to the base per-frame update.
        base.Update();

    }

    /// <summary>
    /// Appends the taxi legs for aircraft.gate to the end of waypointList. Gates 1 to 3 go turn3,
    /// then their align point, then their stop point; gates 4 and 5 skip turn3. Any other gate
    /// number appends nothing.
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
        }

    }

    /// <summary>
    /// Chooses how much of the circuit to skip from directPoint(final). For example, 250 lies
    /// between 203 and 323, so two entries are removed and the phase becomes baseLeg. 180 or 330
    /// fail that test but pass the second, so one entry is removed. 100 passes neither, so the list
    /// is kept and the phase stays downWind.
    /// </summary>
    public override void checkForCone()
    {
        // Set before directPoint is called, so the bearing is computed in the downwind phase. Each
        // branch switches to baseLeg only when it trims the list.
        aircraft.flightPhase = FlightPhase.downWind;

        if (directPoint(final) > 263 - 60 && directPoint(final) < 263 + 60) // If a plane is on the left side of the cone it would skip the cone anyway because of error correction. 
        {
            // Skip the first waypoint that is before downwind. That's the part that prepares the plane to join the downwind in the circuit. This will make the plane turn immediately towards the final.

            waypointList.RemoveAt(0);
            // Second removal at index 0: the entry that was at index 1 has shifted down after the
            // first removal.
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg; // Important so directPoint function works.
        }
        else if (directPoint(final) > 263 - 100 || directPoint(final) < 263 + 100 - 360) // 263 is the runwayAlignment here.
        {
            // The test reads as above 163 or below 3 (263 + 100 - 360); only the first circuit
            // entry is dropped.
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        

        // Cleared on every call, whichever branch ran or if neither did.
        aircraft.changingRunways = false;
    }
}
