/*
 * Builds the arrival route for runway 32 by reading marker objects under the scene object "Arr_32"
 * and turning each into a Waypoint. Awake first fills waypointList with circuit points via
 * addNearestCircuitPointsToList. checkForCone then trims that front part according to
 * directPoint(final) and sets the flight phase. Next it appends the fixed final, landing, exit and
 * taxi chain. addGateWaypoints later extends the list with the route to the assigned gate. The
 * order matters because checkForCone removes from index 0 and must run before the final chain is
 * appended.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_BO_Arr_32 : AircraftPath
{
	private Transform pathPoint;

	protected override void Awake()
	{
		// Called before anything below reads aircraft.elevation or aircraft.aircraftType, so the
		// base setup comes first.
		base.Go();
		runwayAlignment = 304.4f;
		path = "Arr_32";
		// Each lookup uses "Arr_32/<name>"; if that child is absent, Find returns null and reading
		// .transform throws, stopping Awake partway.
		pathPoint = GameObject.Find(path + "/changeArrowDirectionDown").transform;
		// Circuit points such as this one keep the marker's own scene height (position.y), unlike
		// the final and ground points further down.
		changeArrowDirectionDown = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/changeArrowDirection1").transform;
		changeArrowDirection1 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/ld").transform;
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
		// From final onward the height comes from aircraft.elevation instead of the marker, so the
		// whole final, runway and taxi chain sits at one level.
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
		pathPoint = GameObject.Find(path + "/turn1").transform;
		turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/turn2").transform;
		turn2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/parkingQueue").transform;
		parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateAlign6").transform;
		gateAlign6 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateAlign7").transform;
		gateAlign7 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateAlign8").transform;
		gateAlign8 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateAlign9").transform;
		gateAlign9 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateStop6").transform;
		// Gate stops are shifted from the marker by AdjustPositionByAngle using the aircraft type
		// and a fixed third argument: 15 for gate 6, 30 for gates 7 to 9.
		gateStop6 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 15f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 15f), pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateStop7").transform;
		gateStop7 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 30f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 30f), pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateStop8").transform;
		gateStop8 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 30f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 30f), pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateStop9").transform;
		gateStop9 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 30f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 30f), pathPoint.name);
		// A new list on every Awake, so no waypoints carry over from an earlier route.
		waypointList = new List<Waypoint>();
		// Circuit points go in first; checkForCone below removes only from index 0, so it can cut
		// only these entries.
		addNearestCircuitPointsToList();
		// If the first branch in checkForCone runs, addNearestCircuitPointsToList must have added
		// at least two entries, or RemoveAt throws ArgumentOutOfRangeException.
		checkForCone();
		// Appended after the trim, so checkForCone never touches these ten; the order runs from
		// final approach through landing and exit to the parking queue.
		Waypoint[] array = new Waypoint[10] { final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, turn1, turn2, parkingQueue };
		waypointList.AddRange(array);
		// Reset only after every waypoint above has copied aircraft.elevation; moving this line
		// earlier would put the final and ground points at height 0.
		aircraft.elevation = 0f;
		// Apron 2 goes with gates 6 to 9, the only gate markers loaded above.
		aircraft.apron = 2;
		aircraft.runwayUsing = "32";
		aircraft.runwayCrossing = "99C";
		aircraft.runwayCrossing2 = "99C";
	}

	protected override void Update()
	{
		base.Update();
	}

	public override void addGateWaypoints()
	{
		// Appends the apron route after parkingQueue. A gate outside 1 to 9 matches no case and
		// adds nothing, so the list ends at parkingQueue.
		switch (aircraft.gate)
		{
		// Gates 1 to 5 are entered from gateAlign5 and walk down to the target, e.g. gate 3 gives
		// gateAlign5, gateAlign4, gateAlign3, gateStop3.
		case 1:
			waypointList.Add(gateAlign5);
			waypointList.Add(gateAlign4);
			waypointList.Add(gateAlign3);
			waypointList.Add(gateAlign2);
			waypointList.Add(gateAlign1);
			waypointList.Add(gateStop1);
			break;
		case 2:
			waypointList.Add(gateAlign5);
			waypointList.Add(gateAlign4);
			waypointList.Add(gateAlign3);
			waypointList.Add(gateAlign2);
			waypointList.Add(gateStop2);
			break;
		case 3:
			waypointList.Add(gateAlign5);
			waypointList.Add(gateAlign4);
			waypointList.Add(gateAlign3);
			waypointList.Add(gateStop3);
			break;
		case 4:
			waypointList.Add(gateAlign5);
			waypointList.Add(gateAlign4);
			waypointList.Add(gateStop4);
			break;
		case 5:
			waypointList.Add(gateAlign5);
			waypointList.Add(gateStop5);
			break;
		// Gates 6 to 9 walk upward from gateAlign6, e.g. gate 8 gives gateAlign6, gateAlign7,
		// gateAlign8, gateStop8.
		case 6:
			waypointList.Add(gateAlign6);
			waypointList.Add(gateStop6);
			break;
		case 7:
			waypointList.Add(gateAlign6);
			waypointList.Add(gateAlign7);
			waypointList.Add(gateStop7);
			break;
		case 8:
			waypointList.Add(gateAlign6);
			waypointList.Add(gateAlign7);
			waypointList.Add(gateAlign8);
			waypointList.Add(gateStop8);
			break;
		case 9:
			waypointList.Add(gateAlign6);
			waypointList.Add(gateAlign7);
			waypointList.Add(gateAlign8);
			waypointList.Add(gateAlign9);
			waypointList.Add(gateStop9);
			break;
		}
	}

	public override void checkForCone()
	{
		// Downwind is the default; it stays when directPoint(final) lies between 60 and 220
		// inclusive, and the list is left untouched.
		aircraft.flightPhase = FlightPhase.downWind;
		// Above 260 or below 20 both leading circuit points are dropped. For example, 275 takes
		// this branch, removes two entries and starts on base leg. directPoint(final) is evaluated
		// again for each comparison.
		if (directPoint(final) > 260f || directPoint(final) < 20f)
		{
			waypointList.RemoveAt(0);
			waypointList.RemoveAt(0);
			aircraft.flightPhase = FlightPhase.baseLeg;
		}
		else if (directPoint(final) > 220f || directPoint(final) < 60f)
		{
			// Between 220 and 260 or between 20 and 60 only one leading point is dropped. For
			// example, 240 fails the first test, passes 240 > 220 and removes one entry.
			waypointList.RemoveAt(0);
			aircraft.flightPhase = FlightPhase.baseLeg;
		}
		// Cleared on every call, whichever branch ran, including the untouched downwind case.
		aircraft.changingRunways = false;
	}
}
