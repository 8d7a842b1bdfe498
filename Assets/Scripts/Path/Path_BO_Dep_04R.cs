/*
 * Builds the ordered route a departing aircraft follows to runway 04R, from pushback at its gate
 * to the end of the departure. Awake looks up named children of the "Dep_04R" scene object and
 * turns each position into a Waypoint. It then picks one of two end points at random and fills
 * waypointList, first with the gate-specific pushback stops from addGateWaypoints and then with a
 * fixed taxi, line-up and takeoff sequence. addGateWaypoints appends to waypointList, so the list
 * must exist before it is called. setFlightPhase puts the aircraft into the taxi-out phase.
 */
using UnityEngine;

public class Path_BO_Dep_04R : AircraftPath
{
    /// <summary>
    /// Scratch reference reused by every lookup in Awake; once Awake finishes it holds only the
    /// last Transform found, the endOfPath2 marker.
    /// </summary>
    private Transform pathPoint;

    protected override void Awake()
    {
        // Called before anything else in Awake; the code below reads aircraft.elevation and
        // aircraft.gate through the inherited aircraft field.
        base.Go();
        runwayAlignment = 24.4f;

        // Root name for every lookup below, each built as path plus "/" plus a child name, e.g.
        // "Dep_04R/turn1". GameObject.Find returns null when no active object matches, and reading
        // .transform on null throws, so every child named here must exist and be active in the
        // scene.
        path = "Dep_04R";

        // find and create waypoints
        pathPoint = GameObject.Find(path + "/pushbackStop1").transform;
        // Pushback and apron waypoints keep the marker's own x, y and z, so their height comes
        // from the scene.
        pushbackStop1 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/pushbackStop2").transform;
        pushbackStop2 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/pushbackStop3").transform;
        pushbackStop3 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/pushbackStop4").transform;
        pushbackStop4 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/pushbackStop5").transform;
        pushbackStop5 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/pushbackStop6").transform;
        pushbackStop6 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/pushbackStop7").transform;
        pushbackStop7 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/pushbackStop8").transform;
        pushbackStop8 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/pushbackStop9").transform;
        pushbackStop9 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/apronTurn1").transform;
        apronTurn1 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/apronTurn2").transform;
        apronTurn2 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/apronTurn3").transform;
        apronTurn3 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
               
        pathPoint = GameObject.Find(path + "/apronTurn4").transform;
        apronTurn4 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/turn1").transform;
        // From turn1 onward the marker's y is replaced by aircraft.elevation, so taxi, runway and
        // departure waypoints sit at the aircraft's elevation and only x, z and the name come from
        // the scene marker.
        turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/turn2").transform;
        turn2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/turn3").transform;
        turn3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/turn4").transform;
        turn4 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/holdForOther1").transform;
        holdForOther1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/pastHoldForOther1").transform;
        pastHoldForOther1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/holdForOther2").transform;
        holdForOther2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/pastHoldForOther2").transform;
        pastHoldForOther2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        
        pathPoint = GameObject.Find(path + "/makeAircraftATaxiShort").transform;
        makeAircraftATaxiShort = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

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

        // choose between two end points for departure
        if (Random.value < 0.5f)
            endOfPath = endOfPath1;
        else
            endOfPath = endOfPath2;

        // create path
        waypointList = new System.Collections.Generic.List<Waypoint>();
        // Must run after the list is created and before AddRange below, so that the pushback stops
        // come first in the route; a gate outside 1 to 9 adds nothing and the route then starts at
        // turn1.
        addGateWaypoints();

        // endOfPath is whichever end point the Random.value test picked. Random.value lies in 0 to
        // 1, so values below 0.5 choose endOfPath1, giving each end about an even chance, and only
        // that one end point enters the route.
        Waypoint[] leftBaywaypoints =
        {
            turn1,            
            turn2,
            turn3,
            turn4,
            holdShortLine,
            pastHoldShortLine,
            turnToLineUp,
            lineUp,
            accelerate,
            rotate_s,
            rotate_m,
            rotate_l,
            departureTurn,
            endOfPath
        };

        // Appended after the gate waypoints, so the route runs pushback stops, apron turns, then
        // turn1 through endOfPath. For gate 3 that is pushbackStop3, pushbackStop4, pushbackStop5,
        // apronTurn1, apronTurn2 and then these 14 entries, 19 waypoints in all.
        waypointList.AddRange(leftBaywaypoints);

        // The runway named here matches the "Dep_04R" scene path the waypoints were read from, so
        // changing one means changing the other.
        aircraft.runwayUsing = "04R";
        aircraft.runwayCrossing = "99C";
        aircraft.runwayCrossing2 = "99C";
    }

    // add pushback waypoints based on gate number
    public override void addGateWaypoints()
    {
        // Gates 1 to 5 start at the stop with the gate's number and move up to pushbackStop5, then
        // use apronTurn1 and apronTurn2. Gates 6 to 9 start at their own stop and move down to
        // pushbackStop6, then use apronTurn3 and apronTurn4. For example, gate 8 adds
        // pushbackStop8, pushbackStop7, pushbackStop6, apronTurn3, apronTurn4.
        switch (aircraft.gate)
        {
            case 1:
                waypointList.Add(pushbackStop1);
                waypointList.Add(pushbackStop2);
                waypointList.Add(pushbackStop3);
                waypointList.Add(pushbackStop4);
                waypointList.Add(pushbackStop5);
                waypointList.Add(apronTurn1);
                waypointList.Add(apronTurn2);                
                break;

            case 2:
                waypointList.Add(pushbackStop2);
                waypointList.Add(pushbackStop3);
                waypointList.Add(pushbackStop4);
                waypointList.Add(pushbackStop5);
                waypointList.Add(apronTurn1);
                waypointList.Add(apronTurn2);
                break;

            case 3:
                waypointList.Add(pushbackStop3);
                waypointList.Add(pushbackStop4);
                waypointList.Add(pushbackStop5);
                waypointList.Add(apronTurn1);
                waypointList.Add(apronTurn2);
                break;

            case 4:
                waypointList.Add(pushbackStop4);
                waypointList.Add(pushbackStop5);
                waypointList.Add(apronTurn1);
                waypointList.Add(apronTurn2);
                break;

            case 5:
                waypointList.Add(pushbackStop5);
                waypointList.Add(apronTurn1);
                waypointList.Add(apronTurn2);
                break;

            case 6:
                waypointList.Add(pushbackStop6);
                waypointList.Add(apronTurn3);
                waypointList.Add(apronTurn4);
                break;

            case 7:
                waypointList.Add(pushbackStop7);
                waypointList.Add(pushbackStop6);
                waypointList.Add(apronTurn3);
                waypointList.Add(apronTurn4);
                break;

            case 8:
                waypointList.Add(pushbackStop8);
                waypointList.Add(pushbackStop7);
                waypointList.Add(pushbackStop6);
                waypointList.Add(apronTurn3);
                waypointList.Add(apronTurn4);
                break;

            case 9:
                waypointList.Add(pushbackStop9);
                waypointList.Add(pushbackStop8);
                waypointList.Add(pushbackStop7);
                waypointList.Add(pushbackStop6);
                waypointList.Add(apronTurn3);
                waypointList.Add(apronTurn4);
                break;

            // Any other gate value, including 0 or a negative number, adds no pushback waypoints,
            // and the route starts directly at turn1.
            default:                
                break;
        }
    }

    public override void setFlightPhase()
    {
        // Set unconditionally, so every aircraft on this path starts in taxiOut whatever its gate.
        aircraft.flightPhase = FlightPhase.taxiOut;
    }
}
