/*
 * Builds the ordered list of waypoints that a departing aircraft follows from its gate to runway
 * 34L and beyond, and writes the runway names onto the aircraft; all of this happens when the
 * component wakes. Shared scene markers under "all" become gate, outer and inner waypoints with
 * their full scene height, while markers under the "Dep_34L" object are flattened to
 * aircraft.elevation. waypointList is created first, then addGateWaypoints appends the pushback
 * and outer-taxiway leg picked by aircraft.gate, and only then are the fixed taxi, hold, line-up,
 * takeoff and departure points appended, ending at one of two end points picked at random.
 * setFlightPhase puts the aircraft into taxiShort.
 */
using UnityEngine;
using System.Collections.Generic;  //for using Lists

public class Path_SE_Dep_34L : AircraftPath{

    /// <summary>
    /// Scratch reference reused for every scene lookup in Awake; each assignment overwrites the
    /// previous one, so after Awake it still points at the endOfPath2 marker and carries no other
    /// meaning.
    /// </summary>
    Transform pathPoint;

    /// <summary>
    /// Unity runs Awake once when this component is loaded, so every marker named below must exist
    /// and be active in the scene at that moment; GameObject.Find skips inactive objects, and a
    /// missed lookup returns null, making the following .transform throw and stopping the rest of
    /// this method before the list is built.
    /// </summary>
    protected override void Awake() {
        base.Go();
        runwayAlignment = -0.221f;
        // path names the scene object whose children hold this route's own markers; every lookup
        // from turn1 onward builds its search string from it, for example "Dep_34L/turn1", so it
        // must be set before those lookups and must match the scene hierarchy.
        path = "Dep_34L";

        //create all named waypoints to be used in this script
        pathPoint = GameObject.Find("all/outer1").transform;
        // Shared markers keep their scene x, y and z; the coordinates are read as plain floats
        // once here, so moving a marker later during play does not feed new numbers into this
        // Waypoint.
        outer1 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer2").transform;
        outer2 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer3").transform;
        outer3 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer4").transform;
        outer4 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer5").transform;
        outer5 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer6").transform;
        outer6 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer7").transform;
        outer7 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer8").transform;
        outer8 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer9").transform;
        outer9 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer10").transform;
        outer10 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer11").transform;
        outer11 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer12").transform;
        outer12 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer13").transform;
        outer13 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        // inner1 and inner2 enter the route only for gate 11, where they come right after the
        // pushback stop and before outer7.
        pathPoint = GameObject.Find("all/inner1").transform;
        inner1 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/inner2").transform;
        inner2 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        //create pushback stop waypoints
        pathPoint = GameObject.Find("all/pushbackStop1").transform;
        // One pushback stop per gate number 1 to 12; addGateWaypoints puts the matching one first
        // in the list, and none at all when aircraft.gate falls outside that range.
        pushbackStop1 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/pushbackStop2").transform;
        pushbackStop2 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/pushbackStop3").transform;
        pushbackStop3 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/pushbackStop4").transform;
        pushbackStop4 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/pushbackStop5").transform;
        pushbackStop5 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/pushbackStop6").transform;
        pushbackStop6 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/pushbackStop7").transform;
        pushbackStop7 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/pushbackStop8").transform;
        pushbackStop8 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/pushbackStop9").transform;
        pushbackStop9 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/pushbackStop10").transform;
        pushbackStop10 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/pushbackStop11").transform;
        pushbackStop11 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/pushbackStop12").transform;
        pushbackStop12 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        //create all waypoints unique to this flight path
        pathPoint = GameObject.Find(path + "/turn1").transform;
        // Route-specific points take aircraft.elevation in place of the marker's own y, so the
        // whole taxi and takeoff sequence lies at one height wherever the markers sit vertically;
        // aircraft must already be usable when this line runs.
        turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn2").transform;
        turn2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn3").transform;
        turn3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        // The two hold-for-other pairs and makeAircraftATaxiShort exist only on this route; in the
        // list they sit between turn1 and turn2.
        pathPoint = GameObject.Find(path + "/holdForOther1").transform;
        holdForOther1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/pastHoldForOther1").transform;
        pastHoldForOther1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/makeAircraftATaxiShort").transform;
        makeAircraftATaxiShort = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/holdForOther2").transform;
        holdForOther2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/pastHoldForOther2").transform;
        pastHoldForOther2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        // holdShortLine and pastHoldShortLine are listed back to back ahead of turnToLineUp and
        // lineUp, so the aircraft meets them in exactly that order.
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
        // All three rotate points are listed one after another, so every aircraft on this route
        // passes rotate_s, then rotate_m, then rotate_l.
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

        // UnityEngine.Random.value lies between 0 and 1, so a draw of 0.3 picks endOfPath1 and a
        // draw of 0.5 or more picks endOfPath2, giving each about an even chance; the draw happens
        // once per Awake, so the chosen end point is fixed for this aircraft's list.
        if(Random.value < 0.5f) {
            endOfPath = endOfPath1;
        } else {
            endOfPath = endOfPath2;
        }

        //load all waypoints into list--handle pushback separately
        waypointList = new List<Waypoint>();

        //Decide which pushback stop to add to list based on gate variable in aircraft.cs
        addGateWaypoints();

        // This is the fixed part of the route, appended after the gate leg; for gate 6 the full
        // list reads pushbackStop6, outer4, outer3, outer2, turn1, holdForOther1 and onward to
        // endOfPath. endOfPath must already be chosen above, because the array takes its current
        // value at this point.
        Waypoint[] wpts = { turn1,
                            holdForOther1,
                            pastHoldForOther1,
                            makeAircraftATaxiShort,
                            holdForOther2,
                            pastHoldForOther2,
                            turn2,
                            turn3,
                            holdShortLine,
                            pastHoldShortLine,
                            turnToLineUp,
                            lineUp,
                            accelerate,
                            rotate_s,
                            rotate_m,
                            rotate_l,
                            departureTurn,
                            endOfPath};

        // AddRange keeps the array order and appends after whatever the gate leg added; if
        // addGateWaypoints added nothing, turn1 becomes the first waypoint.
        waypointList.AddRange(wpts);

        //Add runway name to be used when frequency is switched to local control
        aircraft.runwayUsing = "34L";
        // On this route both crossing fields are filled, with 34R in the first and 34C in the
        // second.
        aircraft.runwayCrossing = "34R";
        aircraft.runwayCrossing2 = "34C";
    }

    /// <summary>
    /// Appends the pushback leg for aircraft.gate to waypointList, which must already exist and be
    /// empty for the leg to come first; Awake calls it before the fixed points. Each case adds the
    /// gate's pushback stop and then outer points in falling order down to outer2; a gate outside 1
    /// to 12 matches no case and adds nothing, and a second call appends the leg again.
    /// </summary>
    public override void addGateWaypoints()
    {
        //Decide which pushback stop to add to list based on gate variable in aircraft.cs
        switch(aircraft.gate)
        {
            // Gates 1 to 3 add only their pushback stop, so the aircraft goes from there straight
            // to turn1.
            case 1:
                waypointList.Add(pushbackStop1);
                break;
            case 2:
                waypointList.Add(pushbackStop2);
                break;
            case 3:
                waypointList.Add(pushbackStop3);
                break;
            // From gate 4 upward the outer points are walked back in descending order, so each
            // higher gate adds one more step before outer2.
            case 4:
                waypointList.Add(pushbackStop4);
                waypointList.Add(outer2);
                break;
            case 5:
                waypointList.Add(pushbackStop5);
                waypointList.Add(outer3);
                waypointList.Add(outer2);
                break;
            case 6:
                waypointList.Add(pushbackStop6);
                waypointList.Add(outer4);
                waypointList.Add(outer3);
                waypointList.Add(outer2);
                break;
            // Gates 7, 8 and 9 share the same four outer points, outer5 down to outer2, after
            // their own stop.
            case 7:
                waypointList.Add(pushbackStop7);
                waypointList.Add(outer5);
                waypointList.Add(outer4);
                waypointList.Add(outer3);
                waypointList.Add(outer2);
                break;
            case 8:
                waypointList.Add(pushbackStop8);
                waypointList.Add(outer5);
                waypointList.Add(outer4);
                waypointList.Add(outer3);
                waypointList.Add(outer2);
                break;
            case 9:
                waypointList.Add(pushbackStop9);
                waypointList.Add(outer5);
                waypointList.Add(outer4);
                waypointList.Add(outer3);
                waypointList.Add(outer2);
                break;
            case 10:
                waypointList.Add(pushbackStop10);
                waypointList.Add(outer6);
                waypointList.Add(outer5);
                waypointList.Add(outer4);
                waypointList.Add(outer3);
                waypointList.Add(outer2);
                break;
            // Gate 11 first passes inner2 and inner1 and then joins the outer chain at outer7,
            // giving the longest leg: nine waypoints from pushbackStop11 to outer2.
            case 11:
                waypointList.Add(pushbackStop11);
                waypointList.Add(inner2);
                waypointList.Add(inner1);
                waypointList.Add(outer7);
                waypointList.Add(outer6);
                waypointList.Add(outer5);
                waypointList.Add(outer4);
                waypointList.Add(outer3);
                waypointList.Add(outer2);
                break;
            // Gate 12 goes from its stop to outer13 and then directly to outer4, skipping outer5
            // to outer12, before the usual outer3 and outer2 finish.
            case 12:
                waypointList.Add(pushbackStop12);
                waypointList.Add(outer13);
                waypointList.Add(outer4);
                waypointList.Add(outer3);
                waypointList.Add(outer2);
                break;
        }
    }

    //class override to set FlightPhase after selecting the path to follow for departing aircraft.
    //This class override is called from AircraftPath.cs
    public override void setFlightPhase() {
        // This route starts the aircraft in taxiShort, whereas the 34R departure sets taxiOut; the
        // phase is set here and not in Awake.
        aircraft.flightPhase = FlightPhase.taxiShort;
    }
}
