/*
 * Builds a go-around route holding one waypoint, the goAroundEndOfPath marker under Arr_09, with y
 * taken from the aircraft's elevation.
 */
using UnityEngine;

public class Path_BO_GoAround_09 : AircraftPath
{
    private Transform pathPoint;

    protected override void Awake()
    {
        base.Go();
        this.path = "Arr_09";
        this.pathPoint = GameObject.Find(this.path + "/goAroundEndOfPath").transform;
        this.goAroundEndOfPath = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);
        this.waypointList = new System.Collections.Generic.List<Waypoint>();
        this.waypointList.Add(this.goAroundEndOfPath);
        // Both runway labels receive the same 99C value.
        this.aircraft.runwayUsing = "99C";
        this.aircraft.runwayCrossing = "99C";
    }
}
