/*
 * Builds a one-point go-around route for runway 30. After base.Go(), Awake reads goAroundEndOfPath
 * from the Arr_30_N object at the aircraft's elevation and makes it the only waypoint.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class Path_KJ_GoAround_30 : AircraftPath
{
    // Path for KJFK BAL-GS

    private Transform pathPoint;

    protected override void Awake()
    {
        base.Go();
        path = "Arr_30_N";

        pathPoint = GameObject.Find(path + "/goAroundEndOfPath").transform;
        goAroundEndOfPath = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        waypointList = new List<Waypoint>();
        waypointList.Add(goAroundEndOfPath);
        aircraft.runwayUsing = "99C"; aircraft.runwayCrossing = "99C";
    }
}
