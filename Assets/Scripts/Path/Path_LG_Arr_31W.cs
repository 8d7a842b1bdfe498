/*
 * Builds the arrival route for runway 31 when the component wakes. It reads named child objects
 * under the "Arr_31_W" scene object and turns each into a Waypoint, then chains them into
 * waypointList. The circuit points go in first and checkForCone trims them, based on the value
 * directPoint gives for the final point. The fixed approach, landing, exit and taxi-in sequence is
 * then appended. Gate align and stop points are built here but reach the list only through
 * addGateWaypoints. aircraft.elevation is copied into the ground points before it is zeroed, so
 * that order has to stay.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_LG_Arr_31W : AircraftPath

{

     /// <summary>
     /// Scratch reference reused for every lookup below. It holds only the last point found and
     /// carries nothing between calls.
     /// </summary>
     Transform pathPoint;

   protected override void Awake()
    {
        
        // The base setup runs first, ahead of every read of aircraft below.
        base.Go();
        runwayAlignment = 302;
        // path names the parent scene object, and each lookup is path + "/" + child name, for
        // example "Arr_31_W/ld". GameObject.Find returns null for a missing or inactive object, so
        // .transform would then throw and end Awake early.
        path = "Arr_31_W";


        //base path

        pathPoint = GameObject.Find(path + "/ld").transform;
        // The circuit points ld through finalRb keep the scene object's own y. This differs from
        // the points from final onward.
        ld = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/lb").transform;
        lb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/finalLb").transform;
        finalLb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.gameObject.name);
        
        pathPoint = GameObject.Find(path + "/rd").transform;
        rd = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.gameObject.name);
        
        pathPoint = GameObject.Find(path + "/rb").transform;
        rb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.gameObject.name);
        
        pathPoint = GameObject.Find(path + "/finalRb").transform;
        finalRb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/final").transform;
        // From final onward, y is aircraft.elevation rather than the scene height. Each point
        // copies the elevation as it stands now, before the reset at the end of Awake.
        final = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/final2").transform;
        final2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/final3").transform;
        final3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);
        
        pathPoint = GameObject.Find(path + "/threshold").transform;
        threshold = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/delayDeceleration").transform;
        delayDeceleration = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/decelerateForExit").transform;
        decelerateForExit = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/exit").transform;
        exit = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/makeAircraftATaxiShort").transform;
        makeAircraftATaxiShort = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);
        
        pathPoint = GameObject.Find(path + "/turn1").transform;
        turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/holdForOther").transform;
        holdForOther = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/pastHoldForOther").transform;
        pastHoldForOther = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/parkingQueue").transform;
        parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/gateAlign1").transform;
        gateAlign1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/gateAlign2").transform;
        gateAlign2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/gateAlign3").transform;
        gateAlign3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/gateAlign4").transform;
        gateAlign4 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/gateAlign4B").transform;
        gateAlign4B = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.gameObject.name);
        
        pathPoint = GameObject.Find(path + "/gateStop1").transform;
        // Each gate stop is shifted per aircraft type by AdjustPositionByAngle. The same per-gate
        // value goes to both the X and the Z helper, so the two offsets stay paired.
        gateStop1 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 73),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 73),
            pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/gateStop2").transform;
        gateStop2 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 87),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 87),
            pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/gateStop3").transform;
        gateStop3 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 166),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 166),
            pathPoint.gameObject.name);

        pathPoint = GameObject.Find(path + "/gateStop4").transform;
        gateStop4 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 226),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 226),
            pathPoint.gameObject.name);


      
        //adding to waypoint list
        waypointList = new List<Waypoint>();
       
        // The circuit points are added first so that checkForCone trims from the head of the list.
        addNearestCircuitPointsToList();
        // checkForCone removes zero, one or two entries at index 0. The circuit step must
        // therefore have added at least that many, or RemoveAt throws.
        checkForCone();
        
        // These are the approach, landing, runway exit and taxi-in points, in the order flown. No
        // gate points are in this sequence.
        Waypoint[] addAtEnd = { final, final2, final3, threshold, delayDeceleration, decelerateForExit,
        exit, makeAircraftATaxiShort, turn1, holdForOther, pastHoldForOther, parkingQueue};
        
        

        // This is appended after the trim, so checkForCone only ever removed circuit points. The
        // elevation reset just below comes after every Waypoint has copied aircraft.elevation.
        // Moving the reset earlier would put final and all later points at height 0.
        waypointList.AddRange(addAtEnd);


       //changing relevant aircraft parameters
        aircraft.elevation = 0;
        aircraft.apron = 1;
        // The runway values are set once, after the route is complete.
        aircraft.runwayUsing = "31";
        aircraft.runwayCrossing = "04";
        
        
        
    }
    
    
    /// <summary>
    /// Adds nothing to the base per-frame update and only forwards to it.
    /// </summary>
    protected override void Update()
    {
        base.Update();
    }
    
    /// <summary>
    /// Appends the chosen gate's points to the end of waypointList, after parkingQueue. Gates 1 to
    /// 3 add their align point and then their stop. Gate 4 adds gateAlign4B before gateAlign4 and
    /// then gateStop4. Any other gate number adds nothing, so the route ends at parkingQueue.
    /// </summary>
    public override void addGateWaypoints()
    {

        switch (aircraft.gate)
        {
            case 1: waypointList.Add(gateAlign1);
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
                waypointList.Add(gateAlign4B);
                waypointList.Add(gateAlign4);
                waypointList.Add(gateStop4);
                break;

        }

    }

  /// <summary>
  /// Picks the starting leg from the value directPoint gives for final. Above 242 or below 2, both
  /// leading circuit points are dropped and the phase becomes baseLeg. Above 202 up to 242, or from
  /// 2 up to but not including 42, one point is dropped, also baseLeg. From 42 to 202 inclusive,
  /// the list stays whole and the phase stays downWind. For example, 250 drops two, 220 drops one
  /// and 100 drops none.
  /// </summary>
  public override void checkForCone()
    {

        // downWind is the default, and only the two trimming branches overwrite it.
        aircraft.flightPhase = FlightPhase.downWind;
      
      if (directPoint(final) > 242 || directPoint(final) < 2)
        {
            // Both removals target index 0, so the first and second entries go in turn.
            waypointList.RemoveAt(0);
            waypointList.RemoveAt(0);

            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        else if (directPoint(final) > 202 || directPoint(final) < 42)
        {
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }

        // This is cleared on every call, whichever branch ran.
        aircraft.changingRunways = false;

    }

}
