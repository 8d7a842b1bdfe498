/*
 * Builds the departure route for runway "12" from the scene objects under "Dep_12_S". Named
 * children become Waypoint fields, and one of two end points is picked at random. The list starts
 * with the gate's pushback stop, then runs through an apron turn and the holdForOther pair before
 * the same kind of taxi, line-up, take-off and departure sequence as the other departure path. No
 * cone check is run because the aircraft starts at the gate, and setFlightPhase gives taxiShort.
 */
using UnityEngine;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class Path_KJ_Dep_12_S : AircraftPath
{
    /// <summary>
    /// Scratch transform overwritten by each lookup.
    /// </summary>
    Transform pathPoint;
    protected override void Awake()
    {
        base.Go();
        runwayAlignment = 112.5f;
        path = "Dep_12_S";

        // A missing child under "Dep_12_S" makes Find return null and .transform throw. The arrow
        // and pushback points keep the scene object's y.
        pathPoint = GameObject.Find(path + "/changeArrowDirection3").transform;
        changeArrowDirection3 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/changeArrowDirectionDown").transform;
        changeArrowDirectionDown = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/pushbackStop6").transform;
        pushbackStop6 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/pushbackStop7").transform;
        pushbackStop7 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/apronTurn1").transform;
        // From apronTurn1 on, points take y from aircraft.elevation.
        apronTurn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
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

        // Random.value is in 0–1 inclusive; values below 0.5, e.g. 0.2, give endOfPath1, and 0.5
        // or more give endOfPath2.
        if (Random.value < .5f)
        {
            endOfPath = endOfPath1;
        }
        else
        {
            endOfPath = endOfPath2;
        }
        // get the waypoint list for this aircraft's path
        waypointList = new List<Waypoint>();

        // Runs on the empty list, so the pushback stop leads the route.
        addGateWaypoints();

        // dont call checkForCone because takeoffs start from the gate
        Waypoint[] addedPath = {apronTurn1, holdForOther, pastHoldForOther, turn1, turn2, turn3, holdShortLine, pastHoldShortLine, turnToLineUp, lineUp, accelerate, rotate_s, rotate_m, rotate_l, departureTurn, endOfPath };
        // Apron points come first here: apronTurn1, then holdForOther, then pastHoldForOther,
        // before turn1.
        waypointList.AddRange(addedPath);
        aircraft.runwayUsing = "12";
        // Unlike the other departure path, runwayCrossing is set to "12", the same string as
        // runwayUsing.
        aircraft.runwayCrossing = "12";
    }

    /// <summary>
    /// Maps gates 1–4 and 6–9 to their pushback stops; gate 5 or any other value matches no case
    /// and adds nothing.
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
            case 6:
                waypointList.Add(pushbackStop6);
                break;
            case 7:
                waypointList.Add(pushbackStop7);
                break;
            case 8:
                waypointList.Add(pushbackStop8);
                break;
            case 9:
                waypointList.Add(pushbackStop9);
                break;
        }
    }


    /// <summary>
    /// Departures on this path start in taxiShort rather than taxiOut.
    /// </summary>
    public override void setFlightPhase()
    {
        aircraft.flightPhase = FlightPhase.taxiShort;
    }
}
