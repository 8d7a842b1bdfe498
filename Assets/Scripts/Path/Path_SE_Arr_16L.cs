/*
 * Builds the waypoint route that an aircraft on the Arr_16L path follows. Awake reads named scene
 * objects into Waypoint fields inherited from AircraftPath. It then starts waypointList with the
 * nearest circuit points and lets checkForCone drop leading circuit points and choose the flight
 * phase. Next it appends the sequence from final to parkingQueue and writes the aircraft's runway
 * fields. When addGateWaypoints is called, it appends the taxi, gate-alignment and gate-stop
 * points for aircraft.gate to the same list. The order inside Awake matters: waypoints whose
 * height comes from aircraft.elevation must be built before that value is reset to zero.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Supplies the 16L arrival data to the AircraftPath hooks: scene positions and list setup in
/// Awake, the gate leg in addGateWaypoints, and trimming of the circuit entry in checkForCone.
/// </summary>
public class Path_SE_Arr_16L : AircraftPath
{
    /// <summary>
    /// Scratch reference reused for every lookup in Awake; it only ever holds the last transform
    /// found, and no other method here reads it.
    /// </summary>
    private Transform pathPoint;

    protected override void Awake()
    {
        // Go is called before anything below reads aircraft or looks up scene objects.
        Go();

        runwayAlignment = -179.779f;
        // path doubles as the scene prefix for the path-specific lookups below, so children such
        // as "Arr_16L/ld" and "Arr_16L/final" must exist under an object with this exact name.
        path = "Arr_16L";

        #region waypoints

        // Points under "all" are shared scene objects. GameObject.Find returns null for a missing
        // or inactive object, so .transform would then throw NullReferenceException and stop Awake
        // before waypointList exists. The outer and inner points keep the transform's own height.
        pathPoint = GameObject.Find("all/outer1").transform;
        outer1 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer2").transform;
        outer2 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer3").transform;
        outer3 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer4").transform;
        outer4 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer5").transform;
        outer5 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer6").transform;
        outer6 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer7").transform;
        outer7 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer8").transform;
        outer8 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer9").transform;
        outer9 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer10").transform;
        outer10 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer11").transform;
        outer11 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer12").transform;
        outer12 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer13").transform;
        outer13 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/outer14").transform;
        outer14 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find("all/inner1").transform;
        inner1 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/inner2").transform;
        inner2 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

        // Path-specific leg points looked up under the path prefix; like the outer and inner
        // points, they keep the scene object's own y.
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

        // From here on, y is taken from aircraft.elevation instead of the transform, so every
        // final, runway, taxi and gate point shares the elevation the aircraft has at this moment.
        // These must be built before elevation is set to 0 at the end of Awake.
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
        pathPoint = GameObject.Find(path + "/turn2").transform;
        turn2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn3").transform;
        turn3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn4").transform;
        turn4 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/holdForOther").transform;
        holdForOther = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/pastHoldForOther").transform;
        pastHoldForOther = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/parkingQueue").transform;
        parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/goAroundEndOfPath").transform;
        goAroundEndOfPath = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        // Gate alignment points are shared under "all" but follow the same elevation rule as the
        // final and taxi points above.
        pathPoint = GameObject.Find("all/gateAlign1").transform;
        gateAlign1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/gateAlign2").transform;
        gateAlign2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/gateAlign3").transform;
        gateAlign3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/gateAlign4").transform;
        gateAlign4 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/gateAlign5").transform;
        gateAlign5 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/gateAlign6").transform;
        gateAlign6 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/gateAlign7").transform;
        gateAlign7 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/gateAlign8").transform;
        gateAlign8 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/gateAlign9").transform;
        gateAlign9 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/gateAlign10").transform;
        gateAlign10 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/gateAlign11").transform;
        gateAlign11 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find("all/gateAlign12").transform;
        gateAlign12 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        pathPoint = GameObject.Find("all/gateStop1").transform;
        // Gate stop x and z each pass through AdjustPositionByAngle with the aircraft type and an
        // angle tied to that gate. Both calls for one gate use the same angle: gates 1 and 2 use
        // 90, 3 and 4 use 46, 11 and 12 use 225. Changing a gate's angle therefore means editing
        // both calls.
        gateStop1 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 90),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 90),
            pathPoint.name);
        pathPoint = GameObject.Find("all/gateStop2").transform;
        gateStop2 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 90),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 90),
            pathPoint.name);
        pathPoint = GameObject.Find("all/gateStop3").transform;
        // Gates 3 and 4 share 46, which differs from the 45 used for gates 8 and 9; each gate's
        // literal is independent.
        gateStop3 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 46),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 46),
            pathPoint.name);
        pathPoint = GameObject.Find("all/gateStop4").transform;
        gateStop4 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 46),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 46),
            pathPoint.name);
        pathPoint = GameObject.Find("all/gateStop5").transform;
        gateStop5 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 98),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 98),
            pathPoint.name);
        pathPoint = GameObject.Find("all/gateStop6").transform;
        gateStop6 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 133),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 133),
            pathPoint.name);
        pathPoint = GameObject.Find("all/gateStop7").transform;
        gateStop7 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 133),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 133),
            pathPoint.name);
        pathPoint = GameObject.Find("all/gateStop8").transform;
        gateStop8 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 45),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 45),
            pathPoint.name);
        pathPoint = GameObject.Find("all/gateStop9").transform;
        gateStop9 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 45),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 45),
            pathPoint.name);
        pathPoint = GameObject.Find("all/gateStop10").transform;
        gateStop10 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 135),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 135),
            pathPoint.name);
        pathPoint = GameObject.Find("all/gateStop11").transform;
        // Gates 11 and 12 use 225, the largest angle passed here.
        gateStop11 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 225),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 225),
            pathPoint.name);
        pathPoint = GameObject.Find("all/gateStop12").transform;
        gateStop12 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 225),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 225),
            pathPoint.name);

        #endregion

        // A fresh list on each Awake. addNearestCircuitPointsToList must fill it before
        // checkForCone runs, because checkForCone removes entries from its front.
        waypointList = new List<Waypoint>();
        addNearestCircuitPointsToList();
        // checkForCone runs before the arrival points are appended, so its RemoveAt(0) calls can
        // only take circuit points and never remove final.
        checkForCone();
        // Appended in flying and rolling order, ending at parkingQueue; addGateWaypoints later
        // continues the list from here.
        Waypoint[] arrArray = { final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, turn1, parkingQueue };
        waypointList.AddRange(arrArray);

        // Reset only after every elevation-based waypoint has received the value. Those were
        // passed as floats, so this reassignment does not move them.
        aircraft.elevation = 0;
        // Sets apron 1, runway 16L and the two crossing identifiers ksh and njg on the aircraft;
        // these values belong to this path only.
        aircraft.apron = 1;
        aircraft.runwayUsing = "16L";
        aircraft.runwayCrossing = "ksh";
        aircraft.runwayCrossing2 = "njg";
    }

    protected override void Update()
    {
        // Adds no behaviour of its own; each frame defers entirely to AircraftPath.Update.
        base.Update();
    }

    /// <summary>
    /// Appends, never clears: the gate leg goes after whatever waypointList already holds, so a
    /// second call would add the same leg again. Example: gate 11 appends outer4, outer5, outer6,
    /// outer7, inner1, inner2, gateAlign11, gateStop11, in that order. A gate value outside 1 to 12
    /// matches no case and adds nothing, leaving the list ending at parkingQueue.
    /// </summary>
    public override void addGateWaypoints()
    {
        switch (aircraft.gate)
        {
            // Gates 1 to 4 go straight to their alignment point and stop, with no outer taxi
            // points.
            case 1: waypointList.Add(gateAlign1); waypointList.Add(gateStop1); break;
            case 2: waypointList.Add(gateAlign2); waypointList.Add(gateStop2); break;
            case 3: waypointList.Add(gateAlign3); waypointList.Add(gateStop3); break;
            case 4: waypointList.Add(gateAlign4); waypointList.Add(gateStop4); break;
            // Every gate from 5 up starts with outer4. Gates 6 to 9 then add outer5, and gate 10
            // also adds outer6 and outer7.
            case 5: waypointList.Add(outer4); waypointList.Add(gateAlign5); waypointList.Add(gateStop5); break;
            case 6: waypointList.Add(outer4); waypointList.Add(outer5); waypointList.Add(gateAlign6); waypointList.Add(gateStop6); break;
            case 7: waypointList.Add(outer4); waypointList.Add(outer5); waypointList.Add(gateAlign7); waypointList.Add(gateStop7); break;
            case 8: waypointList.Add(outer4); waypointList.Add(outer5); waypointList.Add(gateAlign8); waypointList.Add(gateStop8); break;
            case 9: waypointList.Add(outer4); waypointList.Add(outer5); waypointList.Add(gateAlign9); waypointList.Add(gateStop9); break;
            case 10: waypointList.Add(outer4); waypointList.Add(outer5); waypointList.Add(outer6); waypointList.Add(outer7); waypointList.Add(gateAlign10); waypointList.Add(gateStop10); break;
            case 11: waypointList.Add(outer4); waypointList.Add(outer5); waypointList.Add(outer6); waypointList.Add(outer7); waypointList.Add(inner1); waypointList.Add(inner2); waypointList.Add(gateAlign11); waypointList.Add(gateStop11); break;
            // Gate 12 leaves outer4 by outer13 and outer14 instead of outer5.
            case 12: waypointList.Add(outer4); waypointList.Add(outer13); waypointList.Add(outer14); waypointList.Add(gateAlign12); waypointList.Add(gateStop12); break;
        }
    }

    public override void checkForCone()
    {
        // Starts from downWind on every call; only the branches below can move the aircraft to
        // baseLeg.
        aircraft.flightPhase = FlightPhase.downWind;
        
		// The 120 to 240 window is tested first because it lies inside 80 to 280; in the other
		// order, the two-point branch could never run. The bounds are strict. For a
		// directPoint(final) of 150, two points are removed and the phase becomes baseLeg. For
		// 100, or exactly 120, one point is removed. For 60 or 300, nothing is removed and the
		// phase stays downWind.
		if (directPoint(final) > 120 && directPoint(final) < 240) {
            // Each RemoveAt(0) needs a non-empty list or it throws ArgumentOutOfRangeException, so
            // this branch needs at least two circuit points already in the list.
            waypointList.RemoveAt(0);
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg; }
        else if (directPoint(final) > 80 && directPoint(final) < 280)
        {
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }

        // Cleared on every call, whichever branch ran.
        aircraft.changingRunways = false;
    }
}
