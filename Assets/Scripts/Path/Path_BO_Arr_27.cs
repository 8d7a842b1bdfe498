/*
 * Sets up the arrival route for an aircraft landing on runway 27, reading its markers from under
 * the Arr_27 scene object. Awake copies each named marker's position into a Waypoint field and
 * loads the nearby circuit points into waypointList. checkForCone then skips some of those points
 * by heading, and Awake appends the landing, exit and taxi points through turn2 to the parking
 * queue. addGateWaypoints later adds the gate approach to the end of the same list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_BO_Arr_27 : AircraftPath
{
    /// <summary>
    /// Scratch reference reused for each marker lookup; only Awake reads it.
    /// </summary>
    private Transform pathPoint;
    protected override void Awake()
    {
        // Base setup must come first, since the lines below read aircraft.elevation and
        // aircraft.aircraftType.
        base.Go();
        runwayAlignment = 254;

        path = "Arr_27";
        // Joining path, a slash and the marker name gives a hierarchy path such as Arr_27/ld; a
        // missing marker makes Find return null and the .transform access throw.
        pathPoint = GameObject.Find(path + "/" + "ld").transform;
        // Circuit points ld to finalRb keep the marker's height; from final onward the height
        // comes from aircraft.elevation.
        ld = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/" + "lb").transform;
        lb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/" + "finalLb").transform;
        finalLb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/" + "rd").transform;
        rd = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/" + "rb").transform;
        rb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/" + "finalRb").transform;
        finalRb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);



        pathPoint = GameObject.Find(path + "/" + "final").transform;
        // Uses aircraft.elevation as it stands before the reset to 0 at the end of Awake.
        final = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/" + "final2").transform;
        final2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/" + "final3").transform;
        final3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/" + "threshold").transform;
        threshold = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/" + "delayDeceleration").transform;
        delayDeceleration = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/" + "decelerateForExit").transform;
        decelerateForExit = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/" + "exit").transform;
        exit = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        // After exit this route goes straight through turn1 and turn2 to the parking queue, with
        // no short-taxi or hold markers between them.
        pathPoint = GameObject.Find(path + "/" + "turn1").transform;
        turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/" + "turn2").transform;
        turn2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/" + "parkingQueue").transform;
        parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/" + "gateAlign1").transform;
        gateAlign1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/" + "gateAlign2").transform;
        gateAlign2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/" + "gateAlign3").transform;
        gateAlign3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/" + "gateAlign4").transform;
        gateAlign4 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/" + "gateAlign5").transform;
        gateAlign5 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/" + "gateStop1").transform;
        // Each gate stop is shifted from its marker: X and Z are adjusted separately by aircraft
        // type, using the value 208 for gates 1 to 4.
        gateStop1 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 208), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 208), pathPoint.name);
        pathPoint = GameObject.Find(path + "/" + "gateStop2").transform;
        gateStop2 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 208), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 208), pathPoint.name);
        pathPoint = GameObject.Find(path + "/" + "gateStop3").transform;
        gateStop3 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 208), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 208), pathPoint.name);
        pathPoint = GameObject.Find(path + "/" + "gateStop4").transform;
        gateStop4 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 208), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 208), pathPoint.name);
        pathPoint = GameObject.Find(path + "/" + "gateStop5").transform;
        // Gate 5 uses 224 in place of 208, so its stop is adjusted differently.
        gateStop5 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 224), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 224), pathPoint.name);


        // The list is rebuilt here, and checkForCone must run between loading circuit points and
        // appending the approach so it trims only circuit points.
        waypointList = new List<Waypoint>();
        addNearestCircuitPointsToList();
        // RemoveAt(0) inside checkForCone can reach only circuit points here, because final has
        // not been added yet.
        checkForCone();
        // These ten points are followed in this order; gate points come later from
        // addGateWaypoints.
        Waypoint[] waypoints = { final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, turn1, turn2, parkingQueue};
        waypointList.AddRange(waypoints);
        // Reset after every waypoint has taken its height; doing it earlier would place all ground
        // points at 0.
        aircraft.elevation = 0;
        aircraft.apron = 1;
        aircraft.runwayUsing = "27";
        aircraft.runwayCrossing = "99C";
        aircraft.runwayCrossing2 = "99C";
    }

    protected override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Adds the path to the assigned gate after the points already queued, which after Awake end at
    /// parkingQueue.
    /// </summary>
    public override void addGateWaypoints()
    {
        // Gates outside 1 to 9 match no case and leave the list unchanged.
        switch (this.aircraft.gate)
        {
            case 1:
                {
                    // Gates 1 to 5 walk down from gateAlign5 toward the gate: gate 2 gains
                    // gateAlign5, gateAlign4, gateAlign3, gateAlign2 and gateStop2.
                    waypointList.Add(gateAlign5);
                    waypointList.Add(gateAlign4);
                    waypointList.Add(gateAlign3);
                    waypointList.Add(gateAlign2);
                    waypointList.Add(gateAlign1);
                    waypointList.Add(gateStop1);
                    break;
                }
            case 2:
                {
                    waypointList.Add(gateAlign5);
                    waypointList.Add(gateAlign4);
                    waypointList.Add(gateAlign3);
                    waypointList.Add(gateAlign2);
                    waypointList.Add(gateStop2);
                    break;
                }
            case 3:
                {
                    waypointList.Add(gateAlign5);
                    waypointList.Add(gateAlign4);
                    waypointList.Add(gateAlign3);
                    waypointList.Add(gateStop3);
                    break;
                }
            case 4:
                {
                    waypointList.Add(gateAlign5);
                    waypointList.Add(gateAlign4);
                    waypointList.Add(gateStop4);
                    break;
                }
            case 5:
                {
                    waypointList.Add(gateAlign5);
                    waypointList.Add(gateStop5);
                    break;
                }
            case 6:
                {
                    // Gates 6 to 9 walk up from gateAlign6: gate 7 gains gateAlign6, gateAlign7
                    // and gateStop7.
                    waypointList.Add(gateAlign6);
                    waypointList.Add(gateStop6);
                    break;
                }
            case 7:
                {
                    waypointList.Add(gateAlign6);
                    waypointList.Add(gateAlign7);
                    waypointList.Add(gateStop7);
                    break;
                }
            case 8:
                {
                    waypointList.Add(gateAlign6);
                    waypointList.Add(gateAlign7);
                    waypointList.Add(gateAlign8);
                    waypointList.Add(gateStop8);
                    break;
                }
            case 9:
                {
                    waypointList.Add(gateAlign6);
                    waypointList.Add(gateAlign7);
                    waypointList.Add(gateAlign8);
                    waypointList.Add(gateAlign9);
                    waypointList.Add(gateStop9);
                    break;
                }
        }
    }
    /// <summary>
    /// Picks the starting flight phase and how many leading circuit points to drop, based on the
    /// heading directPoint gives toward final.
    /// </summary>
    public override void checkForCone()
    {
        // Kept when no range below matches, with every circuit point still queued.
        aircraft.flightPhase = FlightPhase.downWind;
        //directPoint is the direction the plane needs to go to get to point (or floaty point).
        //If the plane is between those values then it means you are facing the plane as preferred, so might as well take that shortcut.
        if (directPoint(final) > 210f && directPoint(final) < 330f)
        {
            // A heading of 270 falls in this range and drops two entries; the list must hold at
            // least two or RemoveAt throws.
            waypointList.RemoveAt(0);
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        else if (directPoint(final) > 170f || directPoint(final) < 10)
        {
            // Headings outside 210 to 330 that are over 170 or under 10 drop one entry: 5, 180 and
            // 340 all land here, so only 10 to 170 keeps the full circuit.
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;

        }
        // Cleared on every path through this method.
        aircraft.changingRunways = false;
    }
}
