/*
 * Awake makes the go-around path for "Arr_15": its list holds only goAroundEndOfPath, with y taken
 * from aircraft.elevation, and both runway labels are set to "99C".
 */
using UnityEngine;
using System.Collections.Generic;

public class Path_TO_GoAround_15: AircraftPath
{
    private Transform pathPoint;

    protected override void Awake()
    {
        base.Go();

        path = "Arr_15";
     
        pathPoint = GameObject.Find(path + "/goAroundEndOfPath").transform;
        goAroundEndOfPath = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        waypointList = new List<Waypoint>();
        waypointList.Add(goAroundEndOfPath);

        aircraft.runwayUsing = "99C";
        aircraft.runwayCrossing = "99C";
    }
}
