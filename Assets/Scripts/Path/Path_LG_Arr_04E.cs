/*
 * Builds an arrival route for runway 04 that runs from circuit points through landing and exit to
 * the parking queue. Awake reads every named child of Arr_04_E into Waypoints and creates an empty
 * waypointList. It fills the list with addNearestCircuitPointsToList, then lets checkForCone drop
 * leading entries and set the starting flight phase. Only after that does it append the fixed
 * final-to-parkingQueue run. Gate points are kept in fields and are not added here;
 * addGateWaypoints appends them when called. Aircraft elevation, apron and runway fields are
 * written at the end, after every waypoint height has been taken.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_LG_Arr_04E : AircraftPath
{
	/// <summary>
	/// Cursor for each lookup; a missing child makes GameObject.Find return null and .transform
	/// throw.
	/// </summary>
	private Transform pathPoint;

	protected override void Awake()
	{
		Go();
		runwayAlignment = 32f;
		path = "Arr_04_E";
		pathPoint = GameObject.Find(path + "/ld").transform;
		// The six circuit points keep the scene object's own y. From final onward, points are
		// placed at aircraft.elevation as it stands before the reset below.
		ld = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/lb").transform;
		lb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/finalLb").transform;
		finalLb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/rd").transform;
		rd = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/rb").transform;
		rb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/finalRb").transform;
		finalRb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/final").transform;
		final = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/final2").transform;
		final2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/final3").transform;
		final3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/threshold").transform;
		threshold = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/delayDeceleration").transform;
		delayDeceleration = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/decelerateForExit").transform;
		decelerateForExit = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/exit").transform;
		exit = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/makeAircraftATaxiShort").transform;
		makeAircraftATaxiShort = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/turn1").transform;
		turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/holdForOther").transform;
		holdForOther = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/pastHoldForOther").transform;
		pastHoldForOther = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/turn2").transform;
		turn2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/turn3").transform;
		turn3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/turn4").transform;
		turn4 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/parkingQueue").transform;
		parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/apronTurn1").transform;
		apronTurn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateAlign9").transform;
		gateAlign9 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateAlign6").transform;
		gateAlign6 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateAlign7").transform;
		gateAlign7 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateAlign8").transform;
		gateAlign8 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateStop9").transform;
		// Gate stops are not used as placed. Their x and z go through AdjustPositionByAngle with
		// the aircraft type and a fixed angle per gate (280, 136, 203 or 288), so stop positions
		// vary by aircraft type.
		gateStop9 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 280f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 280f), pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateStop6").transform;
		gateStop6 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 136f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 136f), pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateStop7").transform;
		gateStop7 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 203f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 203f), pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateStop8").transform;
		gateStop8 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 288f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 288f), pathPoint.name);
		// Order matters here. The circuit points are added first, checkForCone trims only those,
		// and the fixed run is appended afterwards so it is never trimmed.
		waypointList = new List<Waypoint>();
		addNearestCircuitPointsToList();
		checkForCone();
		// These 15 points always end the list built in Awake, whichever circuit points survived
		// checkForCone.
		Waypoint[] collection = new Waypoint[15]
		{
			final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, makeAircraftATaxiShort, turn1, holdForOther,
			pastHoldForOther, turn2, turn3, turn4, parkingQueue
		};
		waypointList.AddRange(collection);
		// Zeroed only after all waypoints above have copied the earlier elevation. Moving this
		// line up would put those points at height 0.
		aircraft.elevation = 0f;
		aircraft.apron = 2;
		aircraft.runwayUsing = "04";
		aircraft.runwayCrossing = "13";
	}

	/// <summary>
	/// Adds nothing to the base behaviour.
	/// </summary>
	protected override void Update()
	{
		base.Update();
	}

	/// <summary>
	/// Only gate 6 passes apronTurn1 before aligning. Gates 7–9 go straight to their align and stop
	/// points, and any other gate, including 4 and 5, adds nothing.
	/// </summary>
	public override void addGateWaypoints()
	{
		switch (aircraft.gate)
		{
		case 6:
			waypointList.Add(apronTurn1);
			waypointList.Add(gateAlign6);
			waypointList.Add(gateStop6);
			break;
		case 7:
			waypointList.Add(gateAlign7);
			waypointList.Add(gateStop7);
			break;
		case 8:
			waypointList.Add(gateAlign8);
			waypointList.Add(gateStop8);
			break;
		case 9:
			waypointList.Add(gateAlign9);
			waypointList.Add(gateStop9);
			break;
		}
	}

	/// <summary>
	/// Chooses how much of the circuit to skip from directPoint(final). A value of 10 (below 92) or
	/// 340 (above 332) removes two leading entries and starts in baseLeg. A value of 300 fails the
	/// first test but exceeds 292, so one entry is removed, also in baseLeg. A value of 200 passes
	/// neither test, so nothing is removed and the phase stays downWind.
	/// </summary>
	public override void checkForCone()
	{
		aircraft.flightPhase = FlightPhase.downWind;
		if (directPoint(final) > 332f || directPoint(final) < 92f)
		{
			// RemoveAt(0) throws on an empty list, so this branch needs at least two entries
			// already added by addNearestCircuitPointsToList.
			waypointList.RemoveAt(0);
			waypointList.RemoveAt(0);
			aircraft.flightPhase = FlightPhase.baseLeg;
		}
		else if (directPoint(final) > 292f || directPoint(final) < 132f)
		{
			waypointList.RemoveAt(0);
			aircraft.flightPhase = FlightPhase.baseLeg;
		}
		// Cleared on every call, whichever branch ran.
		aircraft.changingRunways = false;
	}
}
