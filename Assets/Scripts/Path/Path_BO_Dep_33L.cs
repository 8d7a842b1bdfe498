/*
 * Builds an ordered route from gate pushback points, through apron turns, taxi points, lineup and
 * takeoff points, to one of two end points, reading every position from child markers of the scene
 * object named Dep_33L. Awake turns each marker into a Waypoint and then fills waypointList in two
 * stages. The first stage comes from addGateWaypoints and depends on aircraft.gate. The second is
 * a fixed sequence shared by all gates. Awake reads aircraft.gate and aircraft.elevation and
 * writes runway labels back onto the aircraft. setFlightPhase only sets the aircraft's phase to
 * taxiShort.
 */
using UnityEngine;

public class Path_BO_Dep_33L : AircraftPath
{
    /// <summary>
    /// Scratch reference that every marker lookup in Awake reuses. It holds only the last Transform
    /// found and means nothing once Awake has finished.
    /// </summary>
    private Transform pathPoint;

    protected override void Awake()
    {
        // Runs before every read of this.aircraft below. Keep it first, because later lines read
        // aircraft.elevation and addGateWaypoints reads aircraft.gate.
        base.Go();
        this.runwayAlignment = 315.5f;
        this.path = "Dep_33L";
        // GameObject.Find matches only active objects by this slash path, so each named marker
        // must exist as an active child of Dep_33L. A missing marker gives null, the .transform
        // access throws, and Awake stops partway with the list unbuilt.
        this.pathPoint = GameObject.Find(this.path + "/changeArrowDirectionDown").transform;
        // Arrow and apron markers keep their own scene y. Points from turn1 onward do not.
        this.changeArrowDirectionDown = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/changeArrowDirection3").transform;
        this.changeArrowDirection3 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        // Stops 1 to 5 serve the lower gates and stops 6 to 9 the higher ones. addGateWaypoints
        // decides which of them a given gate uses.
        this.pathPoint = GameObject.Find(this.path + "/pushbackStop1").transform;
        this.pushbackStop1 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/pushbackStop2").transform;
        this.pushbackStop2 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/pushbackStop3").transform;
        this.pushbackStop3 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/pushbackStop4").transform;
        this.pushbackStop4 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/pushbackStop5").transform;
        this.pushbackStop5 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/pushbackStop6").transform;
        this.pushbackStop6 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/pushbackStop7").transform;
        this.pushbackStop7 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/pushbackStop8").transform;
        this.pushbackStop8 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/pushbackStop9").transform;
        this.pushbackStop9 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/apronTurn1").transform;
        this.apronTurn1 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/apronTurn2").transform;
        this.apronTurn2 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/apronTurn3").transform;
        this.apronTurn3 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/apronTurn4").transform;
        this.apronTurn4 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/turn1").transform;
        // From here on y comes from aircraft.elevation rather than the marker, so every taxi,
        // runway and departure point sits at one shared height. A marker placed at y 3 still
        // yields a waypoint at the aircraft's elevation.
        this.turn1 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/turn2").transform;
        this.turn2 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/turn3").transform;
        this.turn3 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/turn4").transform;
        this.turn4 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/turn5").transform;
        this.turn5 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/holdForOther3").transform;
        this.holdForOther3 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/pastHoldForOther3").transform;
        this.pastHoldForOther3 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/holdShortLine").transform;
        this.holdShortLine = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/pastHoldShortLine").transform;
        this.pastHoldShortLine = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/turnToLineUp").transform;
        this.turnToLineUp = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/lineUp").transform;
        this.lineUp = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/accelerate").transform;
        this.accelerate = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/rotate_s").transform;
        this.rotate_s = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/rotate_m").transform;
        this.rotate_m = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/rotate_l").transform;
        this.rotate_l = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/departureTurn").transform;
        this.departureTurn = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/endOfPath1").transform;
        this.endOfPath1 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.pathPoint = GameObject.Find(this.path + "/endOfPath2").transform;
        this.endOfPath2 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        // Random.value lies between 0 and 1 inclusive, so endOfPath1 and endOfPath2 are each
        // picked about half the time. The choice is fixed for this instance once endOfPath is
        // placed into the array below, since later reassignment of the field does not change the
        // array element.
        if (Random.value < 0.5f)
            this.endOfPath = this.endOfPath1;
        else
            this.endOfPath = this.endOfPath2;
        // The list is created fresh here. The gate segment must be added before AddRange so that
        // pushback and apron points come ahead of turn1.
        this.waypointList = new System.Collections.Generic.List<Waypoint>();
        this.addGateWaypoints();
        // Seventeen points in the order they are flown. This order is the same for every gate, and
        // it ends with whichever end point was chosen above.
        Waypoint[] pointArray = new Waypoint[17]
        {
      this.turn1,
      this.turn2,
      this.turn3,
      this.turn4,
      this.holdForOther3,
      this.pastHoldForOther3,
      this.turn5,
      this.holdShortLine,
      this.pastHoldShortLine,
      this.turnToLineUp,
      this.lineUp,
      this.accelerate,
      this.rotate_s,
      this.rotate_m,
      this.rotate_l,
      this.departureTurn,
      this.endOfPath
        };
        // AddRange keeps array order, which puts the fixed points after the gate segment. For gate
        // 3 the list becomes five gate points followed by these 17, 22 entries in all.
        this.waypointList.AddRange((System.Collections.Generic.IEnumerable<Waypoint>)pointArray);
        // Runway labels are written onto the aircraft only after the route is built. The second
        // and third crossing slots receive the text ---.
        this.aircraft.runwayUsing = "33L";
        this.aircraft.runwayCrossing = "27";
        this.aircraft.runwayCrossing2 = "---";
        this.aircraft.runwayCrossing3 = "---";
    }

    /// <summary>
    /// Appends the apron segment for aircraft.gate. Gates 1 to 5 step through pushback stops in
    /// rising order up to pushbackStop5 and leave by apronTurn1 and apronTurn2. Gates 6 to 9 step
    /// downward to pushbackStop6 and leave by apronTurn3 and apronTurn4. For example, gate 8 adds
    /// stops 8, 7 and 6, then apronTurn3 and apronTurn4. Any gate number outside 1 to 9 adds
    /// nothing, so the route begins directly at turn1.
    /// </summary>
    public override void addGateWaypoints()
    {
        switch (this.aircraft.gate)
        {
            // A lower gate number adds more stops: gate 1 adds seven points, while gate 5 adds
            // three.
            case 1:
                this.waypointList.Add(this.pushbackStop1);
                this.waypointList.Add(this.pushbackStop2);
                this.waypointList.Add(this.pushbackStop3);
                this.waypointList.Add(this.pushbackStop4);
                this.waypointList.Add(this.pushbackStop5);
                this.waypointList.Add(this.apronTurn1);
                this.waypointList.Add(this.apronTurn2);
                break;
            case 2:
                this.waypointList.Add(this.pushbackStop2);
                this.waypointList.Add(this.pushbackStop3);
                this.waypointList.Add(this.pushbackStop4);
                this.waypointList.Add(this.pushbackStop5);
                this.waypointList.Add(this.apronTurn1);
                this.waypointList.Add(this.apronTurn2);
                break;
            case 3:
                this.waypointList.Add(this.pushbackStop3);
                this.waypointList.Add(this.pushbackStop4);
                this.waypointList.Add(this.pushbackStop5);
                this.waypointList.Add(this.apronTurn1);
                this.waypointList.Add(this.apronTurn2);
                break;
            case 4:
                this.waypointList.Add(this.pushbackStop4);
                this.waypointList.Add(this.pushbackStop5);
                this.waypointList.Add(this.apronTurn1);
                this.waypointList.Add(this.apronTurn2);
                break;
            case 5:
                this.waypointList.Add(this.pushbackStop5);
                this.waypointList.Add(this.apronTurn1);
                this.waypointList.Add(this.apronTurn2);
                break;
            // Gate 6 is the nearest of the upper group and adds only its own stop before the two
            // turns.
            case 6:
                this.waypointList.Add(this.pushbackStop6);
                this.waypointList.Add(this.apronTurn3);
                this.waypointList.Add(this.apronTurn4);
                break;
            case 7:
                this.waypointList.Add(this.pushbackStop7);
                this.waypointList.Add(this.pushbackStop6);
                this.waypointList.Add(this.apronTurn3);
                this.waypointList.Add(this.apronTurn4);
                break;
            case 8:
                this.waypointList.Add(this.pushbackStop8);
                this.waypointList.Add(this.pushbackStop7);
                this.waypointList.Add(this.pushbackStop6);
                this.waypointList.Add(this.apronTurn3);
                this.waypointList.Add(this.apronTurn4);
                break;
            // Gate 9 adds the longest upper segment, six points, for 23 entries once the fixed
            // sequence follows.
            case 9:
                this.waypointList.Add(this.pushbackStop9);
                this.waypointList.Add(this.pushbackStop8);
                this.waypointList.Add(this.pushbackStop7);
                this.waypointList.Add(this.pushbackStop6);
                this.waypointList.Add(this.apronTurn3);
                this.waypointList.Add(this.apronTurn4);
                break;
        }
    }

    /// <summary>
    /// Sets taxiShort unconditionally, whatever the gate or the chosen end point. Awake here does
    /// not call it.
    /// </summary>
    public override void setFlightPhase() => this.aircraft.flightPhase = FlightPhase.taxiShort;
}
