/*
 * Sets up a runway 22 go-around whose route holds one waypoint: "Arr_22_W/goAroundEndOfPath" at
 * aircraft.elevation height. It also sets runwayUsing to "22" and runwayCrossing to "99C".
 */
using UnityEngine;
using System.Collections.Generic;

public class Path_LG_GoAround_22: AircraftPath
{
    private Transform pathPoint;

    protected override void Awake()
    {
        base.Go();
        path = "Arr_22_W";

        pathPoint = GameObject.Find(path + "/goAroundEndOfPath").transform;
        goAroundEndOfPath = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        waypointList = new List<Waypoint>();
        waypointList.Add(goAroundEndOfPath);

        aircraft.runwayUsing = "22";
        aircraft.runwayCrossing = "99C";
    }
}
