using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Go-around path for runway 17. It holds one waypoint, goAroundEndOfPath, read from Arr_17 at the
/// aircraft's current elevation.
/// </summary>
public class Path_VH_GoAround_17 : AircraftPath {

    Transform pathPoint;

    protected override void Awake () {
        base.Go ();
        path = "Arr_17";

        // Set waypoints
        pathPoint = GameObject.Find (path + "/goAroundEndOfPath").transform;
        goAroundEndOfPath = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        
        // Build waypoint list in order
        waypointList = new List<Waypoint> ();
        waypointList.Add(goAroundEndOfPath);

        // Assign runway using and runway crossing
        aircraft.runwayUsing = "17";
        aircraft.runwayCrossing = "99C";
    }

}
