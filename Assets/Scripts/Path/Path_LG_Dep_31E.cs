/*
 * Builds the route for an aircraft that departs through the Dep_31_E marker group. Awake turns
 * each named child marker into a Waypoint, chooses one of two end points at random, and fills
 * waypointList. The list holds the gate points for gates 6 to 9 from addGateWaypoints, followed by
 * a shorter shared sequence than the other paths, with no hold-for-other pair. The runway strings
 * are then written onto aircraft, and setFlightPhase gives taxiOut rather than taxiShort.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_LG_Dep_31E : AircraftPath
{
    /// <summary>
    /// Scratch reference for the lookups in Awake; it ends up holding endOfPath2's transform.
    /// </summary>
    Transform pathPoint;

    /// <summary>
    /// Every marker is looked up regardless of gate, so all of them must exist under Dep_31_E; a
    /// missing one makes Find return null and the .transform access throw.
    /// </summary>
    protected override void Awake()
    {
        // Base setup runs before aircraft is read.
        base.Go();

        runwayAlignment = 302f;

        path = "Dep_31_E";
        pathPoint = GameObject.Find(path + "/pushbackStop9").transform;
        // The apron points keep the marker's own y, while the waypoints from turn1 on use
        // aircraft.elevation for their height.
        pushbackStop9 = new Waypoint(pathPoint.position.x,
                                     pathPoint.position.y,
                                     pathPoint.position.z,
                                     pathPoint.name);
        pathPoint = GameObject.Find(path + "/pushbackStop6").transform;
        pushbackStop6 = new Waypoint(pathPoint.position.x,
                                     pathPoint.position.y,
                                     pathPoint.position.z,
                                     pathPoint.name);
        pathPoint = GameObject.Find(path + "/pushbackStop7").transform;
        pushbackStop7 = new Waypoint(pathPoint.position.x,
                                     pathPoint.position.y,
                                     pathPoint.position.z,
                                     pathPoint.name);
        pathPoint = GameObject.Find(path + "/pushbackStop8").transform;
        pushbackStop8 = new Waypoint(pathPoint.position.x,
                                     pathPoint.position.y,
                                     pathPoint.position.z,
                                     pathPoint.name);
        pathPoint = GameObject.Find(path + "/apronTurn1").transform;
        apronTurn1 = new Waypoint(pathPoint.position.x,
                                     pathPoint.position.y,
                                     pathPoint.position.z,
                                     pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn1").transform;
        turn1 = new Waypoint(pathPoint.position.x,
                             aircraft.elevation,
                             pathPoint.position.z,
                             pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn2").transform;
        turn2 = new Waypoint(pathPoint.position.x,
                             aircraft.elevation,
                             pathPoint.position.z,
                             pathPoint.name);
        pathPoint = GameObject.Find(path + "/holdShortLine").transform;
        holdShortLine = new Waypoint(pathPoint.position.x,
                                     aircraft.elevation,
                                     pathPoint.position.z,
                                     pathPoint.name);
        pathPoint = GameObject.Find(path + "/pastHoldShortLine").transform;
        pastHoldShortLine = new Waypoint(pathPoint.position.x,
                                     aircraft.elevation,
                                     pathPoint.position.z,
                                     pathPoint.name);
        pathPoint = GameObject.Find(path + "/turnToLineUp").transform;
        turnToLineUp = new Waypoint(pathPoint.position.x,
                                    aircraft.elevation,
                                    pathPoint.position.z,
                                    pathPoint.name);
        pathPoint = GameObject.Find(path + "/lineUp").transform;
        lineUp = new Waypoint(pathPoint.position.x,
                              aircraft.elevation,
                              pathPoint.position.z,
                              pathPoint.name);
        pathPoint = GameObject.Find(path + "/accelerate").transform;
        accelerate = new Waypoint(pathPoint.position.x,
                                  aircraft.elevation,
                                  pathPoint.position.z,
                                  pathPoint.name);
        pathPoint = GameObject.Find(path + "/rotate_s").transform;
        rotate_s = new Waypoint(pathPoint.position.x,
                                aircraft.elevation,
                                pathPoint.position.z,
                                pathPoint.name);
        pathPoint = GameObject.Find(path + "/rotate_m").transform;
        rotate_m = new Waypoint(pathPoint.position.x,
                                aircraft.elevation,
                                pathPoint.position.z,
                                pathPoint.name);
        pathPoint = GameObject.Find(path + "/rotate_l").transform;
        rotate_l = new Waypoint(pathPoint.position.x,
                                aircraft.elevation,
                                pathPoint.position.z,
                                pathPoint.name);
        pathPoint = GameObject.Find(path + "/departureTurn").transform;
        departureTurn = new Waypoint(pathPoint.position.x,
                                     aircraft.elevation,
                                     pathPoint.position.z,
                                     pathPoint.name);

        pathPoint = GameObject.Find(path + "/endOfPath1").transform;
        endOfPath1 = new Waypoint(pathPoint.position.x,
                                  aircraft.elevation,
                                  pathPoint.position.z,
                                  pathPoint.name);
        pathPoint = GameObject.Find(path + "/endOfPath2").transform;
        endOfPath2 = new Waypoint(pathPoint.position.x,
                                  aircraft.elevation,
                                  pathPoint.position.z,
                                  pathPoint.name);
        // A value below 0.5 picks endOfPath1, otherwise endOfPath2; only the chosen point is added
        // to the list.
        if (Random.value < 0.5f) {
            endOfPath = endOfPath1;
        } else {
            endOfPath = endOfPath2;
        }

        // Created before addGateWaypoints, which only appends.
        waypointList = new List<Waypoint>();

        addGateWaypoints();

        // Twelve shared entries in travel order, with no holdForOther, pastHoldForOther, turn3 or
        // turn4. Gate 6 gives 14 entries in total, gates 7 to 9 give 13, and any other gate gives
        // 12.
        waypointList.AddRange(new Waypoint[] {
            turn1,
            turn2,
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
        });

        // Both values are stored on aircraft as plain strings.
        aircraft.runwayUsing = "31";
        aircraft.runwayCrossing = "99C";
    }

    /// <summary>
    /// Gate 6 adds pushbackStop6 and then apronTurn1. Gates 7, 8 and 9 add only their own pushback
    /// stop, and any other gate adds nothing.
    /// </summary>
    public override void addGateWaypoints() {
        switch (aircraft.gate) {
            case 6:
                waypointList.Add(pushbackStop6);
                waypointList.Add(apronTurn1);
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
            default:
                break;
        }
    }

    /// <summary>
    /// Unlike the three other paths in this document, this one starts the aircraft in taxiOut.
    /// </summary>
    public override void setFlightPhase() {
        aircraft.flightPhase = FlightPhase.taxiOut;
    }
}
