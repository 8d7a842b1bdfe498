/*
 * Builds the Dep_16_F departure route for apron-two gates. Awake copies named children of the
 * scene object "Dep_16_F" into inherited Waypoint fields. It then fills waypointList with the
 * gate's pushback stop, a five-turn taxi to the hold-short line, line-up, take-off roll and
 * rotation points, and finally the crosswind, downwind, drop and arrive points. addGateWaypoints
 * supplies a pushback stop only for gates 6, 7 and 8, and setFlightPhase places the aircraft in
 * the taxi-out phase.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Path_CG_Dep_16_F : AircraftPath
{
	/// <summary>
	/// Scratch reference overwritten by each lookup in Awake.
	/// </summary>
	Transform pathPoint;

	/// <summary>
	/// Define paths using world space coordinates.
	/// </summary>
	protected override void Awake()
	{
		// Base setup stays ahead of every line that reads aircraft fields.
		base.Go();

		runwayAlignment = 180f;
		// Every lookup is "Dep_16_F/<name>"; a missing child makes Find return null and the
		// .transform access throw.
		path = "Dep_16_F";
		//Item 1 in the hierarchy is the gameObject containing all path points.

		pathPoint = GameObject.Find(path + "/changeArrowDirectionDown").transform;
		// Arrow and pushback points keep their scene height; taxi and later points use
		// aircraft.elevation.
		changeArrowDirectionDown = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/changeArrowDirection1").transform;
		changeArrowDirection1 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/pushbackStop6").transform;
		pushbackStop6 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/pushbackStop7").transform;
		pushbackStop7 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/pushbackStop8").transform;
		pushbackStop8 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/turn1").transform;
		// From turn1 onward, y is the aircraft's elevation during Awake.
		turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/turn2").transform;
		turn2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/turn3").transform;
		turn3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/turn4").transform;
		turn4 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/turn5").transform;
		turn5 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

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

		// crosswind, downwind, drop and arrive are the last four entries of the departure list,
		// after the rotation points.
		pathPoint = GameObject.Find(path + "/crosswind").transform;
		crosswind = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/downwind").transform;
		downwind = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/drop").transform;
		drop = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/arrive").transform;
		arrive = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		//Sets destination waypoint according to random choice.
		if (UnityEngine.Random.value < 0.50f)
			endOfPath = endOfPath1;
		else
			endOfPath = endOfPath2;

		// Starts from an empty list each time Awake runs.
		waypointList = new List<Waypoint>() { };

		// Called before the departure points are appended so the pushback stop comes first; gates
		// other than 6, 7 and 8 add nothing, and the route starts at turn1.
		addGateWaypoints();

		// Seventeen points in order from turn1 to arrive; the rotation points are appended in the
		// order s, m, l.
		Waypoint[] departureList =
			new Waypoint[] {
				turn1,
				turn2,
				turn3,
				turn4,
				turn5,
				holdShortLine,
				pastHoldShortLine,
				turnToLineUp,
				lineUp,
				accelerate,
				rotate_s,
				rotate_m,
				rotate_l,
				crosswind,
				downwind,
				drop,
				arrive
			};
		//Lines below add all items from the departureList to the waypointList.
		waypointList.AddRange(departureList);

		// Same fixed runway strings as set for this departure heading of 180.
		aircraft.runwayUsing = "15";
		aircraft.runwayCrossing = "99C";
	}

	/// <summary>
	/// Adds the pushback stop waypoint of the aircraft's gate.
	/// </summary>

	public override void addGateWaypoints() {
		// Each handled gate adds exactly one point, its pushback stop.
		switch (aircraft.gate)
		{
			case 6:
				waypointList.Add(pushbackStop6);
				break;
			case 7:
				waypointList.Add(pushbackStop7);
				break;
			case 8:
				waypointList.Add(pushbackStop8);
				break;
		}
	}

	/// <summary>
	/// Sets taxi-out regardless of gate or list contents.
	/// </summary>
	public override void setFlightPhase()
	{
		aircraft.flightPhase = FlightPhase.taxiOut;
	}
}
