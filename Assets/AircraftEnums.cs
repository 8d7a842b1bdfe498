//Enums describing an aircraft and where it is in its flight (Aircraft, AircraftPath and the path classes).

public enum AircraftType
{
    /// <summary>
    /// AircraftPath gives C172F, CL215F, DHC2F, DHC3F and DHC6F a taxi speed of 8.
    /// </summary>
    A320, A330, A340, A380, B737, B747, B757, B767, B777, B787, BER2, C172F, CL215F, CL215L, Concorde,
    DC10, DC6, DH8, DH8C, DHC2F, DHC3F, DHC6F, GLF4, MD11, MD80, SW4
}

public enum FlightPhase
{
    downWind, baseLeg, final, flare, landingRoll, taxiIn, loading, requestingTaxi, taxiOut, taxiShort,
    pastHoldLine, takeoff, rotate, climbout, goAround, runwayChange, runwayExcursion, disabled, doomed
}

public enum ArrivalOrDeparture { arrival, departure }

public enum Instruction { holdShort, lineUp, takeoff, cross }

/// <summary>
/// Arrow waypoints flip between left and right; the takeoff roll sets down.
/// </summary>
public enum ArrowDirection { down, left, right }

public enum SpeedAdjustment { normal, faster, slower }
