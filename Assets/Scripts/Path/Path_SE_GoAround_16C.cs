using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Go-around path with one waypoint, taken from the Arr_16C group, which must hold an active
/// goAroundEndOfPath. Its height comes from aircraft.elevation.
/// </summary>
public class Path_SE_GoAround_16C : AircraftPath{

    Transform pathPoint;

    protected override void Awake() {
        base.Go();
        path = "Arr_16C";
        
        //create all waypoints unique to this flight path
        pathPoint = GameObject.Find(path + "/goAroundEndOfPath").transform;
        goAroundEndOfPath = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        //Create waypoint list for this path and assign any generic waypoints to be used in order
        waypointList = new List<Waypoint>();

        //Flight plans unique to this path
        waypointList.Add(goAroundEndOfPath);
        aircraft.runwayUsing = "99C";
        aircraft.runwayCrossing = "99C";
    }
}
