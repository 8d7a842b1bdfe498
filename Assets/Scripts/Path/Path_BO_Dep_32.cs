/*
 * Builds the waypoint route for an aircraft departing on runway 32, reading marker positions from
 * children of the scene object "Dep_32". It follows the same steps as the runway 27 path. Awake
 * converts each marker into a Waypoint field and randomly chooses one of two end points. It then
 * fills waypointList with the gate's pushback and apron points followed by the taxi, line-up,
 * take-off and departure points, and stores runway labels on the aircraft. This path finds more
 * markers than the 27 path, including three holdForOther pairs and a makeAircraftATaxiShort point,
 * and its shared route has 14 entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class Path_BO_Dep_32 : AircraftPath
{    
    /// <summary>
    /// Scratch Transform reused for every lookup in Awake; only the most recent marker is kept in
    /// it.
    /// </summary>
    private Transform pathPoint;

    protected override void Awake()
    {
        // Base setup runs first, because later lines read aircraft.elevation and aircraft.gate.
        base.Go();
        // Alignment for this path, stored for use elsewhere in AircraftPath.
        this.runwayAlignment = 304.4f;
        // Every Find below is prefixed with this name, so renaming the scene object means changing
        // this string as well.
        this.path = "Dep_32";

        // A marker that is missing or inactive makes GameObject.Find return null, and the
        // .transform access then throws, leaving the rest of Awake unrun.
        this.pathPoint = GameObject.Find(path + "/changeArrowDirectionDown").transform;
        // Arrow, pushback and apron markers keep their scene y value.
        this.changeArrowDirectionDown = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/changeArrowDirection1").transform;
        this.changeArrowDirection1 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/pushbackStop1").transform;
        this.pushbackStop1 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/pushbackStop2").transform;
        this.pushbackStop2 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/pushbackStop3").transform;
        this.pushbackStop3 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/pushbackStop4").transform;
        this.pushbackStop4 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/pushbackStop5").transform;
        this.pushbackStop5 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/pushbackStop6").transform;
        this.pushbackStop6 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/pushbackStop7").transform;
        this.pushbackStop7 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/pushbackStop8").transform;
        this.pushbackStop8 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/pushbackStop9").transform;
        this.pushbackStop9 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/apronTurn1").transform;
        this.apronTurn1 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/apronTurn2").transform;
        this.apronTurn2 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/apronTurn3").transform;
        this.apronTurn3 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/apronTurn4").transform;
        this.apronTurn4 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/turn1").transform;
        // Taxi and runway waypoints use aircraft.elevation as their y and take only x and z from
        // the markers.
        this.turn1 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/turn2").transform;
        this.turn2 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/turn3").transform;
        this.turn3 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/turn4").transform;
        this.turn4 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        // Hold points are stored as separate numbered fields (1 to 3) for this route, instead of
        // the single pair that the runway 27 path uses.
        this.pathPoint = GameObject.Find(path + "/holdForOther1").transform;
        this.holdForOther1 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/pastHoldForOther1").transform;
        this.pastHoldForOther1 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/holdForOther2").transform;
        this.holdForOther2 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/pastHoldForOther2").transform;
        this.pastHoldForOther2 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/pastHoldForOther2").transform;
        this.pastHoldForOther2 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/holdForOther3").transform;
        this.holdForOther3 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/pastHoldForOther3").transform;
        this.pastHoldForOther3 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/makeAircraftATaxiShort").transform;
        // Marker read into its own Waypoint field with the same elevation rule as the other taxi
        // points.
        this.makeAircraftATaxiShort = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/holdShortLine").transform;
        this.holdShortLine = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/pastHoldShortLine").transform;
        this.pastHoldShortLine = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/turnToLineUp").transform;
        this.turnToLineUp = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/lineUp").transform;
        this.lineUp = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/accelerate").transform;
        this.accelerate = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/rotate_s").transform;
        this.rotate_s = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/rotate_m").transform;
        this.rotate_m = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/rotate_l").transform;
        this.rotate_l = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/departureTurn").transform;
        this.departureTurn = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/endOfPath1").transform;
        this.endOfPath1 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(path + "/endOfPath2").transform;
        this.endOfPath2 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        // Random.value lies between 0 and 1, so this gives about an even chance of either end
        // point, and the pick must happen before the array below reads endOfPath.
        if (Random.value < 0.5f)
        {
            this.endOfPath = this.endOfPath1;
        }
        else
        {
            this.endOfPath = this.endOfPath2;
        }

        // A new list is created here, ahead of addGateWaypoints, because that method only appends;
        // the gate points must sit ahead of the taxi points.
        this.waypointList = new List<Waypoint>();
        this.addGateWaypoints();

        // Shared route appended after the gate points, 14 entries from turn1 to endOfPath.
        // Example: gate 7 gives pushbackStop7, pushbackStop6, apronTurn3 and apronTurn4, then
        // these 14, for 18 waypoints in total.
        Waypoint[] additionalPoints = new Waypoint[] { turn1, turn2, turn3, turn4, holdShortLine, pastHoldShortLine, turnToLineUp, lineUp, accelerate, rotate_s, rotate_m, rotate_l, departureTurn, endOfPath };
        this.waypointList.AddRange(additionalPoints);

        // Runway labels written onto the aircraft for this route.
        aircraft.runwayUsing = "32";
        aircraft.runwayCrossing = "99C";
        aircraft.runwayCrossing2 = "99C";
    }

    public override void addGateWaypoints()
    {
        // A gate outside 1 to 9 matches no case, so no pushback or apron points are added and the
        // route begins at turn1.
        switch (this.aircraft.gate)
        {
            // Low-side gates count up to pushbackStop5 before taking apronTurn1 and apronTurn2.
            // Gate 1 adds 7 points and gate 4 adds 4.
            case 1:
                this.waypointList.Add(this.pushbackStop1);
                this.waypointList.Add(this.pushbackStop2);
                this.waypointList.Add(this.pushbackStop3);
                this.waypointList.Add(this.pushbackStop4);
                this.waypointList.Add(this.pushbackStop5);
                this.waypointList.Add(this.apronTurn1);
                this.waypointList.Add(this.apronTurn2);
                break;
            case 2:
                this.waypointList.Add(this.pushbackStop2);
                this.waypointList.Add(this.pushbackStop3);
                this.waypointList.Add(this.pushbackStop4);
                this.waypointList.Add(this.pushbackStop5);
                this.waypointList.Add(this.apronTurn1);
                this.waypointList.Add(this.apronTurn2);
                break;
            case 3:
                this.waypointList.Add(this.pushbackStop3);
                this.waypointList.Add(this.pushbackStop4);
                this.waypointList.Add(this.pushbackStop5);
                this.waypointList.Add(this.apronTurn1);
                this.waypointList.Add(this.apronTurn2);
                break;
            case 4:
                this.waypointList.Add(this.pushbackStop4);
                this.waypointList.Add(this.pushbackStop5);
                this.waypointList.Add(this.apronTurn1);
                this.waypointList.Add(this.apronTurn2);
                break;
            case 5:
                this.waypointList.Add(this.pushbackStop5);
                this.waypointList.Add(this.apronTurn1);
                this.waypointList.Add(this.apronTurn2);
                break;
            // Gate 6 is the shortest high-side case: one pushback stop and the two upper apron
            // turns.
            case 6:
                this.waypointList.Add(this.pushbackStop6);
                this.waypointList.Add(this.apronTurn3);
                this.waypointList.Add(this.apronTurn4);
                break;
            case 7:
                this.waypointList.Add(this.pushbackStop7);
                this.waypointList.Add(this.pushbackStop6);
                this.waypointList.Add(this.apronTurn3);
                this.waypointList.Add(this.apronTurn4);
                break;
            case 8:
                this.waypointList.Add(this.pushbackStop8);
                this.waypointList.Add(this.pushbackStop7);
                this.waypointList.Add(this.pushbackStop6);
                this.waypointList.Add(this.apronTurn3);
                this.waypointList.Add(this.apronTurn4);
                break;
            // Gate 9 walks pushbackStop9 down to 6 and then the two upper apron turns, which makes
            // 6 points, the most of any high-side gate.
            case 9:
                this.waypointList.Add(this.pushbackStop9);
                this.waypointList.Add(this.pushbackStop8);
                this.waypointList.Add(this.pushbackStop7);
                this.waypointList.Add(this.pushbackStop6);
                this.waypointList.Add(this.apronTurn3);
                this.waypointList.Add(this.apronTurn4);
                break;
        }
    }

    /// <summary>
    /// This path starts the aircraft in taxiOut, whereas the runway 27 path uses taxiShort.
    /// </summary>
    public override void setFlightPhase() {
        this.aircraft.flightPhase = FlightPhase.taxiOut;
    }
}
