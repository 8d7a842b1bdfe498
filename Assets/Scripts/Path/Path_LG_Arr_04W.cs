/*
 * Builds the runway 04 arrival route for one aircraft from marker objects placed under the scene
 * object Arr_04_W, and hands it to the AircraftPath base class. Awake copies each marker into a
 * Waypoint field. It starts waypointList with the points from addNearestCircuitPointsToList and
 * lets checkForCone trim the front and set the flight phase. It then appends the fixed landing and
 * taxi sequence from final to parkingQueue. addGateWaypoints later extends the same list for gates
 * 1 to 4.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/************************************************
 * Specific flight path for Aircraft at Larnaca *
 * This flight path manages approach from the  *
 * West landing on runway 04                    *
 ***********************************************/


public class Path_LG_Arr_04W : AircraftPath
{
    private Transform pathPoint;

    /// <summary>
    /// Go runs before anything else here reads aircraft. Every Waypoint is then built while
    /// aircraft.elevation still holds its incoming value.
    /// </summary>
    protected override void Awake()
    {
        base.Go();

        // checkForCone's bounds sit 60 and 100 either side of this value: 32±60 gives 92 and 332,
        // and 32±100 gives 132 and 292.
        runwayAlignment = 32.0f;
        path = "Arr_04_W";

        // Each marker is found as path + "/" + name. A missing or inactive object makes
        // GameObject.Find return null, so .transform throws and Awake stops. These six circuit
        // points keep the marker's own y.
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

        // From final onward the marker's y is dropped and replaced by the aircraft's current
        // elevation.
        pathPoint = GameObject.Find(path + "/final").transform;
        final = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z , pathPoint.name);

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

        pathPoint = GameObject.Find(path + "/parkingQueue").transform; 
        parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateAlign1B").transform;
        gateAlign1B = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateAlign1").transform;
        gateAlign1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateAlign2").transform;
        gateAlign2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateAlign3").transform;
        gateAlign3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateAlign4").transform;
        gateAlign4 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        // Stop points are not used as placed. X and Z both pass through AdjustPositionByAngle with
        // the aircraft type and a fixed per-gate value (73, 87, 166, 226).
        pathPoint = GameObject.Find(path + "/gateStop1").transform;
        gateStop1 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 73.0f),
            aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 73.0f), pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateStop2").transform;
        gateStop2 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 87.0f),
            aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 87.0f), pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateStop3").transform;
        gateStop3 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 166.0f),
            aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 166.0f), pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateStop4").transform;
        gateStop4 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 226.0f),
            aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 226.0f), pathPoint.name);

        

        // checkForCone must run between these steps. It removes from index 0 while only the
        // circuit points are in the list.
        waypointList = new List<Waypoint>();
        addNearestCircuitPointsToList();
        checkForCone();
        // This sequence is appended after the surviving circuit points, so the aircraft reaches
        // final only after them.
        Waypoint[] waypoints = new Waypoint[] { final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, makeAircraftATaxiShort, turn1, holdForOther, 
            pastHoldForOther, parkingQueue };
        
        waypointList.AddRange(waypoints);

        // This reset comes last because the float was already copied into each Waypoint above, so
        // those points keep the old height.
        aircraft.elevation = 0.0f; // not in the air anymore
        aircraft.apron = 1;
        aircraft.runwayUsing = "04";
        aircraft.runwayCrossing = "13";
    }

    protected override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Appends the gate's points after parkingQueue. Gate 1 adds gateAlign1B before gateAlign1, and
    /// any gate outside 1 to 4 adds nothing. A second call appends the points again.
    /// </summary>
    public override void addGateWaypoints() {
        switch (aircraft.gate) {
            case 1:
                waypointList.Add(gateAlign1B); 
                waypointList.Add(gateAlign1);
                waypointList.Add(gateStop1);
                break;
            case 2:
                waypointList.Add(gateAlign2);
                waypointList.Add(gateStop2);
                break;
            case 3:
                waypointList.Add(gateAlign3);
                waypointList.Add(gateStop3);
                break;

            case 4:
                waypointList.Add(gateAlign4);
                waypointList.Add(gateStop4);
                break;

        }
    }

    /// <summary>
    /// The phase starts as downWind. If directPoint(final) is above 332 or below 92, two entries
    /// are dropped; otherwise, if it is above 292 or below 132, one is dropped. Either removal sets
    /// baseLeg. Example: 100 fails the first test but is below 132, so one entry goes.
    /// </summary>
    public override void checkForCone()
    {
        aircraft.flightPhase = FlightPhase.downWind;   // check is directly on final   
        if (directPoint(final) > 332 || directPoint(final) < 92) {
            // These remove the first circuit points, not final, which is not in the list yet. With
            // fewer than two entries the second call throws ArgumentOutOfRangeException.
            waypointList.RemoveAt(0); // remove final waypoint but keep finalB
            waypointList.RemoveAt(0);  // remove finalB too... but keep final2
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        else if (directPoint(final) > 292 || directPoint(final) < 132) {
            waypointList.RemoveAt(0); // remove final waypoint but keep finalB
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        // This runs whichever branch was taken.
        aircraft.changingRunways = false; // all done!

    }
}
