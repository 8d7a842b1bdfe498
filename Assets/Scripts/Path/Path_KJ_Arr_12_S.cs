/*
 * Builds the arrival route for an aircraft landing on the Arr_12_S path and assigned to apron 2.
 * It follows the same steps as the north variant. Markers become Waypoints, and
 * addNearestCircuitPointsToList seeds waypointList. checkForCone trims it by directPoint(final),
 * and the approach, rollout and taxi points up to parkingQueue are appended. Here only gates 6 and
 * 7 have align and stop points, and their stops are shifted with an angle of 202.5.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_KJ_Arr_12_S : AircraftPath
{
    private Transform pathPoint;

    protected override void Awake()
    {
        base.Go();

        runwayAlignment = 112.5f;
        path = "Arr_12_S";

        // The circuit markers keep their scene y; from final onward, height comes from
        // aircraft.elevation.
        pathPoint = GameObject.Find($"{path}/ld").transform;
        ld = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find($"{path}/lb").transform;
        lb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find($"{path}/finalLb").transform;
        finalLb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find($"{path}/rd").transform;
        rd = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find($"{path}/rb").transform;
        rb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find($"{path}/finalRb").transform;
        finalRb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find($"{path}/final").transform;
        final = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find($"{path}/final2").transform;
        final2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find($"{path}/final3").transform;
        final3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find($"{path}/threshold").transform;
        threshold = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find($"{path}/delayDeceleration").transform;
        delayDeceleration = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find($"{path}/decelerateForExit").transform;
        decelerateForExit = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find($"{path}/exit").transform;
        exit = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find($"{path}/turn1").transform;
        turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find($"{path}/parkingQueue").transform;
        parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find($"{path}/gateAlign6").transform;
        gateAlign6 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find($"{path}/gateAlign7").transform;
        gateAlign7 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find($"{path}/gateStop6").transform;
        // The same per-type adjustment as the north path, but with 202.5 (22.5 plus 180) passed
        // for both x and z.
        gateStop6 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 202.5f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 202.5f), pathPoint.name);
        pathPoint = GameObject.Find($"{path}/gateStop7").transform;
        gateStop7 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 202.5f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 202.5f), pathPoint.name);

        // checkForCone must run after the circuit points are added and before final onward is
        // appended, so that it only ever removes circuit points.
        waypointList = new List<Waypoint>();
        addNearestCircuitPointsToList();
        checkForCone();
        waypointList.AddRange(new Waypoint[] { 
            final, final2, final3, threshold, delayDeceleration,
            decelerateForExit, exit, turn1, parkingQueue });
        // Reset only after all Waypoints above have read the previous elevation.
        aircraft.elevation = 0;
        aircraft.apron = 2;
        aircraft.runwayUsing = "12";
        aircraft.runwayCrossing = "99C";
    }

    /// <summary>
    /// Only forwards to base.Update.
    /// </summary>
    protected override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Appends align then stop for gate 6 or 7. Every other gate, including 1 to 4 from the north
    /// path, adds nothing.
    /// </summary>
    public override void addGateWaypoints()
    {
        switch (aircraft.gate)
        {
            case 6:
                waypointList.Add(gateAlign6);
                waypointList.Add(gateStop6);
                break;
            case 7:
                waypointList.Add(gateAlign7);
                waypointList.Add(gateStop7);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Same trimming as the north path: a directPoint(final) value in (52.5, 172.5) removes two
    /// leading entries, and one in (12.5, 212.5) removes one, both switching to baseLeg. Anything
    /// else stays downWind with nothing removed. For example, 150 removes two and 20 removes one.
    /// </summary>
    public override void checkForCone()
    {
        aircraft.flightPhase = FlightPhase.downWind;
        // directPoint(final) is evaluated again for each comparison rather than stored.
        if (directPoint(final) > 52.5f && directPoint(final) < 172.5f)
        {
            waypointList.RemoveAt(0);
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        else if (directPoint(final) > 12.5f && directPoint(final) < 212.5f)
        {
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        // Always cleared at the end, whatever the angle was.
        aircraft.changingRunways = false;
    }
}
