/*
 * Sets up a go-around from runway 12R. Awake builds a one-entry waypoint list holding only the
 * "Arr_12R/goAroundEndOfPath" point, at aircraft.elevation.
 */
using UnityEngine;
using System.Collections.Generic;

public class Path_RM_GoAround_12R : AircraftPath
{
    private Transform pathPoint;

    protected override void Awake()
    {
        base.Go();
        path = "Arr_12R";

        pathPoint = GameObject.Find(path + "/goAroundEndOfPath").transform;
        goAroundEndOfPath = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        waypointList = new List<Waypoint>();
        waypointList.Add(goAroundEndOfPath);

        aircraft.runwayUsing = "12R";
        aircraft.runwayCrossing = "99C";
    }
}
