/*
 * Static helpers that shift a point on the x/z plane by a distance along a direction set by a
 * heading in degrees. Each pair computes x' = x - cos(h-90)·d and z' = z + sin(h-90)·d, which
 * equals x - sin(h)·d and z - cos(h)·d. The distance d comes from the per-type doorDistance table,
 * scaled by 0.9 for gate stops, or is a fixed 1500 for runway waypoints. X and Z are separate
 * calls, so a caller needs both with the same arguments to get one point.
 */
using UnityEngine;

public static class AdjustPositionByAngle
{
	public static float adjustInstantiationX(float xPos, AircraftType type, float heading)
	{
		// Heading 90 with an A320 (27): cos(0)=1 and sin(0)=0, so x drops by 27 and z is
		// unchanged.
		return xPos - Mathf.Cos((-90f + heading) * Mathf.Deg2Rad) * doorDistance(type);
	}

	public static float adjustInstantiationZ(float zPos, AircraftType type, float heading)
	{
		// Heading 0: sin(-90)=-1, so z drops by the full distance while x stays put.
		return zPos + Mathf.Sin((-90f + heading) * Mathf.Deg2Rad) * doorDistance(type);
	}

	public static float adjustGateStopX(float xPos, AircraftType type, float heading)
	{
		// The gate stop uses 90% of the instantiation offset, e.g. B737 32 → 28.8.
		return xPos - Mathf.Cos((-90f + heading) * Mathf.Deg2Rad) * doorDistance(type) * 0.9f;
	}

	public static float adjustGateStopZ(float zPos, AircraftType type, float heading)
	{
		return zPos + Mathf.Sin((-90f + heading) * Mathf.Deg2Rad) * doorDistance(type) * 0.9f;
	}

	public static float adjustWaypointX(float xPos, float runwayHeading)
	{
		// The offset is fixed and does not depend on aircraft type; heading 90 gives x - 1500.
		float waypointOffset = 1500f;
		return xPos - Mathf.Cos((-90f + runwayHeading) * Mathf.Deg2Rad) * waypointOffset;
	}

	public static float adjustWaypointZ(float zPos, float runwayHeading)
	{
		float waypointOffset = 1500f;
		return zPos + Mathf.Sin((-90f + runwayHeading) * Mathf.Deg2Rad) * waypointOffset;
	}

	/// <summary>
	/// Maps each listed type to a distance; any type not listed returns 0, so the adjust methods
	/// then give back the input unchanged.
	/// </summary>
	private static float doorDistance(AircraftType type)
	{
		float result = 0f;
		switch (type)
		{
		case AircraftType.MD11:
			result = 35f;
			break;
		case AircraftType.MD80:
			result = 27f;
			break;
		case AircraftType.A320:
			result = 27f;
			break;
		case AircraftType.A380:
			result = 53f;
			break;
		case AircraftType.B747:
			result = 45f;
			break;
		case AircraftType.B777:
			result = 45f;
			break;
		case AircraftType.B757:
			result = 41f;
			break;
		case AircraftType.B767:
			result = 35f;
			break;
		case AircraftType.B787:
			result = 36f;
			break;
		case AircraftType.DH8:
			result = 15f;
			break;
		case AircraftType.DH8C:
			result = 15f;
			break;
		case AircraftType.Concorde:
			result = 35f;
			break;
		case AircraftType.C172F:
			result = 8f;
			break;
		case AircraftType.CL215F:
			result = 15f;
			break;
		case AircraftType.DHC2F:
			result = 9f;
			break;
		case AircraftType.DHC3F:
			result = 10f;
			break;
		case AircraftType.DHC6F:
			result = 11f;
			break;
		case AircraftType.DC10:
			result = 35f;
			break;
		case AircraftType.DC6:
			result = 18f;
			break;
		case AircraftType.BER2:
			result = 11f;
			break;
		case AircraftType.GLF4:
			result = 11f;
			break;
		case AircraftType.SW4:
			result = 11f;
			break;
		case AircraftType.B737:
			result = 32f;
			break;
		}
		return result;
	}
}
