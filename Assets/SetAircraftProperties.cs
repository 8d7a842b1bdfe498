/*
 * Fills an Aircraft's type-dependent figures and gives it an arrival or departure path component.
 * Both path choices start from arrivalRunways, the runway list of the current airport and traffic
 * pattern. Departures narrow that list by gate at Los Angeles, both drop runways in
 * GameManager.deniedRunways, and the chosen runway joined to a two-letter airport code selects the
 * AircraftPath subclass added to the aircraft's GameObject. The same lists, in the same order,
 * label the four panel buttons, so button N and runway choice N name the same runway. Kingston and
 * LaGuardia also choose between two aprons: by free gates for arrivals and by the aircraft's own
 * gate for departures.
 */
using System.Collections.Generic;
using UnityEngine;

//-------------------------------
// Per-type figures of an aircraft, the arrival path of a spawned aircraft, the departure path of every
// departure, and the runway labels of the aircraft panel buttons.

public static class SetAircraftProperties
{
    public static void setAircraftProperties(Aircraft ac)
    {
        // An aircraftType with no case here keeps whatever figures it already had. The two CL215
        // types get identical figures.
        switch (ac.aircraftType)
        {
            //                                      typeOfPlane normal  depart  accel  size  gateAngle
            case AircraftType.A320:     figures(ac, "A320",     150,    170,    6.5f,  38,   2); break;
            case AircraftType.A330:     figures(ac, "A330",     158,    178,    6f,    50,   4); break;
            case AircraftType.A340:     figures(ac, "A340",     160,    180,    5.5f,  52,   4); break;
            case AircraftType.A380:     figures(ac, "A380",     160,    180,    5f,    55,   7); break;
            case AircraftType.B737:     figures(ac, "B737",     152,    172,    6.5f,  38,   2); break;
            case AircraftType.B747:     figures(ac, "B747",     160,    180,    6f,    55,   6); break;
            case AircraftType.B757:     figures(ac, "B757",     155,    175,    7f,    42,   3); break;
            case AircraftType.B767:     figures(ac, "B767",     155,    176,    6f,    46,   4); break;
            case AircraftType.B777:     figures(ac, "B777",     158,    178,    5.5f,  52,   5); break;
            case AircraftType.B787:     figures(ac, "B787",     155,    176,    6f,    48,   4); break;
            case AircraftType.MD11:     figures(ac, "MD11",     162,    182,    5.5f,  52,   5); break;
            case AircraftType.MD80:     figures(ac, "MD80",     150,    170,    6.5f,  36,   1); break;
            case AircraftType.DC10:     figures(ac, "DC10",     160,    180,    5.5f,  50,   5); break;
            case AircraftType.Concorde: figures(ac, "CONCORDE", 175,    200,    8f,    36,   2); break;
            case AircraftType.GLF4:     figures(ac, "GLF4",     140,    165,    7f,    28,  -2); break;
            case AircraftType.DH8:      figures(ac, "DH8",      130,    150,    6f,    32,  -2); break;
            case AircraftType.DH8C:     figures(ac, "DH8C",     120,    140,    6f,    28,  -3); break;
            case AircraftType.SW4:      figures(ac, "SW4",      120,    140,    6f,    22,  -3); break;
            case AircraftType.DC6:      figures(ac, "DC6",      125,    140,    5f,    36,   0); break;
            case AircraftType.BER2:     figures(ac, "BER2",     130,    150,    6f,    32,   0); break;
            case AircraftType.CL215L:   figures(ac, "CL215",    100,    110,    4.5f,  30,   0); break;
            case AircraftType.CL215F:   figures(ac, "CL215",    100,    110,    4.5f,  30,   0); break;
            case AircraftType.DHC6F:    figures(ac, "DHC6",     95,     105,    4.5f,  22,   0); break;
            case AircraftType.DHC3F:    figures(ac, "DHC3",     85,     95,     4f,    20,   0); break;
            case AircraftType.DHC2F:    figures(ac, "DHC2",     75,     85,     4f,    17,   0); break;
            case AircraftType.C172F:    figures(ac, "C172",     80,     90,     4f,    15,   0); break;
        }

        // the default prefab of the spawn tables comes without an airline
        if (ac.airline == "test")
        {
            ac.airline = "BGT";
        }

        // parked until it is spawned (resetAircraft) or pushed back
        ac.speed = ac.speedAssigned = 0;
    }

    /// <summary>
    /// Derives the speed band and deceleration rates from normalSpeed. For an A320 (150): minSpeed
    /// 112.5, maxSpeed 187.5, and deceleration 6.5625 within 4.6875..13.125. A normalSpeed of 160
    /// gives exactly 7, 5 and 14.
    /// </summary>
    private static void figures(Aircraft ac, string typeOfPlane, float normalSpeed, float departureSpeed,
        float accelerationRate, float size, float gateAngle)
    {
        ac.typeOfPlane = typeOfPlane;
        ac.normalSpeed = ac.arrivalSpeed = normalSpeed;
        ac.minSpeed = normalSpeed * 0.75f;
        ac.maxSpeed = normalSpeed * 1.25f;
        ac.departureSpeed = departureSpeed;
        ac.accelerationRate = accelerationRate;
        ac.normalDecelerationRate = ac.decelerationRate = normalSpeed * 7f / 160f;
        ac.minDecelerationRate = normalSpeed * 5f / 160f;
        ac.maxDecelerationRate = normalSpeed * 14f / 160f;
        ac.conflictDistance = ac.bumpConflictDistance = size;
        ac.gateAngle = gateAngle;
    }

    // Runways of the traffic pattern, in the order of Aircraft.assignArrivalRunway(1..4).
    // Gibraltar, SanDiego and Dallas fly Boston's paths.
    private static List<string> arrivalRunways()
    {
        // Builds a new list on every call, so callers can trim it with GetRange or RemoveAll
        // without changing the tables. Index 0 is runway 1. Each airport lists the same number of
        // runways in both patterns.
        bool patternA = GameManager.trafficPattern == GameManager.TrafficPattern.PatternA;
        switch (GameManager.airport)
        {
            case Airport.KingstonJamaica: return new List<string>(patternA ? new[] { "30" } : new[] { "12" });
            case Airport.Castlegar: return new List<string>(patternA ? new[] { "33" } : new[] { "15" });
            case Airport.TorontoIsland: return new List<string>(patternA ? new[] { "15", "06", "08" } : new[] { "33", "24", "26" });
            case Airport.RockyMountain: return new List<string>(patternA ? new[] { "21", "12L", "12R" } : new[] { "03", "30L", "30R" });
            case Airport.LosAngeles: return new List<string>(patternA ? new[] { "25L", "25R", "24L", "24R" } : new[] { "07R", "07L", "06R", "06L" });
            case Airport.LaGuardia: return new List<string>(patternA ? new[] { "22", "31" } : new[] { "04", "13" });
            case Airport.Vancouver: return new List<string>(patternA ? new[] { "27", "35" } : new[] { "09", "17" });
            case Airport.Seattle: return new List<string>(patternA ? new[] { "34L", "34C", "34R" } : new[] { "16L", "16C", "16R" });
            // Every airport without its own case, Boston included, gets this list.
            default: return new List<string>(patternA ? new[] { "32", "33L", "27" } : new[] { "04L", "04R", "09" });
        }
    }

    // Runways the aircraft can depart from: in Los Angeles' 24/25 pattern gates 1-3 only reach the 24s, gates 7-9 the 25s.
    private static List<string> departureRunways(Aircraft ac)
    {
        // Example in Pattern A: gate 2 keeps 24L and 24R, gate 8 keeps 25L and 25R, and gates 4-6
        // keep all four. The list never empties here, since no gate is both at most 3 and at least
        // 7.
        List<string> runways = arrivalRunways();
        if (GameManager.airport == Airport.LosAngeles && GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
        {
            if (ac.gate <= 3)
            {
                runways.RemoveAll(r => r.StartsWith("25"));
            }
            if (ac.gate >= 7)
            {
                runways.RemoveAll(r => r.StartsWith("24"));
            }
        }
        return withoutDenied(runways);
    }

    // The runways closed in ChooseTrafficPattern, unless that closes them all.
    private static List<string> withoutDenied(List<string> runways)
    {
        // Example: with 32 and 27 denied, Boston's Pattern A leaves only 33L. With all three
        // denied, the full list comes back unchanged, so a non-empty input never yields an empty
        // result.
        List<string> open = runways.FindAll(r => !GameManager.deniedRunways.Contains(r));
        return open.Count > 0 ? open : runways;
    }

    private static string airportCode()
    {
        // Gives the prefix of the switch keys in setArrivalPath and setDeparturePath. The default
        // "BO" pairs with the default list of arrivalRunways, so any other airport selects
        // Boston's path classes.
        switch (GameManager.airport)
        {
            case Airport.KingstonJamaica: return "KJ";
            case Airport.Castlegar: return "CG";
            case Airport.TorontoIsland: return "TO";
            case Airport.RockyMountain: return "RM";
            case Airport.LosAngeles: return "LA";
            case Airport.LaGuardia: return "LG";
            case Airport.Vancouver: return "VH";
            case Airport.Seattle: return "SE";
            default: return "BO";
        }
    }

    // Kingston's south apron (gates 6-7) and LaGuardia's east apron (gates 6-9) take an arrival in proportion to their free gates.
    private static bool secondApron()
    {
        // Gate N is taken[N-1]. Gate 5 counts toward neither apron, and at Kingston gates 8 and 9
        // are not read.
        bool[] taken = { GateManager.gate1.taken, GateManager.gate2.taken, GateManager.gate3.taken, GateManager.gate4.taken,
            GateManager.gate5.taken, GateManager.gate6.taken, GateManager.gate7.taken, GateManager.gate8.taken, GateManager.gate9.taken };
        int last = GameManager.airport == Airport.KingstonJamaica ? 7 : 9;
        int first = 0;
        int second = 0;
        for (int i = 1; i <= last; i++)
        {
            if (!taken[i - 1] && i <= 4)
            {
                first++;
            }
            if (!taken[i - 1] && i >= 6)
            {
                second++;
            }
        }
        // Random.Range with int bounds excludes the upper bound, so the draw is uniform over
        // 0..first+second-1 and the second apron wins with chance second/(first+second). Example
        // at LaGuardia: 2 free of gates 1-4 and 3 free of gates 6-9 give a draw of 0..4, where 2,
        // 3 or 4 pick the east apron, 3 chances in 5. With no free gate at all the result is
        // false.
        return first + second > 0 && Random.Range(0, first + second) >= first;
    }

    public static void setArrivalPath(Aircraft ac)
    {
        List<string> runways = arrivalRunways();
        // Only the first numArrivalRunways of the pattern's list are eligible, capped at the list
        // length, before denied runways are dropped. Example: Seattle in Pattern A with two
        // arrival runways leaves 34L and 34C. Picking a runway on the next line expects at least
        // one.
        runways = withoutDenied(runways.GetRange(0, Mathf.Min(ac.airportScript.numArrivalRunways, runways.Count)));
        string runway = runways[Random.Range(0, runways.Count)];

        GameObject g = ac.gameObject;
        // Drawn for every arrival, but only the Kingston cases and LaGuardia's 22, 04 and 13 read
        // it.
        bool second = secondApron();
        // Example: Los Angeles with runway 24R switches on "LA24R".
        switch (airportCode() + runway)
        {
            case "KJ30": ac.aircraftPath = second ? (AircraftPath)g.AddComponent<Path_KJ_Arr_30_S>() : g.AddComponent<Path_KJ_Arr_30_N>(); break;
            case "KJ12": ac.aircraftPath = second ? (AircraftPath)g.AddComponent<Path_KJ_Arr_12_S>() : g.AddComponent<Path_KJ_Arr_12_N>(); break;
            case "CG33": ac.aircraftPath = g.AddComponent<Path_CG_Arr_34>(); break;
            case "CG15": ac.aircraftPath = g.AddComponent<Path_CG_Arr_16>(); break;
            case "TO15": ac.aircraftPath = g.AddComponent<Path_TO_Arr_15>(); break;
            case "TO06": ac.aircraftPath = g.AddComponent<Path_TO_Arr_06>(); break;
            case "TO08": ac.aircraftPath = g.AddComponent<Path_TO_Arr_08>(); break;
            case "TO33": ac.aircraftPath = g.AddComponent<Path_TO_Arr_33>(); break;
            case "TO24": ac.aircraftPath = g.AddComponent<Path_TO_Arr_24>(); break;
            case "TO26": ac.aircraftPath = g.AddComponent<Path_TO_Arr_26>(); break;
            case "RM21": ac.aircraftPath = g.AddComponent<Path_RM_Arr_21>(); break;
            case "RM12L": ac.aircraftPath = g.AddComponent<Path_RM_Arr_12L>(); break;
            case "RM12R": ac.aircraftPath = g.AddComponent<Path_RM_Arr_12R>(); break;
            case "RM03": ac.aircraftPath = g.AddComponent<Path_RM_Arr_03>(); break;
            case "RM30L": ac.aircraftPath = g.AddComponent<Path_RM_Arr_30L>(); break;
            case "RM30R": ac.aircraftPath = g.AddComponent<Path_RM_Arr_30R>(); break;
            case "LA25L": ac.aircraftPath = g.AddComponent<Path_LA_Arr_25L>(); break;
            case "LA25R": ac.aircraftPath = g.AddComponent<Path_LA_Arr_25R>(); break;
            case "LA24L": ac.aircraftPath = g.AddComponent<Path_LA_Arr_24L>(); break;
            case "LA24R": ac.aircraftPath = g.AddComponent<Path_LA_Arr_24R>(); break;
            case "LA07R": ac.aircraftPath = g.AddComponent<Path_LA_Arr_07R>(); break;
            case "LA07L": ac.aircraftPath = g.AddComponent<Path_LA_Arr_07L>(); break;
            case "LA06R": ac.aircraftPath = g.AddComponent<Path_LA_Arr_06R>(); break;
            case "LA06L": ac.aircraftPath = g.AddComponent<Path_LA_Arr_06L>(); break;
            case "LG22": ac.aircraftPath = second ? (AircraftPath)g.AddComponent<Path_LG_Arr_22E>() : g.AddComponent<Path_LG_Arr_22W>(); break;
            case "LG31": ac.aircraftPath = g.AddComponent<Path_LG_Arr_31W>(); break;
            case "LG04": ac.aircraftPath = second ? (AircraftPath)g.AddComponent<Path_LG_Arr_04E>() : g.AddComponent<Path_LG_Arr_04W>(); break;
            case "LG13": ac.aircraftPath = second ? (AircraftPath)g.AddComponent<Path_LG_Arr_13E>() : g.AddComponent<Path_LG_Arr_13W>(); break;
            case "VH27": ac.aircraftPath = g.AddComponent<Path_VH_Arr_27>(); break;
            case "VH35": ac.aircraftPath = g.AddComponent<Path_VH_Arr_35>(); break;
            case "VH09": ac.aircraftPath = g.AddComponent<Path_VH_Arr_09>(); break;
            case "VH17": ac.aircraftPath = g.AddComponent<Path_VH_Arr_17>(); break;
            case "SE34L": ac.aircraftPath = g.AddComponent<Path_SE_Arr_34L>(); break;
            case "SE34C": ac.aircraftPath = g.AddComponent<Path_SE_Arr_34C>(); break;
            case "SE34R": ac.aircraftPath = g.AddComponent<Path_SE_Arr_34R>(); break;
            case "SE16L": ac.aircraftPath = g.AddComponent<Path_SE_Arr_16L>(); break;
            case "SE16C": ac.aircraftPath = g.AddComponent<Path_SE_Arr_16C>(); break;
            case "SE16R": ac.aircraftPath = g.AddComponent<Path_SE_Arr_16R>(); break;
            case "BO32": ac.aircraftPath = g.AddComponent<Path_BO_Arr_32>(); break;
            case "BO33L": ac.aircraftPath = g.AddComponent<Path_BO_Arr_33L>(); break;
            case "BO27": ac.aircraftPath = g.AddComponent<Path_BO_Arr_27>(); break;
            case "BO04L": ac.aircraftPath = g.AddComponent<Path_BO_Arr_04L>(); break;
            case "BO04R": ac.aircraftPath = g.AddComponent<Path_BO_Arr_04R>(); break;
            case "BO09": ac.aircraftPath = g.AddComponent<Path_BO_Arr_09>(); break;
        }

        // Enter the circuit on the left or right downwind, outbound of its downwind point, at circuit height.
        AircraftPath path = ac.aircraftPath;
        bool left = Random.value < 0.5f;
        Waypoint downwind = left ? path.ld : path.rd;
        Waypoint baseTurn = left ? path.lb : path.rb;
        // Horizontal unit vector from the base-turn point toward the downwind point. The aircraft
        // starts 3000 units further along it, on the far side of the downwind point from the base
        // turn, so it reaches the downwind point before the base turn.
        Vector3 outbound = new Vector3(downwind.x - baseTurn.x, 0, downwind.z - baseTurn.z).normalized;
        // Vancouver's circuit is flown lower than the other airports'.
        float altitude = GameManager.airport == Airport.Vancouver ? 480 : 800;

        ac.transform.position = new Vector3(downwind.x, altitude, downwind.z) + outbound * 3000;
        // Atan2(x, z) measures the heading from +z toward +x. Negating outbound points the nose
        // back at the downwind point, and 57.3 converts radians to degrees. The result passes
        // through path.fixDegrees and becomes both the current and the assigned heading.
        ac.heading = ac.headingAssigned = path.fixDegrees(Mathf.Atan2(-outbound.x, -outbound.z) * 57.3f);
        ac.transform.rotation = Quaternion.Euler(0, ac.heading, 0);

        // All six circuit points are removed wherever the path class put them. The chosen side's
        // downwind, base and final-base points then go to the front of the list, so they come
        // first and the other side's points are no longer in it.
        path.waypointList.RemoveAll(w => w == path.ld || w == path.lb || w == path.finalLb
                                         || w == path.rd || w == path.rb || w == path.finalRb);
        path.waypointList.InsertRange(0, left ? new[] { path.ld, path.lb, path.finalLb } : new[] { path.rd, path.rb, path.finalRb });
        ac.flightPhase = FlightPhase.downWind;
    }

    // Called by Aircraft.assignTaxi(dr) after departureRunway = dr (1..4, the runway button A..D).
    public static void setDeparturePath(Aircraft ac)
    {
        List<string> runways = departureRunways(ac);
        // departureRunway 1..4 wraps over the open runways the same way fillButtons wraps its
        // labels, so the button pressed and the runway used agree. Example: two open runways and
        // button C (3) give index 2 % 2 = 0, the first runway.
        string runway = runways[(ac.departureRunway - 1) % runways.Count];

        // Any existing path is marked inactive, its waypoints are cleared and it is destroyed
        // before the new component is added.
        if (ac.aircraftPath != null)
        {
            ac.aircraftPath.inactive = true;
            ac.aircraftPath.waypointList.Clear();
            ac.aircraftPath.destroyPath();
        }

        GameObject g = ac.gameObject;
        // Unlike arrivals, the apron here comes from the gate the aircraft occupies, not from a
        // random draw.
        bool second = ac.gate >= 6;    // Kingston's south, LaGuardia's east apron
        switch (airportCode() + runway)
        {
            case "KJ30": ac.aircraftPath = second ? (AircraftPath)g.AddComponent<Path_KJ_Dep_30_S>() : g.AddComponent<Path_KJ_Dep_30_N>(); break;
            case "KJ12": ac.aircraftPath = second ? (AircraftPath)g.AddComponent<Path_KJ_Dep_12_S>() : g.AddComponent<Path_KJ_Dep_12_N>(); break;
            // At Castlegar an aircraft with fireFighter set gets the _F departure variant of
            // either runway.
            case "CG33": ac.aircraftPath = ac.fireFighter ? (AircraftPath)g.AddComponent<Path_CG_Dep_34_F>() : g.AddComponent<Path_CG_Dep_34>(); break;
            case "CG15": ac.aircraftPath = ac.fireFighter ? (AircraftPath)g.AddComponent<Path_CG_Dep_16_F>() : g.AddComponent<Path_CG_Dep_16>(); break;
            case "TO15": ac.aircraftPath = g.AddComponent<Path_TO_Dep_15>(); break;
            case "TO06": ac.aircraftPath = g.AddComponent<Path_TO_Dep_06>(); break;
            case "TO08": ac.aircraftPath = g.AddComponent<Path_TO_Dep_08>(); break;
            case "TO33": ac.aircraftPath = g.AddComponent<Path_TO_Dep_33>(); break;
            case "TO24": ac.aircraftPath = g.AddComponent<Path_TO_Dep_24>(); break;
            case "TO26": ac.aircraftPath = g.AddComponent<Path_TO_Dep_26>(); break;
            case "RM21": ac.aircraftPath = g.AddComponent<Path_RM_Dep_21>(); break;
            case "RM12L": ac.aircraftPath = g.AddComponent<Path_RM_Dep_12L>(); break;
            case "RM12R": ac.aircraftPath = g.AddComponent<Path_RM_Dep_12R>(); break;
            case "RM03": ac.aircraftPath = g.AddComponent<Path_RM_Dep_03>(); break;
            case "RM30L": ac.aircraftPath = g.AddComponent<Path_RM_Dep_30L>(); break;
            case "RM30R": ac.aircraftPath = g.AddComponent<Path_RM_Dep_30R>(); break;
            case "LA25L": ac.aircraftPath = g.AddComponent<Path_LA_Dep_25L>(); break;
            case "LA25R": ac.aircraftPath = g.AddComponent<Path_LA_Dep_25R>(); break;
            case "LA24L": ac.aircraftPath = g.AddComponent<Path_LA_Dep_24L>(); break;
            case "LA24R": ac.aircraftPath = g.AddComponent<Path_LA_Dep_24R>(); break;
            case "LA07R": ac.aircraftPath = g.AddComponent<Path_LA_Dep_07R>(); break;
            case "LA07L": ac.aircraftPath = g.AddComponent<Path_LA_Dep_07L>(); break;
            case "LA06R": ac.aircraftPath = g.AddComponent<Path_LA_Dep_06R>(); break;
            case "LA06L": ac.aircraftPath = g.AddComponent<Path_LA_Dep_06L>(); break;
            case "LG22": ac.aircraftPath = second ? (AircraftPath)g.AddComponent<Path_LG_Dep_22E>() : g.AddComponent<Path_LG_Dep_22W>(); break;
            case "LG31": ac.aircraftPath = second ? (AircraftPath)g.AddComponent<Path_LG_Dep_31E>() : g.AddComponent<Path_LG_Dep_31W>(); break;
            case "LG04": ac.aircraftPath = second ? (AircraftPath)g.AddComponent<Path_LG_Dep_04E>() : g.AddComponent<Path_LG_Dep_04W>(); break;
            case "LG13": ac.aircraftPath = second ? (AircraftPath)g.AddComponent<Path_LG_Dep_13E>() : g.AddComponent<Path_LG_Dep_13W>(); break;
            case "VH27": ac.aircraftPath = g.AddComponent<Path_VH_Dep_27>(); break;
            case "VH35": ac.aircraftPath = g.AddComponent<Path_VH_Dep_35>(); break;
            case "VH09": ac.aircraftPath = g.AddComponent<Path_VH_Dep_09>(); break;
            case "VH17": ac.aircraftPath = g.AddComponent<Path_VH_Dep_17>(); break;
            case "SE34L": ac.aircraftPath = g.AddComponent<Path_SE_Dep_34L>(); break;
            case "SE34C": ac.aircraftPath = g.AddComponent<Path_SE_Dep_34C>(); break;
            case "SE34R": ac.aircraftPath = g.AddComponent<Path_SE_Dep_34R>(); break;
            case "SE16L": ac.aircraftPath = g.AddComponent<Path_SE_Dep_16L>(); break;
            case "SE16C": ac.aircraftPath = g.AddComponent<Path_SE_Dep_16C>(); break;
            case "SE16R": ac.aircraftPath = g.AddComponent<Path_SE_Dep_16R>(); break;
            case "BO32": ac.aircraftPath = g.AddComponent<Path_BO_Dep_32>(); break;
            case "BO33L": ac.aircraftPath = g.AddComponent<Path_BO_Dep_33L>(); break;
            case "BO27": ac.aircraftPath = g.AddComponent<Path_BO_Dep_27>(); break;
            case "BO04L": ac.aircraftPath = g.AddComponent<Path_BO_Dep_04L>(); break;
            case "BO04R": ac.aircraftPath = g.AddComponent<Path_BO_Dep_04R>(); break;
            case "BO09": ac.aircraftPath = g.AddComponent<Path_BO_Dep_09>(); break;
        }
    }

    // Panel_RequestingTaxi: button A..D is departure runway 1..4 (setDeparturePath), repeated when fewer are open.
    public static void setRequestingTaxiButtons(Aircraft ac)
    {
        // Uses the same gate- and denial-filtered list as setDeparturePath, so each label names
        // the runway that button's number selects.
        fillButtons(ac, departureRunways(ac));
    }

    // Panel_RunwayChange: button A..D is Aircraft.assignArrivalRunway(1..4).
    public static void setRunwayChangeButtons(Aircraft ac)
    {
        // The labels come from the full pattern list, without the numArrivalRunways cap or the
        // denied-runway filter that setArrivalPath applies.
        fillButtons(ac, arrivalRunways());
    }

    private static void fillButtons(Aircraft ac, List<string> runways)
    {
        // Labels wrap modulo the list length: with three runways, button D repeats the first, and
        // with one runway all four buttons show it. runways must hold at least one entry.
        ac.buttonAContent = "RUNWAY " + runways[0];
        ac.buttonBContent = "RUNWAY " + runways[1 % runways.Count];
        ac.buttonCContent = "RUNWAY " + runways[2 % runways.Count];
        ac.buttonDContent = "RUNWAY " + runways[3 % runways.Count];
    }
}
