/*
 * Builds an arrival route from the markers under the scene object Arr_16. The route starts with
 * circuit points, goes through final, threshold and exit points, and ends at parkingQueue. Awake
 * creates every Waypoint, lets addNearestCircuitPointsToList seed waypointList, and lets
 * checkForCone drop leading entries and set the flight phase. It then appends the fixed landing
 * and taxi sequence. Awake itself adds no gate points: addGateWaypoints appends an align and a
 * stop point for gates 1 to 4 whenever it is called. Awake ends by zeroing the aircraft's
 * elevation and writing the apron number and runway labels.
 */
using UnityEngine;

public class Path_CG_Arr_16 : AircraftPath
{
    /// <summary>
    /// Scratch reference that every marker lookup in Awake reuses. Only its last value survives.
    /// </summary>
    private Transform pathPoint;

    protected override void Awake()
    {
        base.Go();
        this.runwayAlignment = 180f;
        this.path = "Arr_16";
        // Each marker must be an active child of Arr_16, because GameObject.Find returns null
        // otherwise and the .transform access throws.
        this.pathPoint = GameObject.Find(this.path + "/ld").transform;
        // Circuit markers keep their scene y. From final onward, points take aircraft.elevation
        // instead.
        this.ld = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/lb").transform;
        this.lb = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/finalLb").transform;
        this.finalLb = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/rd").transform;
        this.rd = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/rb").transform;
        this.rb = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/finalRb").transform;
        this.finalRb = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/final").transform;
        this.final = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/final2").transform;
        this.final2 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/final3").transform;
        this.final3 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/threshold").transform;
        this.threshold = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/delayDeceleration").transform;
        this.delayDeceleration = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/decelerateForExit").transform;
        this.decelerateForExit = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/exit").transform;
        this.exit = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/turn1").transform;
        this.turn1 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/parkingQueue").transform;
        this.parkingQueue = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/gateAlign1").transform;
        this.gateAlign1 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/gateAlign2").transform;
        this.gateAlign2 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/gateAlign3").transform;
        this.gateAlign3 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/gateAlign4").transform;
        this.gateAlign4 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/gateStop1").transform;
        // Only the stop points pass through AdjustPositionByAngle, with the aircraft type and
        // 270f. The stored stop can therefore differ from the marker by aircraft type, while align
        // points stay exactly at their markers.
        this.gateStop1 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(this.pathPoint.position.x, this.aircraft.aircraftType, 270f), this.aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(this.pathPoint.position.z, this.aircraft.aircraftType, 270f), this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/gateStop2").transform;
        this.gateStop2 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(this.pathPoint.position.x, this.aircraft.aircraftType, 270f), this.aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(this.pathPoint.position.z, this.aircraft.aircraftType, 270f), this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/gateStop3").transform;
        this.gateStop3 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(this.pathPoint.position.x, this.aircraft.aircraftType, 270f), this.aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(this.pathPoint.position.z, this.aircraft.aircraftType, 270f), this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/gateStop4").transform;
        this.gateStop4 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(this.pathPoint.position.x, this.aircraft.aircraftType, 270f), this.aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(this.pathPoint.position.z, this.aircraft.aircraftType, 270f), this.pathPoint.name);
        // checkForCone runs before AddRange, so its RemoveAt(0) calls act on the circuit entries
        // alone. If the order were swapped and no circuit points were present, final and final2
        // would be removed instead.
        this.waypointList = new System.Collections.Generic.List<Waypoint>();
        this.addNearestCircuitPointsToList();
        this.checkForCone();
        // Nine fixed points, appended after trimming, so checkForCone never alters them.
        Waypoint[] pointArray = new Waypoint[9]
        {
      this.final,
      this.final2,
      this.final3,
      this.threshold,
      this.delayDeceleration,
      this.decelerateForExit,
      this.exit,
      this.turn1,
      this.parkingQueue
        };
        this.waypointList.AddRange((System.Collections.Generic.IEnumerable<Waypoint>)pointArray);
        // Elevation is zeroed only after every waypoint has copied its float value. The route
        // keeps the earlier height, while later reads of aircraft.elevation see 0.
        this.aircraft.elevation = 0.0f;
        // Apron 1 pairs with gates 1 to 4 handled in addGateWaypoints below.
        this.aircraft.apron = 1;
        this.aircraft.runwayUsing = "15";
        this.aircraft.runwayCrossing = "99C";
    }

    /// <summary>
    /// Forwards to the base Update with no added behaviour.
    /// </summary>
    protected override void Update() => base.Update();

    /// <summary>
    /// Appends two points for gates 1 to 4: the align point first, so the aircraft lines up before
    /// it reaches the adjusted stop. Any other gate adds nothing and the route ends at
    /// parkingQueue.
    /// </summary>
    public override void addGateWaypoints()
    {
        switch (this.aircraft.gate)
        {
            case 1:
                this.waypointList.Add(this.gateAlign1);
                this.waypointList.Add(this.gateStop1);
                break;
            case 2:
                this.waypointList.Add(this.gateAlign2);
                this.waypointList.Add(this.gateStop2);
                break;
            case 3:
                this.waypointList.Add(this.gateAlign3);
                this.waypointList.Add(this.gateStop3);
                break;
            case 4:
                this.waypointList.Add(this.gateAlign4);
                this.waypointList.Add(this.gateStop4);
                break;
        }
    }

    /// <summary>
    /// Starts from downWind and then compares directPoint(final) against two nested open ranges.
    /// Strictly between 120 and 240, the first two list entries are dropped. Otherwise, strictly
    /// between 80 and 280, only the first is dropped. Both of these cases switch the phase to
    /// baseLeg. For example, 180 drops two entries, 100 drops one, and 300 drops none and stays
    /// downWind. RemoveAt needs as many entries as it removes, or it throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public override void checkForCone()
    {
        this.aircraft.flightPhase = FlightPhase.downWind;
        if (this.directPoint(this.final) > 120f && this.directPoint(this.final) < 240f)
        {
            this.waypointList.RemoveAt(0);
            this.waypointList.RemoveAt(0);
            this.aircraft.flightPhase = FlightPhase.baseLeg;
        }
        else if (this.directPoint(this.final) > 80f && this.directPoint(this.final) < 280f)
        {
            this.waypointList.RemoveAt(0);
            this.aircraft.flightPhase = FlightPhase.baseLeg;
        }
        // Cleared on every path through the method, after the trimming.
        this.aircraft.changingRunways = false;
    }
}
