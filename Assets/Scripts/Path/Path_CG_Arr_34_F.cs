/*
 * Sets up the Arr_34_F arrival, which ends on apron 2. Awake copies the positions of named
 * children of the scene object "Arr_34_F" into inherited Waypoint fields. It builds waypointList
 * from the nearest circuit points, trimmed by checkForCone, then adds the approach and rollout
 * points and a taxi route through turn1, turn2 and turn3 to the parking queue. Gates 6, 7 and 8
 * have align and stop points that addGateWaypoints appends when called. The aircraft's elevation
 * is zeroed only after every point has copied it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Path_CG_Arr_34_F : AircraftPath
{
    /// <summary>
    /// Scratch reference overwritten by each lookup in Awake.
    /// </summary>
    Transform pathPoint;

    /// <summary>
    /// Define paths using world space coordinates.
    /// </summary>
    protected override void Awake ()
    {
        // Keeps the base setup ahead of every line that reads aircraft fields.
        base.Go();

        runwayAlignment = 360f;
        // Every lookup is "Arr_34_F/<name>"; a missing child makes Find return null and the
        // .transform access throw.
        path = "Arr_34_F";
        //Item 1 in the hierarchy is the gameObject containing all path points.

        pathPoint = GameObject.Find(path + "/ld").transform;
		// Circuit points keep their scene height.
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
        // Approach and ground points take y from aircraft.elevation as it stands during Awake.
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

        // turn2 and turn3 extend the taxi route; the arrival list below appends them after turn1
        // and before parkingQueue.
        pathPoint = GameObject.Find(path + "/turn2").transform;
        turn2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        
        pathPoint = GameObject.Find(path + "/turn3").transform;
        turn3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/parkingQueue").transform;
        parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateAlign6").transform;
        gateAlign6 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateAlign7").transform;
        gateAlign7 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateAlign8").transform;
        gateAlign8 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateStop6").transform;
        // Stop points pass 90 as the angle to AdjustPositionByAngle, together with the aircraft
        // type, for both the x and z adjustment.
        gateStop6 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(
                pathPoint.position.x, aircraft.aircraftType, 90),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(
                pathPoint.position.z, aircraft.aircraftType, 90),
            pathPoint.name
        );

        pathPoint = GameObject.Find(path + "/gateStop7").transform;
        gateStop7 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(
                pathPoint.position.x, aircraft.aircraftType, 90),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(
                pathPoint.position.z, aircraft.aircraftType, 90),
            pathPoint.name
        );

        pathPoint = GameObject.Find(path + "/gateStop8").transform;
        gateStop8 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(
                pathPoint.position.x, aircraft.aircraftType, 90),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(
                pathPoint.position.z, aircraft.aircraftType, 90),
            pathPoint.name
        );

        // Starts from an empty list each time Awake runs.
        waypointList = new List<Waypoint>() { };

		// Order matters: circuit points first, then trimming from index 0 by checkForCone, then
		// the arrival points, so trimming never removes an approach point.
		addNearestCircuitPointsToList ();
		checkForCone ();

		// Eleven points from final to parkingQueue, including the extra turns of this route.
		Waypoint[] arrivalList =
			new Waypoint[] {
				final,
				final2,
                final3,
                threshold,
                delayDeceleration,
                decelerateForExit,
                exit,
                turn1,
                turn2,
                turn3,
                parkingQueue
			};
		//Lines below add all items from the arrivalList to the waypointList.
		waypointList.AddRange (arrivalList);

		// Reset after all waypoints have taken their y value, so they keep the earlier elevation.
		aircraft.elevation = 0f;
		//Aircraft to Apron TWO.
		aircraft.apron = 2;
        // Fixed runway strings, independent of runwayAlignment.
        aircraft.runwayUsing = "33";
        aircraft.runwayCrossing = "99C";
    }


    protected override void Update ()
    {
        // Defers all per-frame behaviour to the base class.
        base.Update();


    }

    /// <summary>
    /// Adds the alignment and stop waypoints of the aircraft's gate.
    /// </summary>

    public override void addGateWaypoints() {
        // Only gates 6, 7 and 8 are handled, each appending align then stop; any other gate leaves
        // parkingQueue as the last point.
        switch (aircraft.gate) {
            case 6:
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
        }
    }

    /// <summary>
    /// Skips circuit points depending on the direction to final and sets the starting flight phase.
    /// </summary>
    public override void checkForCone()
    {
		// Stays downwind with nothing removed when the value falls from 100 to 260 inclusive.
		aircraft.flightPhase = FlightPhase.downWind;

		// Above 300 or below 60 removes two leading circuit points and starts on base leg; fewer
		// than two entries in the list would make RemoveAt throw.
		if (directPoint (final) > 300 || directPoint (final) < 60)
        {
            waypointList.RemoveAt(0);
            waypointList.RemoveAt(0);
			aircraft.flightPhase = FlightPhase.baseLeg;
		}

        else if(directPoint(final) > 260 || directPoint (final) < 100)
        {
            // Covers 60 to below 100 and above 260 to 300, e.g. 90 or 270, dropping one circuit
            // point.
            waypointList.RemoveAt(0);
			aircraft.flightPhase = FlightPhase.baseLeg;
		}
		// Set to false on every outcome of the checks above.
		aircraft.changingRunways = false;
	}

}
