/*
 * Builds the departure route from gates 6 to 9 to runway 13 when the component wakes. Named child
 * objects under "Dep_13_E" become Waypoints. addGateWaypoints puts the gate's pushback points at
 * the head of waypointList, and the shared sequence follows. That sequence passes holdForOther,
 * pastHoldForOther and turn2 before the runway hold short line, then lines up, takes off and ends
 * at one of two randomly chosen end points. The aircraft starts in taxiShort.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_LG_Dep_13E : AircraftPath

{

    /// <summary>
    /// Scratch reference reused for every lookup; it holds only the last point found.
    /// </summary>
    Transform pathPoint;

    protected override void Awake()
    {
        // The base setup runs first, ahead of every read of aircraft below.
        base.Go();


        runwayAlignment = 122;
        path = "Dep_13_E";

        pathPoint = GameObject.Find(path + "/pushbackStop6").transform;
        pushbackStop6 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/pushbackStop7").transform;
        pushbackStop7 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/pushbackStop8").transform;
        pushbackStop8 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/pushbackStop9").transform;
        pushbackStop9 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/apronTurn1").transform;
        // Here the apron turns keep the scene's own y, as the pushback stops do. The y from
        // aircraft.elevation starts at turn1.
        apronTurn1 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/apronTurn2").transform;
        apronTurn2 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/apronTurn3").transform;
        apronTurn3 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.gameObject.name);


        pathPoint = GameObject.Find(path + "/turn1").transform;
        turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/holdForOther").transform;
        // holdForOther and pastHoldForOther sit between turn1 and turn2 in the list, ahead of
        // holdShortLine.
        holdForOther = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);
        
        pathPoint = GameObject.Find(path + "/pastHoldForOther").transform;
        pastHoldForOther = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/turn2").transform;
        turn2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);


        pathPoint = GameObject.Find(path + "/holdShortLine").transform;
        holdShortLine = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/pastHoldShortLine").transform;
        pastHoldShortLine = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/turnToLineUp").transform;
        turnToLineUp = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/lineUp").transform;
        lineUp = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/accelerate").transform;
        accelerate = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);




        pathPoint = GameObject.Find(path + "/rotate_s").transform;
        rotate_s = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/rotate_m").transform;
        rotate_m = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/rotate_l").transform;
        rotate_l = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);




        pathPoint = GameObject.Find(path + "/departureTurn").transform;
        departureTurn = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/endOfPath1").transform;
        endOfPath1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/endOfPath2").transform;
        endOfPath2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        // Random.value lies in [0, 1], so each end point is picked about half the time. The choice
        // is fixed once Awake has run.
        if (Random.value < .5) { endOfPath = endOfPath1; }
        else { endOfPath = endOfPath2; }


        // The list must exist before addGateWaypoints appends to it.
        waypointList = new List<Waypoint>();
      
        addGateWaypoints();



        // There are sixteen shared points. For gate 9 the route is pushbackStop9, apronTurn1 and
        // then these sixteen, eighteen entries in all. A gate outside 6 to 9 starts at apronTurn2,
        // with sixteen entries.
        Waypoint[] addAtEnd = { apronTurn2, apronTurn3, turn1, holdForOther, pastHoldForOther, turn2, holdShortLine,
         pastHoldShortLine, turnToLineUp, lineUp, accelerate, rotate_s, rotate_m, rotate_l, departureTurn, endOfPath};
        
        waypointList.AddRange(addAtEnd);

        // Sets runway "13" with "04" as the crossing value, where the two 04 departures set "99C".
        aircraft.runwayUsing = "13";
        aircraft.runwayCrossing = "04";


    }

    /// <summary>
    /// Gates 6 and 7 add only their pushback stop. Gates 8 and 9 both add apronTurn1 after theirs.
    /// apronTurn3 is not added here, because it is already part of the shared sequence.
    /// </summary>
    public override void addGateWaypoints()
    {

        switch (aircraft.gate)
        {
            case 6: waypointList.Add(pushbackStop6);
                break;
            case 7: waypointList.Add(pushbackStop7);
                break;
            case 8:
                waypointList.Add(pushbackStop8);
                waypointList.Add(apronTurn1);
                break;
            case 9:
                waypointList.Add(pushbackStop9);
                waypointList.Add(apronTurn1);
                break;

        }

    }

    /// <summary>
    /// This path begins in taxiShort, where the two 04 departures begin in taxiOut.
    /// </summary>
    public override void setFlightPhase()
    {
        aircraft.flightPhase = FlightPhase.taxiShort;
    }

}
