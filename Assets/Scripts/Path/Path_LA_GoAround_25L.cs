/*
 * Gives a go-around on 25L a one-point route. After Go(), Awake turns Arr_25L/goAroundEndOfPath
 * into a Waypoint at aircraft.elevation and sets runwayUsing 25L, runwayCrossing 99C.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_LA_GoAround_25L : AircraftPath
{
	private Transform pathPoint;

	protected override void Awake()
	{
		Go();
		path = "Arr_25L";
		pathPoint = GameObject.Find(path + "/goAroundEndOfPath").transform;
		goAroundEndOfPath = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		waypointList = new List<Waypoint>();
		waypointList.Add(goAroundEndOfPath);
		aircraft.runwayUsing = "25L";
		aircraft.runwayCrossing = "99C";
	}
}
