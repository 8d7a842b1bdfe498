/*
 * Gives a go-around on 07R a one-point route. After Go(), Awake turns Arr_07R/goAroundEndOfPath
 * into a Waypoint at aircraft.elevation and sets runwayUsing 07R, runwayCrossing 99C.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_LA_GoAround_07R : AircraftPath
{
	private Transform pathPoint;

	protected override void Awake()
	{
		Go();
		path = "Arr_07R";
		pathPoint = GameObject.Find(path + "/goAroundEndOfPath").transform;
		goAroundEndOfPath = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		waypointList = new List<Waypoint>();
		waypointList.Add(goAroundEndOfPath);
		aircraft.runwayUsing = "07R";
		aircraft.runwayCrossing = "99C";
	}
}
