/*
 * Builds the departure route from a gate to runway 06R when the component wakes. Awake looks up
 * named children of the "Dep_06R" scene object as Waypoints and chooses one of two end points at
 * random. It then fills waypointList with the gate's pushback and taxi turns followed by a fixed
 * sequence from turn1 through line-up and take-off to the departure turn and the chosen end.
 * Compared with the 06L route, there are no hold-for-other points and every gate passes turn1.
 * setFlightPhase assigns taxiOut.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_LA_Dep_06R : AircraftPath
{
	/// <summary>
	/// Scratch reference reused for each scene lookup in Awake; only the last point found remains
	/// in it.
	/// </summary>
	Transform pathPoint;
	
	//virtual means that this function will be overridden by a child class function that has the same name, use "override" keyword to do so in the child class.
	protected override void Awake () {
		base.Go();
		// run MyStart from parent class first ^ (knowAircraftSettings, etc is done here)

		// # CHANGE
		runwayAlignment = 83; // heading parallel with runway
		path = "Dep_06R";

		// Pushback stops keep the scene object's y value, while turn1 and every later point take
		// aircraft.elevation.
		pathPoint = GameObject.Find(path + "/pushbackStop1").transform;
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
		
		pathPoint = GameObject.Find(path + "/turn1").transform;
		turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/turn2").transform;
		turn2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/turn3").transform;
		turn3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/turn4").transform;
		turn4 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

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
		
		
		// Eventually, aircraft go offmap
		pathPoint = GameObject.Find(path + "/endOfPath1").transform;
		endOfPath1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/endOfPath2").transform;
		endOfPath2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		// Random.value lies in the range 0 to 1, so roughly half of departures use endOfPath1. The
		// choice is fixed once per aircraft before the list is built.
		if(Random.value < 0.5f) {
			endOfPath = endOfPath1;
		} else {
			endOfPath = endOfPath2;
		}

		// addGateWaypoints has to run on the fresh list before AddRange, or the pushback stop
		// would come after take-off.
		waypointList = new List<Waypoint>();
		addGateWaypoints();

		// turn1 is shared by every gate. For example, gate 3 gives pushbackStop3, turn1,
		// holdShortLine and so on, while gate 9 gives pushbackStop9, turn2, turn3, turn4, turn1,
		// holdShortLine and so on.
		Waypoint[] waypoints = {turn1, holdShortLine, pastHoldShortLine, turnToLineUp, lineUp, accelerate, rotate_s, rotate_m, rotate_l, departureTurn, endOfPath};
		waypointList.AddRange(waypoints);

		// Only runwayUsing is assigned in this class; runwayCrossing is not set here.
		aircraft.runwayUsing = "06R";
	}

	public override void addGateWaypoints() {
		// Gates 1 to 6 add just their pushback stop, and gates 7 to 9 add theirs plus turn2, turn3
		// and turn4. A gate outside 1 to 9 appends nothing, so the route starts at turn1.
		switch(aircraft.gate) {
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
			case 5:
				waypointList.Add(pushbackStop5);
				break;
			case 6:
				waypointList.Add(pushbackStop6);
				break;
			case 7:
				waypointList.Add(pushbackStop7);
				waypointList.Add(turn2);
				waypointList.Add(turn3);
				waypointList.Add(turn4);
				break;
			case 8:
				waypointList.Add(pushbackStop8);
				waypointList.Add(turn2);
				waypointList.Add(turn3);
				waypointList.Add(turn4);
				break;
			case 9:
				waypointList.Add(pushbackStop9);
				waypointList.Add(turn2);
				waypointList.Add(turn3);
				waypointList.Add(turn4);
				break;
		}
	}

	public override void setFlightPhase () {
		// Always sets taxiOut, whereas the 06L departure sets taxiShort.
		aircraft.flightPhase = FlightPhase.taxiOut;
	}
}
