/*
 * Builds the ordered route an aircraft follows from its gate, through the apron, hold points and
 * line-up, and along the runway 27 takeoff roll to one of two exit points. Awake converts each
 * named marker under "Dep_27" into a Waypoint and picks the exit at random. It then fills
 * waypointList with the gate's pushback stop followed by the shared sequence from apronTurn1 to
 * endOfPath. It also writes runway "27" and crossing "35" onto the aircraft, and setFlightPhase
 * selects taxiShort.
 */
using UnityEngine;
using System.Collections.Generic;

public class Path_VH_Dep_27 : AircraftPath {

	/// <summary>
	/// Reused for each marker lookup; after Awake it still refers to the last marker read.
	/// </summary>
	Transform pathPoint;

	protected override void Awake () {
		// Base setup has to run before aircraft is read below.
		base.Go ();
		runwayAlignment = 270;
		// Markers are resolved as "Dep_27/<name>". Each one must exist in the scene, or Find
		// returns null and the .transform access throws.
		path = "Dep_27";

        // Set waypoints
        pathPoint = GameObject.Find (path + "/pushbackStop1").transform;
        // Pushback and apron points keep the marker's scene height.
        pushbackStop1 = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find (path + "/pushbackStop2").transform;
        pushbackStop2 = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find (path + "/pushbackStop3").transform;
        pushbackStop3 = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find (path + "/pushbackStop4").transform;
        pushbackStop4 = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find (path + "/apronTurn1").transform;
        apronTurn1 = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find (path + "/apronTurn2").transform;
        apronTurn2 = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/apronTurn3").transform;
        apronTurn3 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find (path + "/turn1").transform;
        // For taxiway and runway points, y is aircraft.elevation rather than the marker's height.
        turn1 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find (path + "/holdForOther").transform;
        holdForOther = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find (path + "/pastHoldForOther").transform;
        pastHoldForOther = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find (path + "/turn2").transform;
        turn2 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find (path + "/holdShortLine").transform;
        holdShortLine = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find (path + "/pastHoldShortLine").transform;
        pastHoldShortLine = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find (path + "/turnToLineUp").transform;
        turnToLineUp = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find (path + "/lineUp").transform;
        lineUp = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find (path + "/accelerate").transform;
        accelerate = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find (path + "/rotate_s").transform;
        rotate_s = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find (path + "/rotate_m").transform;
        rotate_m = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find (path + "/rotate_l").transform;
        rotate_l = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find (path + "/departureTurn").transform;
        departureTurn = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find (path + "/endOfPath1").transform;
        endOfPath1 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find (path + "/endOfPath2").transform;
        endOfPath2 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        // Picks either exit with about equal chance, before AddRange places endOfPath in the list.
        if (Random.value < 0.5f) {
            endOfPath = endOfPath1;
        } else {
            endOfPath = endOfPath2;
        }

        // Build waypoint list in order
        waypointList = new List<Waypoint> ();
		// Called between the list creation and AddRange, so the gate's pushback stop leads the
		// route.
		addGateWaypoints ();

        // First waypoint to act on
        waypointList.AddRange(new Waypoint[] {apronTurn1,
        holdForOther, pastHoldForOther, turn1, holdShortLine, pastHoldShortLine, turnToLineUp, lineUp, accelerate, rotate_s, rotate_m, rotate_l, departureTurn, endOfPath});
        

        // Assign runway using and runway crossing
        aircraft.runwayUsing = "27";
		aircraft.runwayCrossing = "35";
	}

	/// <summary>
	/// Adds only the pushback stop for gates 1 to 4, since the apron leg is shared. For example,
	/// gate 1 gives pushbackStop1 then 14 shared points, 15 entries. Other gate values add nothing.
	/// </summary>
	public override void addGateWaypoints () {
		switch (aircraft.gate) {
		case 1:		// Gate 1
			waypointList.Add (pushbackStop1);
			break;
		case 2:		// Gate 2
			waypointList.Add (pushbackStop2);
			break;
		case 3:		// Gate 3
			waypointList.Add (pushbackStop3);
			break;
		case 4:		// Gate 4
			waypointList.Add (pushbackStop4);
			break;
		}
	}
		
	/// <summary>
	/// Same phase as the 17 path; 09 and 35 use taxiOut.
	/// </summary>
	public override void setFlightPhase () {
		aircraft.flightPhase = FlightPhase.taxiShort;
	}

}
