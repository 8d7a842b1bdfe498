/*
 * Gives a go-around on runway 13 a single-waypoint route, the "Arr_13_E/goAroundEndOfPath" marker
 * placed at aircraft.elevation. It then sets runwayUsing to "13" and runwayCrossing to "99C".
 */
using UnityEngine;
using System.Collections.Generic;

public class Path_LG_GoAround_13 : AircraftPath
{
    private Transform pathPoint;

    protected override void Awake()
    {
        base.Go();
        path = "Arr_13_E";

        pathPoint = GameObject.Find(path + "/goAroundEndOfPath").transform;
        goAroundEndOfPath = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        waypointList = new List<Waypoint>();
        waypointList.Add(goAroundEndOfPath);

        aircraft.runwayUsing = "13";
        aircraft.runwayCrossing = "99C";
    }
}
