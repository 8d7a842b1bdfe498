/*
 * Builds the outbound route for an aircraft tagged with runway "24", reading markers under the
 * "Dep_24" scene object with runwayAlignment 240. Awake turns each marker into a Waypoint and
 * orders waypointList as the gate's pushback stop, then the fixed taxi and takeoff points. The
 * route finishes at a randomly chosen end point. Unlike the other departure paths here, this
 * sequence has no turn2, so it holds eleven points after the gate stop.
 */
using UnityEngine;
using System.Collections.Generic;

public class Path_TO_Dep_24 : AircraftPath
{
    /// <summary>
    /// Scratch transform overwritten on each lookup in Awake.
    /// </summary>
    private Transform pathPoint;

    protected override void Awake()
    {
        // Must come first, since the lines below read aircraft.elevation and aircraft.gate.
        base.Go();

        runwayAlignment = 240f;
        path = "Dep_24";

        // Markers are found as "Dep_24/<name>". A missing marker makes GameObject.Find return
        // null, and the .transform access then throws.
        pathPoint = GameObject.Find(path + "/pushbackStop1").transform;
        // Pushback stops keep their scene y. The remaining waypoints take their y from
        // aircraft.elevation.
        pushbackStop1 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/pushbackStop2").transform;
        pushbackStop2 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/pushbackStop3").transform;
        pushbackStop3 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/pushbackStop4").transform;
        pushbackStop4 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn1").transform;
        turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/holdShortLine").transform;
        holdShortLine = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/pastHoldShortLine").transform;
        pastHoldShortLine = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turnToLineUp").transform;
        turnToLineUp = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/lineUp").transform;
        lineUp = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/accelerate").transform;
        accelerate = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/rotate_s").transform;
        rotate_s = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/rotate_m").transform;
        rotate_m = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/rotate_l").transform;
        rotate_l = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/departureTurn").transform;
        departureTurn = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/endOfPath1").transform;
        endOfPath1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/endOfPath2").transform;
        endOfPath2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        // This splits departures roughly evenly: below 0.5 they take endOfPath1, otherwise
        // endOfPath2.
        if (Random.value < 0.5f)
        {
            endOfPath = endOfPath1;
        }
        else
        {
            endOfPath = endOfPath2;
        }

        // The gate stop must be appended before AddRange so it leads the route. With gate 2 the
        // list is pushbackStop2 and then the eleven fixed points, twelve in total.
        waypointList = new List<Waypoint>();
        addGateWaypoints();
        // turn1 leads straight to holdShortLine here, since there is no turn2 in this path.
        waypointList.AddRange(new Waypoint[] { turn1, holdShortLine, pastHoldShortLine, turnToLineUp, lineUp, accelerate, rotate_s, rotate_m, rotate_l, departureTurn, endOfPath });

        // Only these string tags on the aircraft are set here, after the route is already built.
        aircraft.runwayUsing = "24";
        aircraft.runwayCrossing = "99C";
    }

    /// <summary>
    /// Adds the pushback stop that matches aircraft.gate. A gate outside 1 to 4 adds none, and the
    /// route then starts at turn1.
    /// </summary>
    public override void addGateWaypoints()
    {
        switch (aircraft.gate)
        {
            case 1:
                waypointList.Add(pushbackStop1);
                break;
            case 2:
                waypointList.Add(pushbackStop2);
                break;
            case 3:
                waypointList.Add(pushbackStop3);
                break;
            case 4:
                waypointList.Add(pushbackStop4);
                break;
        }
    }

    /// <summary>
    /// Always sets taxiOut.
    /// </summary>
    public override void setFlightPhase()
    {
        aircraft.flightPhase = FlightPhase.taxiOut;
    }
}
