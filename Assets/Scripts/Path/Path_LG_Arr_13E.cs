/*
 * Builds the runway 13 arrival route for one aircraft from marker objects under the scene object
 * Arr_13_E, ending at apron 2 gates 6 to 9. Awake turns each marker into a Waypoint and seeds
 * waypointList from addNearestCircuitPointsToList. checkForCone then trims the front and sets the
 * phase, and the fixed sequence from final to parkingQueue is appended. addGateWaypoints adds the
 * gate-specific taxi points to the end of that same list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/************************************************
 * Specific flight path for Aircraft at Larnaca *
 * This flight path manages approach from the  *
 * East landing on runway 13                    *
 ***********************************************/


public class Path_LG_Arr_13E : AircraftPath
{
    private Transform pathPoint;

    protected override void Awake()
    {
        // Go runs first, before aircraft is read. All Waypoints take aircraft.elevation before it
        // is zeroed at the end.
        base.Go();

        // checkForCone's windows are centred here: 122±60 gives 62 to 182, and 122±100 gives 22 to
        // 222.
        runwayAlignment = 122.0f;
        path = "Arr_13_E";

        // A marker that is missing or inactive makes GameObject.Find return null, and .transform
        // then throws. The six circuit points keep their scene y.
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

        // From final on, y is the aircraft's elevation at this moment, not the marker's height.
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
        
        // This route has turn1 only, with no holding points, before parkingQueue.
        pathPoint = GameObject.Find(path + "/turn1").transform;
        turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/parkingQueue").transform; 
        parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateAlign9").transform;
        gateAlign9 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateAlign6").transform;
        gateAlign6 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateAlign7").transform;
        gateAlign7 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateAlign8").transform;
        gateAlign8 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        // apronTurn1 is used only by gate 6, ahead of gateAlign6.
        pathPoint = GameObject.Find(path + "/apronTurn1").transform;
        apronTurn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

 
        // Each stop's X and Z are shifted by AdjustPositionByAngle using the aircraft type and
        // that gate's fixed value.
        pathPoint = GameObject.Find(path + "/gateStop9").transform;
        gateStop9 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 280.0f),
            aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 280.0f), pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateStop6").transform;
        gateStop6 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 136.0f),
            aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 136.0f), pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateStop7").transform;
        gateStop7 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 203.0f),
            aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 203.0f), pathPoint.name);

        pathPoint = GameObject.Find(path + "/gateStop8").transform;
        gateStop8 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 288.0f),
            aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 288.0f), pathPoint.name);
    
   

        // The list must hold only circuit points when checkForCone runs, because it removes from
        // index 0.
        waypointList = new List<Waypoint>();
        addNearestCircuitPointsToList();
        checkForCone();

        // Appended after the surviving circuit points, in travel order from final to parkingQueue.
        Waypoint[] waypoints = new Waypoint[] { final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, turn1,
            parkingQueue };
        
        waypointList.AddRange(waypoints);

        // Safe to zero here because each Waypoint above already holds its own copy of the float.
        aircraft.elevation = 0.0f; // not in the air anymore
        // Apron 2 pairs with the gates 6 to 9 handled below.
        aircraft.apron = 2;
        aircraft.runwayUsing = "13";
        aircraft.runwayCrossing = "99C";
    }

    protected override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Appends after parkingQueue. Gate 6 first passes apronTurn1, and any gate other than 6 to 9
    /// adds nothing. Repeated calls duplicate the points.
    /// </summary>
    public override void addGateWaypoints() {
        switch (aircraft.gate) {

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
    /// The phase is downWind unless directPoint(final) falls inside a window. Neither window
    /// crosses zero, so plain &amp;&amp; ranges work. Examples: 150 is inside 62 to 182, so two
    /// entries go; 200 is only inside 22 to 222, so one goes; 300 drops nothing.
    /// </summary>
    public override void checkForCone()
    {
        aircraft.flightPhase = FlightPhase.downWind;   // check is directly on final 
        if (directPoint(final) > 62 && directPoint(final) < 182)
        {
            // Index 0 is still a circuit point here, since final is appended later. The list needs
            // two entries, or the second RemoveAt throws.
            waypointList.RemoveAt(0); // remove final waypoint but keep finalB
            waypointList.RemoveAt(0);  // remove finalB too... but keep final2
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        else if (directPoint(final) > 22 && directPoint(final) < 222)
        {
            waypointList.RemoveAt(0); // remove final waypoint but keep finalB
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        // Cleared in every case, after the branch.
        aircraft.changingRunways = false; // all done!

    }
}
