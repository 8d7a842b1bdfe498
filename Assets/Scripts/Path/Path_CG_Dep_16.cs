/*
 * Builds the Dep_16 departure route. Awake reads named children of the scene object "Dep_16", plus
 * the apron-two pushback stops under "Dep_16_F", into inherited Waypoint fields. It picks one of
 * two end points at random and fills waypointList with the gate's pushback stop followed by taxi,
 * line-up, take-off roll, rotation, departure turn and the chosen end point. addGateWaypoints
 * handles gates 1 to 4 and 6 to 8, so this route serves both aprons. setFlightPhase puts the
 * aircraft in the taxi-out phase.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Path_CG_Dep_16 : AircraftPath
{
	/// <summary>
	/// Scratch reference reused for each lookup in Awake.
	/// </summary>
	Transform pathPoint;

	/// <summary>
	/// Define paths using world space coordinates.
	/// </summary>
	protected override void Awake()
	{
		// Base setup runs before any line that reads aircraft fields.
		base.Go();

		runwayAlignment = 180f;
		// Prefix for most lookups, e.g. "Dep_16/turn1". Each named child must exist, since Find
		// returns null and .transform then throws.
		path = "Dep_16";
		//Item 1 in the hierarchy is the gameObject containing all path points.

		pathPoint = GameObject.Find(path + "/changeArrowDirectionDown").transform;
		// Arrow and pushback points keep their scene height; from turn1 on, y comes from
		// aircraft.elevation.
		changeArrowDirectionDown = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/changeArrowDirection1").transform;
		changeArrowDirection1 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/pushbackStop1").transform;
		pushbackStop1 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/pushbackStop2").transform;
		pushbackStop2 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/pushbackStop3").transform;
		pushbackStop3 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/pushbackStop4").transform;
		pushbackStop4 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		//Apron TWO pushbackStops
		pathPoint = GameObject.Find("Dep_16_F/pushbackStop6").transform;
		// These three use the fixed name "Dep_16_F" instead of path, so that scene object must
		// also be present when this Awake runs.
		pushbackStop6 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find("Dep_16_F/pushbackStop7").transform;
		pushbackStop7 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find("Dep_16_F/pushbackStop8").transform;
		pushbackStop8 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/turn1").transform;
		// Taxi and runway points take y from aircraft.elevation at this moment.
		turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/turn2").transform;
		turn2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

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
		// Both end points are built before the draw below. UnityEngine.Random.value lies in [0,
		// 1], so values under 0.5 pick endOfPath1 and the rest pick endOfPath2, about an even
		// split. Random is qualified because System also declares a Random type.
		endOfPath2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		//Sets destination waypoint according to random choice.
		if (UnityEngine.Random.value < 0.50f)
			endOfPath = endOfPath1;
		else
			endOfPath = endOfPath2;

		// Rebuilt from empty before any waypoint is added.
		waypointList = new List<Waypoint>() { };

        // Runs before the departure points so the pushback stop becomes the first entry. For a
        // gate with no case, e.g. 5, nothing is added and the route starts at turn1.
        addGateWaypoints();

		// Twelve points from turn1 to endOfPath, which holds whichever end point the draw chose.
		Waypoint[] departureList =
			new Waypoint[] {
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
			};
		//Lines below add all items from the departureList to the waypointList.
		waypointList.AddRange(departureList);

        // Fixed runway strings, not derived from runwayAlignment.
        aircraft.runwayUsing = "15";
        aircraft.runwayCrossing = "99C";
    }

    /// <summary>
    /// Adds the pushback stop waypoint of the aircraft's gate.
    /// </summary>

    public override void addGateWaypoints() {
        // One pushback stop per gate across both aprons; gates 6 to 8 use the points read from
        // "Dep_16_F".
        switch(aircraft.gate)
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
