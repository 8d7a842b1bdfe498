/*
 * Builds the arrival route for runway 25R when the component wakes. Awake looks up named child
 * objects under the "Arr_25R" scene object, turns each into a Waypoint, and then fills
 * waypointList in flight order: circuit points, final approach, the runway exit, and the parking
 * queue. checkForCone trims the leading circuit entries according to the value of
 * directPoint(final) and sets the flight phase, so it has to run before the approach points are
 * appended. addGateWaypoints extends the list with a taxi route to gate 6, 7, 8 or 9. Awake ends
 * by writing elevation, apron and runway settings back onto the aircraft.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_LA_Arr_25R : AircraftPath
{
	/// <summary>
	/// Scratch reference that each lookup in Awake reuses; it holds only the last point found and
	/// carries nothing between methods.
	/// </summary>
	Transform pathPoint;
	
	//virtual means that this function will be overridden by a child class function that has the same name, use "override" keyword to do so in the child class.
	protected override void Awake () {
		base.Go();
		// run MyStart from parent class first ^ (knowAircraftSettings, etc is done here)

		// # CHANGE
		runwayAlignment = 263; // heading parallel with runway
		path = "Arr_25R";

		// GameObject.Find with a slash resolves a child by its hierarchy path. If no object
		// matches, Find returns null and reading .transform throws, so every named point must
		// exist in the scene or Awake stops at that line.
		pathPoint = GameObject.Find(path + "/ld").transform;
		// The circuit points ld, lb, finalLb, rd, rb and finalRb keep the scene object's own y
		// value, unlike every point from final onwards.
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

		// From here on the height is aircraft.elevation as read now. Floats pass by value, so
		// zeroing aircraft.elevation at the end of Awake does not change what these constructors
		// received.
		pathPoint = GameObject.Find(path + "/final").transform;
		// use aircraft's eleveation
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
		
		pathPoint = GameObject.Find(path + "/parkingQueue").transform;
		parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/turn1").transform;
		turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/turn3").transform;
		turn3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/gateAlign6").transform;
		gateAlign6 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/gateAlign7").transform;
		gateAlign7 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/gateAlign8").transform;
		gateAlign8 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/gateAlign9").transform;
		gateAlign9 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		// Gate stop positions are adjusted by aircraft type
		pathPoint = GameObject.Find(path + "/gateStop9").transform;
		// x and z each go through AdjustPositionByAngle with the aircraft type, while y stays at
		// aircraft.elevation. The third argument is 353 for gates 9, 8 and 7 and 83 for gate 6.
		gateStop9 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 353), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 353), pathPoint.name);

		pathPoint = GameObject.Find(path + "/gateStop8").transform;
		gateStop8 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 353), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 353), pathPoint.name);

		pathPoint = GameObject.Find(path + "/gateStop7").transform;
		gateStop7 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 353), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 353), pathPoint.name);

		pathPoint = GameObject.Find(path + "/gateStop6").transform;
		gateStop6 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 83), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 83), pathPoint.name);

		pathPoint = GameObject.Find(path + "/decelerateForExit_early").transform;
		// The early points are built for every aircraft, but only the three types tested below put
		// them into the route.
		decelerateForExit_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/exit_early").transform;
		exit_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/turn1_early").transform;
		turn1_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/turn2_early").transform;
		turn2_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		// slower aircraft exit the runway early
		if(aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C) {
			// Overwriting these two fields makes both the list below and any later reader of
			// decelerateForExit or exit see the early points.
			decelerateForExit = decelerateForExit_early;
			exit = exit_early;

			// Order matters here. addNearestCircuitPointsToList puts circuit entries at the head,
			// checkForCone may then remove the first one or two of them, and only after that are
			// the approach points appended, so those removals can never reach final.
			waypointList = new List<Waypoint>();
			addNearestCircuitPointsToList();
			checkForCone();

			// Slow types get turn1_early and turn2_early between exit and parkingQueue. For
			// example, a DH8 runs final, final2, final3, threshold, delayDeceleration,
			// decelerateForExit_early, exit_early, turn1_early, turn2_early, parkingQueue.
			Waypoint[] waypoints = {final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, turn1_early, turn2_early, parkingQueue};
			waypointList.AddRange(waypoints);
		} else {
			// The steps match the branch above, and only the appended sequence differs: other
			// types go straight from exit to parkingQueue.
			waypointList = new List<Waypoint>();
			addNearestCircuitPointsToList();
			checkForCone();

			Waypoint[] waypoints = {final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, parkingQueue};
			waypointList.AddRange(waypoints);
		}

		// This reset comes after every waypoint has been built from the old elevation; moving it
		// earlier would put the approach and taxi points at height 0.
		aircraft.elevation = 0;
		aircraft.apron = 2;
		// Recorded as plain strings on the aircraft for use outside this class.
		aircraft.runwayUsing = "25R";
		aircraft.runwayCrossing = "99C";
	}

	//virtual means that this function will be overridden by a child class function that has the same name, use "override" keyword to do so in the child class.
	protected override void Update () {
		// Adds no per-frame work of its own; it only forwards to the parent's Update.
		base.Update();
	}

	public override void addGateWaypoints() {
		// Appends to the existing waypointList, so the list has to be built first. Gate 6 goes via
		// turn1 and gates 7 to 9 via turn3, and each then adds its gateAlign and its type-adjusted
		// gateStop. Any other gate value appends nothing, which leaves parkingQueue as the last
		// point.
		switch(aircraft.gate) {
			case 6:
				waypointList.Add(turn1);
				waypointList.Add(gateAlign6);
				waypointList.Add(gateStop6);
				break;
			case 7:
				waypointList.Add(turn3);
				waypointList.Add(gateAlign7);
				waypointList.Add(gateStop7);
				break;
			case 8:
				waypointList.Add(turn3);
				waypointList.Add(gateAlign8);
				waypointList.Add(gateStop8);
				break;
			case 9:
				waypointList.Add(turn3);
				waypointList.Add(gateAlign9);
				waypointList.Add(gateStop9);
				break;
		}
	}
	
	public override void checkForCone() {
		// compare to see where flight is at within circuit
		aircraft.flightPhase = FlightPhase.downWind;
		// The bounds are runwayAlignment 263 minus and plus 60. A value strictly between 203 and
		// 323, for example 250, removes two leading entries and sets baseLeg.
		if(directPoint(final) > 203 && directPoint(final) < 323) {
			// compare to see how short final is
			// select final waypoint according to that
			waypointList.RemoveAt(0);
			// Each RemoveAt(0) shifts the remaining entries left, so two calls remove the first
			// two. If the list holds fewer entries than that, RemoveAt throws.
			waypointList.RemoveAt(0);
			aircraft.flightPhase = FlightPhase.baseLeg;
		} else if (directPoint(final) > 163 || directPoint(final) < 3) {
			// compare to see if parallel to runway or in final
			// if so, select final waypoint instead
			waypointList.RemoveAt(0);
			// This branch is reached for values above 163 that fall outside 203 to 323, or below
			// 3. That is the band from 60 to 100 degrees either side of 263, with 363 wrapped to
			// 3. For example, 180 or 340 drops one entry, while 90 matches neither test, so
			// nothing is removed and the phase stays downWind.
			aircraft.flightPhase = FlightPhase.baseLeg;
		}

		// Cleared on every call, whichever branch ran.
		aircraft.changingRunways = false;
	}
}
