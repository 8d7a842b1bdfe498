/*
 * Moves one aircraft along a route of waypoints each frame and fires one-shot events as it passes
 * named points. Update runs three steps in a fixed order: directActivePoint steers toward the head
 * of waypointList and may drop it, activePointHitTest sets the shared detectionDistance and pops
 * the head once the aircraft is inside that box, and waypointEventsHitTest tests every named
 * Waypoint field against the same box. On a first hit, each named point is marked expired and
 * changes the aircraft's flight phase, speed, heading, gate, emergency or score. Nearly all state
 * is written onto the Aircraft component on the same GameObject. Go fills in the references that
 * Update relies on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Needs an Aircraft component on the same GameObject, a scene object named "main" carrying Main,
/// and a child named "radar" under the aircraft. Awake, addGateWaypoints, checkForCone and
/// setFlightPhase are empty virtual methods in this class.
/// </summary>
public class AircraftPath : MonoBehaviour
{
    /// <summary>
    /// When true, Update returns at once, so no steering, waypoint popping or event firing happens
    /// on that frame.
    /// </summary>
    public bool inactive;
    /// <summary>
    /// Multiplier that turns the radian result of Math.Atan2 into degrees; 57.3 is a rounded value
    /// of 180 divided by pi, so bearings carry a small scale error (pi radians gives about 180.01).
    /// </summary>
    public float MATH180DIVPI = 57.3f;
    /// <summary>
    /// Half-width of the square capture box used by every hit test. activePointHitTest recomputes
    /// it on every active frame, so this initial 40 only matters before the first Update, and
    /// changes made inside waypointEventsHitTest last only for the rest of that frame.
    /// </summary>
    public float detectionDistance = 40f;
    /// <summary>
    /// Scales the aircraft's speed into the capture radii used by directActivePoint: steering stops
    /// at speed × coneOfAmbiguity, and off-nose points are dropped inside 1.5 times that.
    /// </summary>
    public float coneOfAmbiguity = 2f;
    /// <summary>
    /// Filled by Go from the same GameObject; every method below reads or writes it, so it must be
    /// set before any active Update.
    /// </summary>
    public Aircraft aircraft;
    public Main main;
    /// <summary>
    /// Heading in degrees that Go copies onto the aircraft and that the delayDeceleration event
    /// forces as both heading and assigned heading during flare or landing roll.
    /// </summary>
    public float runwayAlignment = 360f;
    /// <summary>
    /// Ordered route. Index 0 is the active point that is steered toward and popped; the list must
    /// be non-null, because directActivePoint reads Count on every active frame.
    /// </summary>
    public List<Waypoint> waypointList;
    public string path;
    /// <summary>
    /// The "radar" child of the aircraft. It is hidden when the aircraft flares at the threshold
    /// and shown again at rotation.
    /// </summary>
    public GameObject radarBlip;
    /// <summary>
    /// Last heading assigned while the active point was still outside the cone. Once the aircraft
    /// is inside speed × coneOfAmbiguity, this value is held instead of re-aiming at a point that
    /// is now too close to track.
    /// </summary>
    private float headingHoldInsideCone;

    #region waypoints

    /// <summary>
    /// Each named waypoint is tested by waypointEventsHitTest using only its x, z (and y where
    /// altitude is assigned) plus its expired flag. Once expired is true, that point's event block
    /// never runs again for this aircraft.
    /// </summary>
    public Waypoint outer1 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint outer2 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint outer3 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint outer4 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint outer5 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint outer6 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint outer7 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint outer8 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint outer9 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint outer10 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint outer11 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint outer12 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint outer13 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint outer14 = new Waypoint(0f, 0f, 0f, "");
    
    public Waypoint inner1 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint inner2 = new Waypoint(0f, 0f, 0f, "");

    /// <summary>
    /// ld and rd (with lb, rb and finalLb, finalRb) form the two circuit sides that
    /// addNearestCircuitPointsToList picks between. Reaching ld or rd sets baseLeg; reaching
    /// finalLb or finalRb sets final.
    /// </summary>
    public Waypoint ld = new Waypoint(0f, 0f, 0f, "");

    public Waypoint lb = new Waypoint(0f, 0f, 0f, "");

    public Waypoint rd = new Waypoint(0f, 0f, 0f, "");

    public Waypoint rb = new Waypoint(0f, 0f, 0f, "");

    public Waypoint finalLb = new Waypoint(0f, 0f, 0f, "");

    public Waypoint finalRb = new Waypoint(0f, 0f, 0f, "");

    /// <summary>
    /// final, final2 and final3 form a chain. Hitting each one snaps the aircraft's yaw to a fresh
    /// bearing, and threshold decides between flare and go-around.
    /// </summary>
    public Waypoint final = new Waypoint(0f, 0f, 0f, "");

    public Waypoint final2 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint final3 = new Waypoint(0f, 0f, 0f, "");

    /// <summary>
    /// Only tested while flightPhase is final. The aircraft's height at the moment of capture
    /// chooses flare (at or below 45), go-around (at or below 200), or no change above that.
    /// </summary>
    public Waypoint threshold = new Waypoint(0f, 0f, 0f, "");

    public Waypoint delayDeceleration = new Waypoint(0f, 0f, 0f, "");

    public Waypoint decelerateForExit = new Waypoint(0f, 0f, 0f, "");

    public Waypoint exit = new Waypoint(0f, 0f, 0f, "");

    public Waypoint makeAircraftATaxiShort = new Waypoint(0f, 0f, 0f, "");

    public Waypoint makeAircraftATaxiShort2 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint parkingQueue = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateBank1 = new Waypoint(0f, 0f, 0f, "");
    
    public Waypoint gateBank2 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateBank3 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign1 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign2 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign3 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign4 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign5 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign6 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign7 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign8 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign9 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign10 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign11 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign12 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign1B = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign2B = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign3B = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign4B = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign5B = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign6B = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign7B = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign8B = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign9B = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign10B = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign11B = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateAlign12B = new Waypoint(0f, 0f, 0f, "");

    /// <summary>
    /// Gate stop points use a looser altitude test (y no more than elevation + 10) than the other
    /// ground points. Any one of them stops the aircraft and reports arrival at the gate, whatever
    /// gate number is assigned.
    /// </summary>
    public Waypoint gateStop1 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateStop2 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateStop3 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateStop4 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateStop5 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateStop6 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateStop7 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateStop8 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateStop9 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateStop10 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateStop11 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint gateStop12 = new Waypoint(0f, 0f, 0f, "");
    
    /// <summary>
    /// Pushback stop points react only for departures. Any one of them frees the aircraft's gate,
    /// and while any of the twelve is unexpired, activePointHitTest may widen the capture box for
    /// some types.
    /// </summary>
    public Waypoint pushbackStop1 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint pushbackStop2 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint pushbackStop3 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint pushbackStop4 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint pushbackStop5 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint pushbackStop6 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint pushbackStop7 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint pushbackStop8 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint pushbackStop9 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint pushbackStop10 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint pushbackStop11 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint pushbackStop12 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint apronTurn1 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint apronTurn2 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint apronTurn3 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint apronTurn4 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint holdShortLine = new Waypoint(0f, 0f, 0f, "");

    public Waypoint pastHoldShortLine = new Waypoint(0f, 0f, 0f, "");

    public Waypoint turnToLineUp = new Waypoint(0f, 0f, 0f, "");

    public Waypoint lineUp = new Waypoint(0f, 0f, 0f, "");

    public Waypoint accelerate = new Waypoint(0f, 0f, 0f, "");

    /// <summary>
    /// rotate_s, rotate_m and rotate_l are successive rotation points. Certain types rotate at
    /// rotate_s, and each rotation expires the later points so the aircraft rotates only once.
    /// </summary>
    public Waypoint rotate_s = new Waypoint(0f, 0f, 0f, "");

    public Waypoint rotate_m = new Waypoint(0f, 0f, 0f, "");

    public Waypoint rotate_l = new Waypoint(0f, 0f, 0f, "");

    public Waypoint turn1 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint turn2 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint turn3 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint turn4 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint turn5 = new Waypoint(0f, 0f, 0f, "");

    /// <summary>
    /// holdForOther points stop the aircraft only when its instruction is holdShort. The matching
    /// pastHoldForOther points fire only in taxiShort and move the aircraft out of that phase or
    /// re-arm holdShort.
    /// </summary>
    public Waypoint holdForOther = new Waypoint(0f, 0f, 0f, "");

    public Waypoint pastHoldForOther = new Waypoint(0f, 0f, 0f, "");

    public Waypoint holdForOther1 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint pastHoldForOther1 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint holdForOther2 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint pastHoldForOther2 = new Waypoint(0f, 0f, 0f, "");
    
    public Waypoint holdForOther3 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint pastHoldForOther3 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint departureTurn = new Waypoint(0f, 0f, 0f, "");

    public Waypoint endOfPath=new Waypoint(0f, 0f, 0f, "");

    public Waypoint endOfPath1 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint endOfPath2 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint goAroundEndOfPath = new Waypoint(0f, 0f, 0f, "");

    public Waypoint crosswind = new Waypoint(0f, 0f, 0f, "");

    public Waypoint downwind = new Waypoint(0f, 0f, 0f, "");

    public Waypoint drop = new Waypoint(0f, 0f, 0f, "");

    public Waypoint arrive = new Waypoint(0f, 0f, 0f, "");

    public Waypoint decelerateForExit_early = new Waypoint(0f, 0f, 0f, "");

    public Waypoint exit_early = new Waypoint(0f, 0f, 0f, "");

    public Waypoint makeAircraftATaxiShort_early = new Waypoint(0f, 0f, 0f, "");

    public Waypoint holdForOther_early = new Waypoint(0f, 0f, 0f, "");

    public Waypoint pastHoldForOther_early = new Waypoint(0f, 0f, 0f, "");

    public Waypoint turn1_early = new Waypoint(0f, 0f, 0f, "");

    public Waypoint turn2_early = new Waypoint(0f, 0f, 0f, "");

    /// <summary>
    /// Arrow direction points flip a shared arrow state stored on airportScript, so one aircraft
    /// passing a point changes the arrow that every other aircraft reads.
    /// </summary>
    public Waypoint changeArrowDirection1 = new Waypoint(0f, 0f, 0f, "");
    public Waypoint changeArrowDirection2 = new Waypoint(0f, 0f, 0f, "");
    public Waypoint changeArrowDirection3 = new Waypoint(0f, 0f, 0f, "");
    public Waypoint changeArrowDirection4 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint changeArrowDirection5 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint changeArrowDirection6 = new Waypoint(0f, 0f, 0f, "");

    public Waypoint changeArrowDirectionDown = new Waypoint(0f, 0f, 0f, "");

    #endregion

    /// <summary>
    /// Empty here and virtual, so overriding it adds startup behaviour without affecting Go.
    /// </summary>
    protected virtual void Awake()
    {
    }

    /// <summary>
    /// Sets up the references that Update uses. Until this has run, an active Update dereferences a
    /// null aircraft and throws. GameObject.Find returns null when no object is named "main", and
    /// transform.Find returns null when there is no "radar" child, so either case throws here.
    /// </summary>
    protected virtual void Go()
    {
        main = GameObject.Find("main").GetComponent<Main>();
        aircraft = GetComponent<Aircraft>();
        // Pushes this path's runway alignment onto the aircraft so both components hold the same
        // value.
        this.aircraft.runwayAlignment = this.runwayAlignment;
        radarBlip = aircraft.transform.Find("radar").gameObject;
    }

    /// <summary>
    /// Runs once per frame. The order matters: steering may drop the head waypoint first, then
    /// activePointHitTest sets detectionDistance and may pop another, and only then do the
    /// named-point events read that detectionDistance.
    /// </summary>
    protected virtual void Update()
    {
        if (inactive)
        {
            return;
        }

        // Because a waypoint removed here is gone before the next call, activePointHitTest on the
        // same frame tests the new head of the list.
        directActivePoint();
        activePointHitTest();
        waypointEventsHitTest();
    }

    /// <summary>
    /// Turns the head of waypointList into an assigned heading and altitude, and drops the head
    /// when it can no longer be reached cleanly. Bearing is Atan2(dx, dz) in degrees, measured
    /// clockwise from +z: dx 10, dz 0 gives 90; dx -10, dz 0 gives -90, which fixDegrees turns into
    /// 270. With speed 10 and coneOfAmbiguity 2, a point 25 away with a heading error of 30 is
    /// dropped, one 25 away with an error of 10 is steered toward, and one 15 away with an error of
    /// 10 is held and then dropped.
    /// </summary>
    public void directActivePoint()
    {
        float headingError = 0f;
        // Skips steering when the list is empty or the aircraft is parked. The excursion override
        // and the heading wrap below still run in both cases.
        if ((this.waypointList.Count > 0 && this.aircraft.parked == false))
        {
            float dx = this.waypointList[0].x - base.gameObject.transform.position.x;
            float dz = this.waypointList[0].z - base.gameObject.transform.position.z;
            float bearing = (float)Math.Atan2(dx, dz);
            bearing *= this.MATH180DIVPI;
            // The head waypoint's y becomes the altitude target, so each route point also sets the
            // height to fly at.
            this.aircraft.altitudeAssigned = this.waypointList[0].y;
            // Uses the raw Atan2 bearing (range -180 to 180) against the current heading. The
            // 20/340 and 4/356 windows below treat errors near 0 or near 360 as being on the nose.
            headingError = Mathf.Abs(this.aircraft.heading - bearing);
            // First case: the point is within 1.5 × speed × coneOfAmbiguity but more than 20
            // degrees off the nose, so it is skipped instead of being circled back to.
            if (getDistance(this.waypointList[0]) < (this.aircraft.speed) * coneOfAmbiguity * 1.5f
                && headingError > 20f && headingError < 340f)
                this.waypointList.RemoveAt(0);
            else if (getDistance(this.waypointList[0]) > (this.aircraft.speed) * coneOfAmbiguity)
            {
                // During pushback the aircraft moves tail first, so the nose is aimed 180 degrees
                // away from the point. A bearing of 90 gives an assigned heading of 270.
                if (aircraft.pushback)
                {
                    this.aircraft.headingAssigned = this.fixDegrees(bearing + 180f);
                    // Remembers the heading for the inside-cone case, so it stays frozen once the
                    // aircraft gets close.
                    this.headingHoldInsideCone = this.aircraft.headingAssigned;
                }
                else
                {
                    this.aircraft.headingAssigned = this.fixDegrees(bearing);
                    this.headingHoldInsideCone = this.aircraft.headingAssigned;
                }
            }
            else
            {
                
                // Third case: inside speed × coneOfAmbiguity, the aircraft keeps the last heading
                // computed outside the cone, and the point is dropped once the error grows past 4
                // degrees, meaning it has drifted off the nose.
                this.aircraft.headingAssigned = this.headingHoldInsideCone;
                headingError = Mathf.Abs(this.aircraft.heading - bearing);
                if (headingError > 4f && headingError < 356f)
                {
                    this.waypointList.RemoveAt(0);
                }
            }
        }

        // A runway excursion overrides whatever heading the route produced on this frame, using
        // the aircraft's own excursion heading.
        if (this.aircraft.flightPhase == FlightPhase.runwayExcursion)
        {
            print("flight phase is runway excursion");
            this.aircraft.headingAssigned = this.aircraft.runwayExcursionHeading;
        }

        // Single-step wrap into the range 0 to 360: 370 becomes 10 and -20 becomes 340.
        if (this.aircraft.headingAssigned > 360f)
        {
            this.aircraft.headingAssigned -= 360f;
        }

        if (this.aircraft.headingAssigned < 0f)
        {
            this.aircraft.headingAssigned += 360f;
        }
    }

    /// <summary>
    /// Chooses the capture box size for this frame, then pops the head waypoint once the aircraft
    /// is within it on both x and z. The test is a square, not a circle, so a point 30 away on x
    /// and 30 away on z counts as inside a box of 40.
    /// </summary>
    public void activePointHitTest()
    {
        // Circuit and airborne phases use a wide box of 100, since these points are approached at
        // flight speeds.
        if (this.aircraft.flightPhase == FlightPhase.downWind
            || this.aircraft.flightPhase == FlightPhase.baseLeg
            || this.aircraft.flightPhase == FlightPhase.final
            || this.aircraft.flightPhase == FlightPhase.climbout
            || this.aircraft.flightPhase == FlightPhase.goAround
            || this.aircraft.flightPhase == FlightPhase.runwayChange)
        {
            this.detectionDistance = 100f;
        }
        else
        {
            this.detectionDistance = 40f;
            // For DH8, DH8C and SW4 departures that are not pushing back, the box widens to 70
            // while taxiing out or short. This only holds while all twelve pushback stop points
            // are still unexpired; once any has fired, it stays at 40.
            if (this.aircraft.aircraftType == AircraftType.DH8
                || this.aircraft.aircraftType == AircraftType.DH8C
                || this.aircraft.aircraftType == AircraftType.SW4)
            {
                if (!this.aircraft.pushback && this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
                {
                    if (!this.pushbackStop1.expired
                        && !this.pushbackStop2.expired
                        && !this.pushbackStop3.expired
                        && !this.pushbackStop4.expired
                        && !this.pushbackStop5.expired
                        && !this.pushbackStop6.expired
                        && !this.pushbackStop7.expired
                        && !this.pushbackStop8.expired
                        && !this.pushbackStop9.expired
                        && !this.pushbackStop10.expired
                        && !this.pushbackStop11.expired
                        && !this.pushbackStop12.expired)
                    {
                        if (this.aircraft.flightPhase == FlightPhase.taxiOut
                            || this.aircraft.flightPhase == FlightPhase.taxiShort)
                        {
                            this.detectionDistance = 70f;
                        }
                    }
                    else
                    {
                        this.detectionDistance = 40f;
                    }
                }
            }
        }

        // After any gate align point has expired, the box shrinks to 5 for the rest of this
        // aircraft's life, and this overrides every value chosen above.
        if (gateAlign1.expired || gateAlign2.expired || gateAlign3.expired || gateAlign4.expired
            || gateAlign5.expired || gateAlign6.expired || gateAlign7.expired || gateAlign8.expired
            || gateAlign9.expired || gateAlign10.expired || gateAlign11.expired || gateAlign12.expired)
        {
            this.detectionDistance = 5f;
        }

        // Both axis tests use the detectionDistance just chosen. waypointEventsHitTest, which runs
        // next, reuses the same value.
        if ((this.waypointList.Count > 0)
            && Mathf.Abs(base.gameObject.transform.position.x - this.waypointList[0].x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.waypointList[0].z) < this.detectionDistance)
        {
            this.waypointList.RemoveAt(0);
            // Reaching a route point while pushing back ends the pushback. A pushbackStop event
            // later in the same frame then sees pushback as false and does not repeat the call.
            if (this.aircraft.pushback)
            {
                this.pushbackComplete();
            }
        }
    }

    /// <summary>
    /// Tests every named waypoint in a fixed order against the square capture box. Each block runs
    /// at most once per aircraft because it sets expired first or alongside its effect. Later
    /// blocks see phase changes made by earlier blocks in the same frame, and the rotate_s
    /// blown-tire case returns early, skipping every block after it on that frame.
    /// </summary>
    public void waypointEventsHitTest()
    {
        // Reaching either downwind corner (ld or rd) switches the aircraft to baseLeg and
        // refreshes its panel. No phase precondition applies to these two.
        if (((!this.ld.expired) && Mathf.Abs(base.gameObject.transform.position.x - this.ld.x) < this.detectionDistance)
            && Mathf.Abs(base.gameObject.transform.position.z - this.ld.z) < this.detectionDistance)
        {
            this.ld.expired = true;
            this.aircraft.flightPhase = FlightPhase.baseLeg;
            this.main.refreshPanel(this.aircraft.gameObject);
        }

        if (((!this.rd.expired) && Mathf.Abs(base.gameObject.transform.position.x - this.rd.x) < this.detectionDistance)
            && Mathf.Abs(base.gameObject.transform.position.z - this.rd.z) < this.detectionDistance)
        {
            this.rd.expired = true;
            this.aircraft.flightPhase = FlightPhase.baseLeg;
            this.main.refreshPanel(this.aircraft.gameObject);
        }

        // Base corners are ignored during climbout and go-around, so a departing or
        // missed-approach aircraft passing near them keeps its phase.
        if (((!this.lb.expired) && Mathf.Abs(base.gameObject.transform.position.x - this.lb.x) < this.detectionDistance)
            && Mathf.Abs(base.gameObject.transform.position.z - this.lb.z) < this.detectionDistance
            && this.aircraft.flightPhase != FlightPhase.climbout
            && this.aircraft.flightPhase != FlightPhase.goAround)
        {
            this.lb.expired = true;
            this.aircraft.flightPhase = FlightPhase.baseLeg;
            this.main.refreshPanel(this.aircraft.gameObject);
        }

        if (((!this.rb.expired) && Mathf.Abs(base.gameObject.transform.position.x - this.rb.x) < this.detectionDistance)
            && Mathf.Abs(base.gameObject.transform.position.z - this.rb.z) < this.detectionDistance
            && this.aircraft.flightPhase != FlightPhase.climbout
            && this.aircraft.flightPhase != FlightPhase.goAround)
        {
            this.rb.expired = true;
            this.aircraft.flightPhase = FlightPhase.baseLeg;
            this.main.refreshPanel(this.aircraft.gameObject);
        }

        // Turning onto final from either side sets phase final. Expired is set after the refresh
        // here, but the effect is the same because the block cannot run again.
        if (((!this.finalLb.expired) && Mathf.Abs(base.gameObject.transform.position.x - this.finalLb.x) < this.detectionDistance)
           && Mathf.Abs(base.gameObject.transform.position.z - this.finalLb.z) < this.detectionDistance
           && this.aircraft.flightPhase != FlightPhase.climbout
           && this.aircraft.flightPhase != FlightPhase.goAround)
        {
            this.aircraft.flightPhase = FlightPhase.final;
            this.main.refreshPanel(this.aircraft.gameObject);
            this.finalLb.expired = true;
        }

        if (((!this.finalRb.expired) && Mathf.Abs(base.gameObject.transform.position.x - this.finalRb.x) < this.detectionDistance)
           && Mathf.Abs(base.gameObject.transform.position.z - this.finalRb.z) < this.detectionDistance
           && this.aircraft.flightPhase != FlightPhase.climbout
           && this.aircraft.flightPhase != FlightPhase.goAround)
        {
            this.aircraft.flightPhase = FlightPhase.final;
            this.main.refreshPanel(this.aircraft.gameObject);
            this.finalRb.expired = true;
        }

        // First final point: also excluded during runwayChange. It snaps yaw straight to a new
        // bearing instead of turning gradually, and stops the drawn path line.
        if (!this.final.expired && Mathf.Abs(base.gameObject.transform.position.x - this.final.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.final.z) < this.detectionDistance
             && this.aircraft.flightPhase != FlightPhase.climbout
             && this.aircraft.flightPhase != FlightPhase.goAround
             && this.aircraft.flightPhase != FlightPhase.runwayChange)
        {
            this.final.expired = true;
            this.aircraft.flightPhase = FlightPhase.final;
            // Writes the yaw directly on the transform, then reads it back below, so heading and
            // headingAssigned both take Unity's normalized 0 to 360 angle and no turn is left
            // pending.
            this.aircraft.transform.localEulerAngles = new Vector3(this.aircraft.transform.localEulerAngles.x,
                this.directPoint(this.final2), this.aircraft.transform.localEulerAngles.z);
            this.aircraft.heading = this.aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;
            this.aircraft.stopPathLineDisplay();
        }

        // Second final point: the same snap as above, keeping phase final.
        if (!this.final2.expired && Mathf.Abs(base.gameObject.transform.position.x - this.final2.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.final2.z) < this.detectionDistance
             && this.aircraft.flightPhase != FlightPhase.climbout
             && this.aircraft.flightPhase != FlightPhase.goAround
             && this.aircraft.flightPhase != FlightPhase.runwayChange)
        {
            this.final2.expired = true;
            this.aircraft.flightPhase = FlightPhase.final;
            this.aircraft.transform.localEulerAngles = new Vector3(this.aircraft.transform.localEulerAngles.x,
                this.directPoint(this.final3), this.aircraft.transform.localEulerAngles.z);
            this.aircraft.heading = this.aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;
        }

        // Third final point snaps yaw once more but leaves the phase as it is.
        if (!this.final3.expired && Mathf.Abs(base.gameObject.transform.position.x - this.final3.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.final3.z) < this.detectionDistance
             && this.aircraft.flightPhase != FlightPhase.climbout
             && this.aircraft.flightPhase != FlightPhase.goAround
             && this.aircraft.flightPhase != FlightPhase.runwayChange)
        {
            this.final3.expired = true;
            this.aircraft.transform.localEulerAngles = new Vector3(this.aircraft.transform.localEulerAngles.x,
                this.directPoint(this.threshold), this.aircraft.transform.localEulerAngles.z);
            this.aircraft.heading = this.aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;
        }

        // The threshold only reacts in phase final. Expired is set even when neither height branch
        // applies, so an aircraft above 200 crosses it with no effect.
        if (!this.threshold.expired && Mathf.Abs(base.gameObject.transform.position.x - this.threshold.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.threshold.z) < this.detectionDistance
            && this.aircraft.flightPhase == FlightPhase.final)
        {
            this.threshold.expired = true;
            // At or below 45 the aircraft flares: the radar blip is hidden and two values are
            // captured for the rollout, the speed at the threshold and the ground distance to the
            // exit point.
            if (this.aircraft.transform.position.y <= 45f)
            {
                this.aircraft.flightPhase = FlightPhase.flare;
                this.main.refreshPanel(this.aircraft.gameObject);
                this.radarBlip.SetActive(false);
                this.aircraft.thresholdCrossingSpeed = this.aircraft.speed;
                // getDistance ignores y, so this is the horizontal distance from the threshold
                // capture position to the exit point.
                this.aircraft.distanceToExitAtDelayDecelerationPoint = this.getDistance(this.exit);
            }
            else if (this.aircraft.transform.position.y <= 200)
            {
                // Between 45 and 200 the approach is too high to land, and the aircraft is sent
                // around.
                this.aircraft.assignedGoAround();
            }
        }

        // Counts a landing whatever the phase. Only flare or landing roll straighten the aircraft
        // onto the runway heading and cut the capture box to a fifth: 40 becomes 8, 100 becomes
        // 20, for the remaining checks on this frame only.
        if (!this.delayDeceleration.expired
            && Mathf.Abs(base.gameObject.transform.position.x - this.delayDeceleration.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.delayDeceleration.z) < this.detectionDistance)
        {
            this.delayDeceleration.expired = true;
            this.aircraft.airportScript.adjustLandings(1);
            if ((this.aircraft.flightPhase == FlightPhase.flare || this.aircraft.flightPhase == FlightPhase.landingRoll))
            {
                this.aircraft.heading = this.aircraft.headingAssigned = this.runwayAlignment;
                this.detectionDistance *= 0.2f;
                if (aircraft.currentEmergency == EmergencyType.runway_excursion)
                {
                    // Invoke calls by method name, so the private runwayExcursion below must keep
                    // that exact name. The emergency starts five seconds after this point is
                    // passed.
                    Invoke("runwayExcursion", 5F);
                }
            }
        }

        // The ground points from here on compare y to elevation with exact float equality, so they
        // fire only when y holds exactly the elevation value, not merely close to it.
        if (!this.decelerateForExit.expired && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.decelerateForExit.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.decelerateForExit.z) < this.detectionDistance)
        {
            this.decelerateForExit.expired = true;
        }

        // Reaching the exit ends any emergency. Only an aircraft still in landingRoll is switched
        // to taxiIn at taxi speed.
        if ((!this.exit.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.exit.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.exit.z) < this.detectionDistance)
        {
            this.exit.expired = true;
            this.aircraft.emergencyOver();
            if (this.aircraft.flightPhase == FlightPhase.landingRoll)
            {
                this.aircraft.flightPhase = FlightPhase.taxiIn;
                this.main.refreshPanel(this.aircraft.gameObject);
                // Sets both current and assigned speed, so the aircraft drops to taxi speed at
                // once instead of decelerating toward it.
                this.aircraft.speed = this.aircraft.speedAssigned = this.aircraft.taxiSpeed;
                this.aircraft.speedAdjustment = SpeedAdjustment.normal;
                // These five types get a slower 8 for assigned, taxi and turn speed, overriding
                // the taxi speed set just above.
                if (aircraft.aircraftType == AircraftType.C172F ||
                    aircraft.aircraftType == AircraftType.CL215F ||
                    aircraft.aircraftType == AircraftType.DHC2F ||
                    aircraft.aircraftType == AircraftType.DHC3F ||
                    aircraft.aircraftType == AircraftType.DHC6F)
                {
                    this.aircraft.speedAssigned = 8f;
                    this.aircraft.taxiSpeed = 8f;
                    this.aircraft.turnSpeed = 8f;
                }
            }
        }

        // Switches only an aircraft already in one of the taxi phases to taxiShort. The panel is
        // refreshed even when the phase is not changed.
        if ((!this.makeAircraftATaxiShort.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.makeAircraftATaxiShort.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.makeAircraftATaxiShort.z) < this.detectionDistance)
        {
            Debug.Log("makeAircraftATaxiShort");
            this.makeAircraftATaxiShort.expired = true;
            if (this.aircraft.flightPhase == FlightPhase.taxiIn
                || this.aircraft.flightPhase == FlightPhase.taxiOut
                || this.aircraft.flightPhase == FlightPhase.taxiShort)
            {
                this.aircraft.flightPhase = FlightPhase.taxiShort;
            }

            this.main.refreshPanel(this.aircraft.gameObject);
        }

        // Same as the point above, but also sets the holdShort instruction, which makes the next
        // hold point the aircraft reaches stop it.
        if ((!this.makeAircraftATaxiShort2.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.makeAircraftATaxiShort2.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.makeAircraftATaxiShort2.z) < this.detectionDistance)
        {
            Debug.Log("makeAircraftATaxiShort2");
            this.makeAircraftATaxiShort2.expired = true;
            if (this.aircraft.flightPhase == FlightPhase.taxiIn
                || this.aircraft.flightPhase == FlightPhase.taxiOut
                || this.aircraft.flightPhase == FlightPhase.taxiShort)
            {
                this.aircraft.flightPhase = FlightPhase.taxiShort;
                aircraft.instruction = Instruction.holdShort;
            }

            this.main.refreshPanel(this.aircraft.gameObject);
        }

        // Reaching the parking queue asks the aircraft to pick a free gate. The gate number it
        // stores then selects which gateAlign and pushbackStop blocks change speed.
        if ((!this.parkingQueue.expired)
            && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.parkingQueue.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.parkingQueue.z) < this.detectionDistance)
        {
            this.parkingQueue.expired = true;
            this.aircraft.assignAvailableGate();
        }

        // The gate bank points only mark themselves expired and have no other effect here.
        if (((!this.gateBank1.expired) && base.gameObject.transform.position.y == this.aircraft.elevation)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateBank1.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateBank1.z) < this.detectionDistance)
        {
            this.gateBank1.expired = true;
        }

        if (((!this.gateBank2.expired) && base.gameObject.transform.position.y == this.aircraft.elevation)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateBank2.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateBank2.z) < this.detectionDistance)
        {
            this.gateBank2.expired = true;
        }

        if (((!this.gateBank3.expired) && base.gameObject.transform.position.y == this.aircraft.elevation)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateBank3.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateBank3.z) < this.detectionDistance)
        {
            this.gateBank3.expired = true;
        }

        // Each gate align point expires for any aircraft that passes it, which narrows the capture
        // box to 5 through activePointHitTest. Only the aircraft assigned to the matching gate
        // number gets the new taxi speed.
        if (((!this.gateAlign1.expired) && base.gameObject.transform.position.y == this.aircraft.elevation)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateAlign1.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateAlign1.z) < this.detectionDistance)
        {
            this.gateAlign1.expired = true;

            if (aircraft.gate == 1)
            {
                // Gates 1 to 4 use 14 at RockyMountain and 10 elsewhere; gates 5 to 12 always use
                // 10.
                if (GameManager.airport == Airport.RockyMountain)
                {
                    this.aircraft.speedAssigned = 14f;
                }
                else
                {
                    this.aircraft.speedAssigned = 10f;
                }

                // These five types override the gate taxi speed with 8. Because this check comes
                // after the airport check, it wins at any airport.
                if (aircraft.aircraftType == AircraftType.C172F ||
                    aircraft.aircraftType == AircraftType.CL215F ||
                    aircraft.aircraftType == AircraftType.DHC2F ||
                    aircraft.aircraftType == AircraftType.DHC3F ||
                    aircraft.aircraftType == AircraftType.DHC6F)
                {
                    this.aircraft.speedAssigned = 8f;
                }
            }
        }

        if (((!this.gateAlign2.expired) && base.gameObject.transform.position.y == this.aircraft.elevation)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateAlign2.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateAlign2.z) < this.detectionDistance)
        {
            this.gateAlign2.expired = true;

            if (aircraft.gate == 2)
            {
                if (GameManager.airport == Airport.RockyMountain)
                {
                    this.aircraft.speedAssigned = 14f;
                }
                else
                {
                    this.aircraft.speedAssigned = 10f;
                }

                if (aircraft.aircraftType == AircraftType.C172F ||
                    aircraft.aircraftType == AircraftType.CL215F ||
                    aircraft.aircraftType == AircraftType.DHC2F ||
                    aircraft.aircraftType == AircraftType.DHC3F ||
                    aircraft.aircraftType == AircraftType.DHC6F)
                {
                    this.aircraft.speedAssigned = 8f;
                }
            }

            // Only this second align point triples the deceleration rate, and it does so for any
            // aircraft that reaches it, whatever its gate number. Each pass multiplies the rate
            // again, for example 2 becomes 6.
            this.aircraft.decelerationRate *= 3f;
        }

        if (((!this.gateAlign3.expired) && base.gameObject.transform.position.y == this.aircraft.elevation)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateAlign3.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateAlign3.z) < this.detectionDistance)
        {
            this.gateAlign3.expired = true;

            if (aircraft.gate == 3)
            {
                if (GameManager.airport == Airport.RockyMountain)
                {
                    this.aircraft.speedAssigned = 14f;
                }
                else
                {
                    this.aircraft.speedAssigned = 10f;
                }

                if (aircraft.aircraftType == AircraftType.C172F ||
                    aircraft.aircraftType == AircraftType.CL215F ||
                    aircraft.aircraftType == AircraftType.DHC2F ||
                    aircraft.aircraftType == AircraftType.DHC3F ||
                    aircraft.aircraftType == AircraftType.DHC6F)
                {
                    this.aircraft.speedAssigned = 8f;
                }
            }
        }

        if (((!this.gateAlign4.expired) && base.gameObject.transform.position.y == this.aircraft.elevation)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateAlign4.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateAlign4.z) < this.detectionDistance)
        {
            this.gateAlign4.expired = true;

            if (aircraft.gate == 4)
            {
                if (GameManager.airport == Airport.RockyMountain)
                {
                    this.aircraft.speedAssigned = 14f;
                }
                else
                {
                    this.aircraft.speedAssigned = 10f;
                }

                if (aircraft.aircraftType == AircraftType.C172F ||
                    aircraft.aircraftType == AircraftType.CL215F ||
                    aircraft.aircraftType == AircraftType.DHC2F ||
                    aircraft.aircraftType == AircraftType.DHC3F ||
                    aircraft.aircraftType == AircraftType.DHC6F)
                {
                    this.aircraft.speedAssigned = 8f;
                }
            }
        }

        if (((!this.gateAlign5.expired) && base.gameObject.transform.position.y == this.aircraft.elevation)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateAlign5.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateAlign5.z) < this.detectionDistance)
        {
            this.gateAlign5.expired = true;

            if (aircraft.gate == 5)
            {
                // From gate 5 onward there is no airport-specific speed: the matching gate gets
                // 10, or 8 for the five types below.
                this.aircraft.speedAssigned = 10f;

                if (aircraft.aircraftType == AircraftType.C172F ||
                    aircraft.aircraftType == AircraftType.CL215F ||
                    aircraft.aircraftType == AircraftType.DHC2F ||
                    aircraft.aircraftType == AircraftType.DHC3F ||
                    aircraft.aircraftType == AircraftType.DHC6F)
                {
                    this.aircraft.speedAssigned = 8f;
                }
            }
        }

        if (((!this.gateAlign6.expired) && base.gameObject.transform.position.y == this.aircraft.elevation)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateAlign6.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateAlign6.z) < this.detectionDistance)
        {
            this.gateAlign6.expired = true;

            if (aircraft.gate == 6)
            {
                this.aircraft.speedAssigned = 10f;

                if (aircraft.aircraftType == AircraftType.C172F ||
                    aircraft.aircraftType == AircraftType.CL215F ||
                    aircraft.aircraftType == AircraftType.DHC2F ||
                    aircraft.aircraftType == AircraftType.DHC3F ||
                    aircraft.aircraftType == AircraftType.DHC6F)
                {
                    this.aircraft.speedAssigned = 8f;
                }
            }
        }

        if (((!this.gateAlign7.expired) && base.gameObject.transform.position.y == this.aircraft.elevation)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateAlign7.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateAlign7.z) < this.detectionDistance)
        {
            this.gateAlign7.expired = true;

            if (aircraft.gate == 7)
            {
                this.aircraft.speedAssigned = 10f;

                if (aircraft.aircraftType == AircraftType.C172F ||
                    aircraft.aircraftType == AircraftType.CL215F ||
                    aircraft.aircraftType == AircraftType.DHC2F ||
                    aircraft.aircraftType == AircraftType.DHC3F ||
                    aircraft.aircraftType == AircraftType.DHC6F)
                {
                    this.aircraft.speedAssigned = 8f;
                }
            }
        }

        if (((!this.gateAlign8.expired) && base.gameObject.transform.position.y == this.aircraft.elevation)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateAlign8.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateAlign8.z) < this.detectionDistance)
        {
            this.gateAlign8.expired = true;
            if (aircraft.gate == 8)
            {
                this.aircraft.speedAssigned = 10f;

                if (aircraft.aircraftType == AircraftType.C172F ||
                    aircraft.aircraftType == AircraftType.CL215F ||
                    aircraft.aircraftType == AircraftType.DHC2F ||
                    aircraft.aircraftType == AircraftType.DHC3F ||
                    aircraft.aircraftType == AircraftType.DHC6F)
                {
                    this.aircraft.speedAssigned = 8f;
                }
            }
        }

        if (((!this.gateAlign9.expired) && base.gameObject.transform.position.y == this.aircraft.elevation)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateAlign9.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateAlign9.z) < this.detectionDistance)
        {
            this.gateAlign9.expired = true;

            if (aircraft.gate == 9)
            {
                this.aircraft.speedAssigned = 10f;

                if (aircraft.aircraftType == AircraftType.C172F ||
                    aircraft.aircraftType == AircraftType.CL215F ||
                    aircraft.aircraftType == AircraftType.DHC2F ||
                    aircraft.aircraftType == AircraftType.DHC3F ||
                    aircraft.aircraftType == AircraftType.DHC6F)
                {
                    this.aircraft.speedAssigned = 8f;
                }
            }
        }

        if (((!this.gateAlign10.expired) && base.gameObject.transform.position.y == this.aircraft.elevation)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateAlign10.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateAlign10.z) < this.detectionDistance)
        {
            this.gateAlign10.expired = true;

            if (aircraft.gate == 10)
            {
                this.aircraft.speedAssigned = 10f;

                if (aircraft.aircraftType == AircraftType.C172F ||
                    aircraft.aircraftType == AircraftType.CL215F ||
                    aircraft.aircraftType == AircraftType.DHC2F ||
                    aircraft.aircraftType == AircraftType.DHC3F ||
                    aircraft.aircraftType == AircraftType.DHC6F)
                {
                    this.aircraft.speedAssigned = 8f;
                }
            }
        }

        if (((!this.gateAlign11.expired) && base.gameObject.transform.position.y == this.aircraft.elevation)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateAlign11.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateAlign11.z) < this.detectionDistance)
        {
            this.gateAlign11.expired = true;

            if (aircraft.gate == 11)
            {
                this.aircraft.speedAssigned = 10f;

                if (aircraft.aircraftType == AircraftType.C172F ||
                    aircraft.aircraftType == AircraftType.CL215F ||
                    aircraft.aircraftType == AircraftType.DHC2F ||
                    aircraft.aircraftType == AircraftType.DHC3F ||
                    aircraft.aircraftType == AircraftType.DHC6F)
                {
                    this.aircraft.speedAssigned = 8f;
                }
            }
        }

        if (((!this.gateAlign12.expired) && base.gameObject.transform.position.y == this.aircraft.elevation)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateAlign12.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateAlign12.z) < this.detectionDistance)
        {
            this.gateAlign12.expired = true;

            if (aircraft.gate == 12)
            {
                this.aircraft.speedAssigned = 10f;

                if (aircraft.aircraftType == AircraftType.C172F ||
                    aircraft.aircraftType == AircraftType.CL215F ||
                    aircraft.aircraftType == AircraftType.DHC2F ||
                    aircraft.aircraftType == AircraftType.DHC3F ||
                    aircraft.aircraftType == AircraftType.DHC6F)
                {
                    this.aircraft.speedAssigned = 8f;
                }
            }
        }

        // Arriving at any gate stop point sets the assigned speed to 0 and reports arrival. The
        // altitude test allows up to 10 above elevation instead of requiring an exact match.
        if (((!this.gateStop1.expired) && base.gameObject.transform.position.y <= this.aircraft.elevation + 10f)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateStop1.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateStop1.z) < this.detectionDistance)
        {
            this.gateStop1.expired = true;
            this.aircraft.speedAssigned = 0f;
            this.aircraft.arrivedAtGate();
        }

        if (((!this.gateStop2.expired) && base.gameObject.transform.position.y <= this.aircraft.elevation + 10f)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateStop2.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateStop2.z) < this.detectionDistance)
        {
            this.gateStop2.expired = true;
            this.aircraft.speedAssigned = 0f;
            this.aircraft.arrivedAtGate();
        }

        if (((!this.gateStop3.expired) && base.gameObject.transform.position.y <= this.aircraft.elevation + 10f)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateStop3.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateStop3.z) < this.detectionDistance)
        {
            this.gateStop3.expired = true;
            this.aircraft.speedAssigned = 0f;
            this.aircraft.arrivedAtGate();
        }

        if (((!this.gateStop4.expired) && base.gameObject.transform.position.y <= this.aircraft.elevation + 10f)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateStop4.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateStop4.z) < this.detectionDistance)
        {
            this.gateStop4.expired = true;
            this.aircraft.speedAssigned = 0f;
            this.aircraft.arrivedAtGate();
        }

        if (((!this.gateStop5.expired) && base.gameObject.transform.position.y <= this.aircraft.elevation + 10f)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateStop5.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateStop5.z) < this.detectionDistance)
        {
            this.gateStop5.expired = true;
            this.aircraft.speedAssigned = 0f;
            this.aircraft.arrivedAtGate();
        }

        if (((!this.gateStop6.expired) && base.gameObject.transform.position.y <= this.aircraft.elevation + 10f)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateStop6.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateStop6.z) < this.detectionDistance)
        {
            this.gateStop6.expired = true;
            this.aircraft.speedAssigned = 0f;
            this.aircraft.arrivedAtGate();
        }

        if (((!this.gateStop7.expired) && base.gameObject.transform.position.y <= this.aircraft.elevation + 10f)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateStop7.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateStop7.z) < this.detectionDistance)
        {
            this.gateStop7.expired = true;
            this.aircraft.speedAssigned = 0f;
            this.aircraft.arrivedAtGate();
        }

        if (((!this.gateStop8.expired) && base.gameObject.transform.position.y <= this.aircraft.elevation + 10f)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateStop8.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateStop8.z) < this.detectionDistance)
        {
            this.gateStop8.expired = true;
            this.aircraft.speedAssigned = 0f;
            this.aircraft.arrivedAtGate();
        }

        if (((!this.gateStop9.expired) && base.gameObject.transform.position.y <= this.aircraft.elevation + 10f)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateStop9.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateStop9.z) < this.detectionDistance)
        {
            this.gateStop9.expired = true;
            this.aircraft.speedAssigned = 0f;
            this.aircraft.arrivedAtGate();
        }

        if (((!this.gateStop10.expired) && base.gameObject.transform.position.y <= this.aircraft.elevation + 10f)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateStop10.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateStop10.z) < this.detectionDistance)
        {
            this.gateStop10.expired = true;
            this.aircraft.speedAssigned = 0f;
            this.aircraft.arrivedAtGate();
        }

        if (((!this.gateStop11.expired) && base.gameObject.transform.position.y <= this.aircraft.elevation + 10f)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateStop11.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateStop11.z) < this.detectionDistance)
        {
            this.gateStop11.expired = true;
            this.aircraft.speedAssigned = 0f;
            this.aircraft.arrivedAtGate();
        }

        if (((!this.gateStop12.expired) && base.gameObject.transform.position.y <= this.aircraft.elevation + 10f)
            && Mathf.Abs(base.gameObject.transform.position.x - this.gateStop12.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.gateStop12.z) < this.detectionDistance)
        {
            this.gateStop12.expired = true;
            this.aircraft.speedAssigned = 0f;
            this.aircraft.arrivedAtGate();
        }

        // Only departures react, and there is no altitude test. The gate number only changes the
        // starting speed; the gate is freed and pushback finished whichever stop is reached.
        if (((!this.pushbackStop1.expired) && this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
            && Mathf.Abs(base.gameObject.transform.position.x - this.pushbackStop1.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.pushbackStop1.z) < this.detectionDistance)
        {
            this.pushbackStop1.expired = true;

            if (this.aircraft.gate == 1)
            {
                if (this.aircraft.aircraftType == AircraftType.DH8 ||
                    this.aircraft.aircraftType == AircraftType.DH8C ||
                    this.aircraft.aircraftType == AircraftType.BER2 ||
                    this.aircraft.aircraftType == AircraftType.CL215L ||
                    this.aircraft.aircraftType == AircraftType.DC6 ||
                    this.aircraft.aircraftType == AircraftType.SW4 ||
                    this.aircraft.aircraftType == AircraftType.DC10)
                {
                    // For the listed types at their own gate, current speed is set directly,
                    // without going through speedAssigned, so they start moving at once at 5.
                    this.aircraft.speed = 5f;
                }
            }

            // Frees the gate as soon as any pushback stop is passed, so the next arrival can be
            // assigned to it.
            this.aircraft.makeGateAvailable();
            // pushbackComplete may already have run on this frame from activePointHitTest, which
            // clears pushback; this check then prevents a second run.
            if (this.aircraft.pushback)
            {
                this.pushbackComplete();
            }
        }

        if (((!this.pushbackStop2.expired) && this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
            && Mathf.Abs(base.gameObject.transform.position.x - this.pushbackStop2.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.pushbackStop2.z) < this.detectionDistance)
        {
            this.pushbackStop2.expired = true;
            if (this.aircraft.gate == 2)
            {
                if (this.aircraft.aircraftType == AircraftType.DH8 ||
                    this.aircraft.aircraftType == AircraftType.DH8C ||
                    this.aircraft.aircraftType == AircraftType.BER2 ||
                    this.aircraft.aircraftType == AircraftType.CL215L ||
                    this.aircraft.aircraftType == AircraftType.DC6 ||
                    this.aircraft.aircraftType == AircraftType.SW4 ||
                    this.aircraft.aircraftType == AircraftType.DC10)
                {
                    this.aircraft.speed = 5f;
                }
            }

            this.aircraft.makeGateAvailable();
            if (this.aircraft.pushback)
            {
                this.pushbackComplete();
            }
        }

        if (((!this.pushbackStop3.expired) && this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
            && Mathf.Abs(base.gameObject.transform.position.x - this.pushbackStop3.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.pushbackStop3.z) < this.detectionDistance)
        {
            this.pushbackStop3.expired = true;

            if (this.aircraft.gate == 3)
            {
                if (this.aircraft.aircraftType == AircraftType.DH8 ||
                    this.aircraft.aircraftType == AircraftType.DH8C ||
                    this.aircraft.aircraftType == AircraftType.BER2 ||
                    this.aircraft.aircraftType == AircraftType.CL215L ||
                    this.aircraft.aircraftType == AircraftType.DC6 ||
                    this.aircraft.aircraftType == AircraftType.SW4 ||
                    this.aircraft.aircraftType == AircraftType.DC10)
                {
                    this.aircraft.speed = 5f;
                }
            }

            this.aircraft.makeGateAvailable();
            if (this.aircraft.pushback)
            {
                this.pushbackComplete();
            }
        }

        if (((!this.pushbackStop4.expired) && this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
            && Mathf.Abs(base.gameObject.transform.position.x - this.pushbackStop4.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.pushbackStop4.z) < this.detectionDistance)
        {
            this.pushbackStop4.expired = true;

            if (this.aircraft.gate == 4)
            {
                if (this.aircraft.aircraftType == AircraftType.DH8 ||
                    this.aircraft.aircraftType == AircraftType.DH8C ||
                    this.aircraft.aircraftType == AircraftType.BER2 ||
                    this.aircraft.aircraftType == AircraftType.CL215L ||
                    this.aircraft.aircraftType == AircraftType.DC6 ||
                    this.aircraft.aircraftType == AircraftType.SW4 ||
                    this.aircraft.aircraftType == AircraftType.DC10)
                {
                    this.aircraft.speed = 5f;
                }
            }

            this.aircraft.makeGateAvailable();
            if (this.aircraft.pushback)
            {
                this.pushbackComplete();
            }
        }

        if (((!this.pushbackStop5.expired) && this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
            && Mathf.Abs(base.gameObject.transform.position.x - this.pushbackStop5.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.pushbackStop5.z) < this.detectionDistance)
        {
            this.pushbackStop5.expired = true;

            if (this.aircraft.gate == 5)
            {
                if (this.aircraft.aircraftType == AircraftType.DH8 ||
                    this.aircraft.aircraftType == AircraftType.DH8C ||
                    this.aircraft.aircraftType == AircraftType.BER2 ||
                    this.aircraft.aircraftType == AircraftType.CL215L ||
                    this.aircraft.aircraftType == AircraftType.DC6 ||
                    this.aircraft.aircraftType == AircraftType.SW4 ||
                    this.aircraft.aircraftType == AircraftType.DC10)
                {
                    this.aircraft.speed = 5f;
                }
            }

            this.aircraft.makeGateAvailable();
            if (this.aircraft.pushback)
            {
                this.pushbackComplete();
            }
        }

        if (((!this.pushbackStop6.expired) && this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
            && Mathf.Abs(base.gameObject.transform.position.x - this.pushbackStop6.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.pushbackStop6.z) < this.detectionDistance)
        {
            this.pushbackStop6.expired = true;
            if (this.aircraft.gate == 6)
            {
                // Gate 6 differs from the other pushback stops: GLF4 is also in the list, and the
                // starting speed is 8 instead of 5.
                if (this.aircraft.aircraftType == AircraftType.DH8 ||
                    this.aircraft.aircraftType == AircraftType.DH8C ||
                    this.aircraft.aircraftType == AircraftType.BER2 ||
                    this.aircraft.aircraftType == AircraftType.CL215L ||
                    this.aircraft.aircraftType == AircraftType.DC6 ||
                    this.aircraft.aircraftType == AircraftType.GLF4 ||
                    this.aircraft.aircraftType == AircraftType.SW4 ||
                    this.aircraft.aircraftType == AircraftType.DC10)
                {
                    this.aircraft.speed = 8f;
                }
            }

            this.aircraft.makeGateAvailable();
            if (this.aircraft.pushback)
            {
                this.pushbackComplete();
            }
        }

        if (((!this.pushbackStop7.expired) && this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
            && Mathf.Abs(base.gameObject.transform.position.x - this.pushbackStop7.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.pushbackStop7.z) < this.detectionDistance)
        {
            this.pushbackStop7.expired = true;

            if (this.aircraft.gate == 7)
            {
                if (this.aircraft.aircraftType == AircraftType.DH8 ||
                    this.aircraft.aircraftType == AircraftType.DH8C ||
                    this.aircraft.aircraftType == AircraftType.BER2 ||
                    this.aircraft.aircraftType == AircraftType.CL215L ||
                    this.aircraft.aircraftType == AircraftType.DC6 ||
                    this.aircraft.aircraftType == AircraftType.SW4 ||
                    this.aircraft.aircraftType == AircraftType.DC10)
                {
                    this.aircraft.speed = 5f;
                }
            }

            this.aircraft.makeGateAvailable();
            if (this.aircraft.pushback)
            {
                this.pushbackComplete();
            }
        }

        if (((!this.pushbackStop8.expired) && this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
            && Mathf.Abs(base.gameObject.transform.position.x - this.pushbackStop8.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.pushbackStop8.z) < this.detectionDistance)
        {
            this.pushbackStop8.expired = true;

            if (this.aircraft.gate == 8)
            {
                if (this.aircraft.aircraftType == AircraftType.DH8 ||
                    this.aircraft.aircraftType == AircraftType.DH8C ||
                    this.aircraft.aircraftType == AircraftType.BER2 ||
                    this.aircraft.aircraftType == AircraftType.CL215L ||
                    this.aircraft.aircraftType == AircraftType.DC6 ||
                    this.aircraft.aircraftType == AircraftType.SW4 ||
                    this.aircraft.aircraftType == AircraftType.DC10)
                {
                    this.aircraft.speed = 5f;
                }
            }

            this.aircraft.makeGateAvailable();
            if (this.aircraft.pushback)
            {
                this.pushbackComplete();
            }
        }

        if (((!this.pushbackStop9.expired) && this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
            && Mathf.Abs(base.gameObject.transform.position.x - this.pushbackStop9.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.pushbackStop9.z) < this.detectionDistance)
        {
            this.pushbackStop9.expired = true;

            if (this.aircraft.gate == 9)
            {
                if (this.aircraft.aircraftType == AircraftType.DH8 ||
                    this.aircraft.aircraftType == AircraftType.DH8C ||
                    this.aircraft.aircraftType == AircraftType.BER2 ||
                    this.aircraft.aircraftType == AircraftType.CL215L ||
                    this.aircraft.aircraftType == AircraftType.DC6 ||
                    this.aircraft.aircraftType == AircraftType.SW4 ||
                    this.aircraft.aircraftType == AircraftType.DC10)
                {
                    this.aircraft.speed = 5f;
                }
            }

            this.aircraft.makeGateAvailable();
            if (this.aircraft.pushback)
            {
                this.pushbackComplete();
            }
        }

        if (((!this.pushbackStop10.expired) && this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
            && Mathf.Abs(base.gameObject.transform.position.x - this.pushbackStop10.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.pushbackStop10.z) < this.detectionDistance)
        {
            this.pushbackStop10.expired = true;

            if (this.aircraft.gate == 10)
            {
                if (this.aircraft.aircraftType == AircraftType.DH8 ||
                    this.aircraft.aircraftType == AircraftType.DH8C ||
                    this.aircraft.aircraftType == AircraftType.BER2 ||
                    this.aircraft.aircraftType == AircraftType.CL215L ||
                    this.aircraft.aircraftType == AircraftType.DC6 ||
                    this.aircraft.aircraftType == AircraftType.SW4 ||
                    this.aircraft.aircraftType == AircraftType.DC10)
                {
                    this.aircraft.speed = 5f;
                }
            }

            this.aircraft.makeGateAvailable();
            if (this.aircraft.pushback)
            {
                this.pushbackComplete();
            }
        }

        if (((!this.pushbackStop11.expired) && this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
            && Mathf.Abs(base.gameObject.transform.position.x - this.pushbackStop11.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.pushbackStop11.z) < this.detectionDistance)
        {
            this.pushbackStop11.expired = true;

            if (this.aircraft.gate == 11)
            {
                if (this.aircraft.aircraftType == AircraftType.DH8 ||
                    this.aircraft.aircraftType == AircraftType.DH8C ||
                    this.aircraft.aircraftType == AircraftType.BER2 ||
                    this.aircraft.aircraftType == AircraftType.CL215L ||
                    this.aircraft.aircraftType == AircraftType.DC6 ||
                    this.aircraft.aircraftType == AircraftType.SW4 ||
                    this.aircraft.aircraftType == AircraftType.DC10)
                {
                    this.aircraft.speed = 5f;
                }
            }

            this.aircraft.makeGateAvailable();
            if (this.aircraft.pushback)
            {
                this.pushbackComplete();
            }
        }

        if (((!this.pushbackStop12.expired) && this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
            && Mathf.Abs(base.gameObject.transform.position.x - this.pushbackStop12.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.pushbackStop12.z) < this.detectionDistance)
        {
            this.pushbackStop12.expired = true;

            if (this.aircraft.gate == 12)
            {
                if (this.aircraft.aircraftType == AircraftType.DH8 ||
                    this.aircraft.aircraftType == AircraftType.DH8C ||
                    this.aircraft.aircraftType == AircraftType.BER2 ||
                    this.aircraft.aircraftType == AircraftType.CL215L ||
                    this.aircraft.aircraftType == AircraftType.DC6 ||
                    this.aircraft.aircraftType == AircraftType.SW4 ||
                    this.aircraft.aircraftType == AircraftType.DC10)
                {
                    this.aircraft.speed = 5f;
                }
            }

            this.aircraft.makeGateAvailable();
            if (this.aircraft.pushback)
            {
                Debug.Log("call pushbackComplete()");
                this.pushbackComplete();
            }
        }

        // The apron turn points only mark themselves expired here.
        if ((!this.apronTurn1.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.apronTurn1.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.apronTurn1.z) < this.detectionDistance)
        {
            this.apronTurn1.expired = true;
        }

        if ((!this.apronTurn2.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.apronTurn2.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.apronTurn2.z) < this.detectionDistance)
        {
            this.apronTurn2.expired = true;
        }

        // At the hold short line, only an aircraft holding the holdShort instruction is stopped,
        // with both current and assigned speed set to 0.
        if ((!this.holdShortLine.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.holdShortLine.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.holdShortLine.z) < this.detectionDistance)
        {
            this.holdShortLine.expired = true;
            if (this.aircraft.instruction == Instruction.holdShort)
            {
                this.aircraft.speed = this.aircraft.speedAssigned = 0f;
            }
        }

        // Passing this point moves the aircraft to pastHoldLine whatever its instruction.
        if ((!this.pastHoldShortLine.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.pastHoldShortLine.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.pastHoldShortLine.z) < this.detectionDistance)
        {
            this.pastHoldShortLine.expired = true;
            this.aircraft.flightPhase = FlightPhase.pastHoldLine;
            this.main.refreshPanel(this.aircraft.gameObject);
        }

        // Only marks itself expired.
        if ((!this.turnToLineUp.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.turnToLineUp.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.turnToLineUp.z) < this.detectionDistance)
        {
            this.turnToLineUp.expired = true;
        }

        // Stops the aircraft on the runway only when its instruction is lineUp; any other
        // instruction lets it roll through.
        if ((!this.lineUp.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.lineUp.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.lineUp.z) < this.detectionDistance)
        {
            this.lineUp.expired = true;
            if (this.aircraft.instruction == Instruction.lineUp)
            {
                this.aircraft.speed = this.aircraft.speedAssigned = 0f;
            }
        }

        // Starts the takeoff roll: departure speed, phase takeoff, and a counted takeoff with its
        // score. The taxi and turn speeds are raised to 20, and the immediate-takeoff flag is
        // cleared.
        if ((!this.accelerate.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.accelerate.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.accelerate.z) < this.detectionDistance)
        {
            this.accelerate.expired = true;
            this.aircraft.speedAssigned = this.aircraft.departureSpeed;
            this.aircraft.flightPhase = FlightPhase.takeoff;
            this.main.refreshPanel(this.aircraft.gameObject);
            // The float types (the same five that taxi at 8) get no tire smoke; every other type
            // shows it at the current x and z.
            if (aircraft.aircraftType != AircraftType.C172F &&
                aircraft.aircraftType != AircraftType.CL215F &&
                aircraft.aircraftType != AircraftType.DHC2F &&
                aircraft.aircraftType != AircraftType.DHC3F &&
                aircraft.aircraftType != AircraftType.DHC6F)
            {
                this.aircraft.airportScript.showTireSmoke(base.transform.position.x, base.transform.position.z);
            }

            this.aircraft.airportScript.adjustScore(this.aircraft.aircraftScore);
            this.aircraft.airportScript.adjustTakeoffs(1);
            this.aircraft.taxiSpeed = 20.0f;
            this.aircraft.turnSpeed = 20.0f;
            this.aircraft.immediateTakeoffAssigned = false;
            // Snaps yaw to the bearing returned by directPoint and syncs heading to it, so the
            // roll starts straight with no residual turn.
            this.aircraft.transform.localEulerAngles = new Vector3(this.aircraft.transform.localEulerAngles.x,
                this.directPoint(this.rotate_s), this.aircraft.transform.localEulerAngles.z);
            this.aircraft.heading = this.aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;
            // Sets the arrow to point down for the start of the takeoff roll.
            this.aircraft.changeArrowDirection(ArrowDirection.down);
        }

        // The first rotation point. It acts only in takeoff, and the types listed below rotate
        // here; every other type stays in takeoff and is picked up at rotate_m.
        if ((!this.rotate_s.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.rotate_s.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.rotate_s.z) < this.detectionDistance)
        {
            this.rotate_s.expired = true;
            if (this.aircraft.flightPhase == FlightPhase.takeoff)
            {
                // A pending blown-tire emergency is raised here and then cleared. The return skips
                // every remaining block on this frame, and the next Update carries on with
                // rotate_s already expired.
                if (aircraft.currentEmergency == EmergencyType.blown_tire)
                {
                    aircraft.airportScript.emergency.setUpEmergency();
                    aircraft.currentEmergency = EmergencyType.none;
                    return;
                }

                // DH8, DH8C, BER2, SW4 and Concorde rotate at this earliest point.
                if (aircraft.aircraftType == AircraftType.DH8 ||
                    aircraft.aircraftType == AircraftType.DH8C ||
                    aircraft.aircraftType == AircraftType.BER2 ||
                    aircraft.aircraftType == AircraftType.SW4 ||
                    aircraft.aircraftType == AircraftType.Concorde)
                {
                    this.aircraft.flightPhase = FlightPhase.rotate;
                    this.main.refreshPanel(this.aircraft.gameObject);
                    // Invoke calls by method name. Two seconds after rotation the aircraft becomes
                    // airborne in climbout, even if its phase has changed in the meantime.
                    this.Invoke("setFlightPhaseToClimbout", 2f);
                    // A pitch of 359 degrees is written first and the yaw snap follows, so both
                    // angles end up set on the transform.
                    this.aircraft.transform.localEulerAngles = new Vector3(359f, this.aircraft.transform.localEulerAngles.y,
                        this.aircraft.transform.localEulerAngles.z);
                    this.radarBlip.SetActive(true);
                    this.aircraft.transform.localEulerAngles = new Vector3(this.aircraft.transform.localEulerAngles.x,
                        this.directPoint(this.rotate_m), this.aircraft.transform.localEulerAngles.z);
                    this.aircraft.heading = this.aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;
                    // Expiring the later rotation points keeps them from rotating this aircraft a
                    // second time.
                    this.rotate_l.expired = true;
                    this.rotate_m.expired = true;
                }
            }
        }

        // The second rotation point, for types still in takeoff. It expires rotate_l, so only two
        // rotation points can ever act.
        if ((!this.rotate_m.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.rotate_m.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.rotate_m.z) < this.detectionDistance)
        {
            this.rotate_m.expired = true;
            if (this.aircraft.flightPhase == FlightPhase.takeoff)
            {
                this.aircraft.flightPhase = FlightPhase.rotate;
                this.main.refreshPanel(this.aircraft.gameObject);
                this.Invoke("setFlightPhaseToClimbout", 2f);
                this.aircraft.transform.localEulerAngles = new Vector3(359f, this.aircraft.transform.localEulerAngles.y,
                    this.aircraft.transform.localEulerAngles.z);
                this.radarBlip.SetActive(true);
                this.aircraft.transform.localEulerAngles = new Vector3(this.aircraft.transform.localEulerAngles.x,
                    this.directPoint(this.rotate_l), this.aircraft.transform.localEulerAngles.z);
                this.aircraft.heading = this.aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;
                this.rotate_l.expired = true;
            }
        }

        // The last rotation point, reached only by an aircraft still in takeoff after rotate_s and
        // rotate_m. It applies the same rotation and climbout timer.
        if ((!this.rotate_l.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.rotate_l.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.rotate_l.z) < this.detectionDistance)
        {
            this.rotate_l.expired = true;
            if (this.aircraft.flightPhase == FlightPhase.takeoff)
            {
                this.aircraft.flightPhase = FlightPhase.rotate;
                this.main.refreshPanel(this.aircraft.gameObject);
                this.Invoke("setFlightPhaseToClimbout", 2f);
                this.aircraft.transform.localEulerAngles = new Vector3(359f, this.aircraft.transform.localEulerAngles.y,
                    this.aircraft.transform.localEulerAngles.z);
                this.radarBlip.SetActive(true);
                this.aircraft.transform.localEulerAngles = new Vector3(this.aircraft.transform.localEulerAngles.x,
                    this.directPoint(this.departureTurn), this.aircraft.transform.localEulerAngles.z);
                this.aircraft.heading = this.aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;
            }
        }

        // turn1 and turn2 only mark themselves expired.
        if ((!this.turn1.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.turn1.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.turn1.z) < this.detectionDistance)
        {
            this.turn1.expired = true;
        }

        if ((!this.turn2.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.turn2.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.turn2.z) < this.detectionDistance)
        {
            this.turn2.expired = true;
        }

        // Stops the aircraft only if its instruction is holdShort. Otherwise the point simply
        // expires and the aircraft keeps moving.
        if ((!this.holdForOther.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.holdForOther.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.holdForOther.z) < this.detectionDistance)
        {
            this.holdForOther.expired = true;
            Debug.Log("At 04L: " + aircraft.instruction + " " + aircraft.flightPhase);
            if (this.aircraft.instruction == Instruction.holdShort)
            {
                this.aircraft.speed = this.aircraft.speedAssigned = 0f;
            }

            Debug.Log("holdForOther");
        }

        // Fires only while the aircraft is in taxiShort. If it is in another phase when it passes,
        // the point is not expired and can still fire later if the aircraft returns there in
        // taxiShort.
        if (!pastHoldForOther.expired
            && base.gameObject.transform.position.y == aircraft.elevation
            && aircraft.flightPhase == FlightPhase.taxiShort
            && Mathf.Abs(base.gameObject.transform.position.x - this.pastHoldForOther.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.pastHoldForOther.z) < this.detectionDistance)
        {
            this.pastHoldForOther.expired = true;
            Debug.Log("pastHoldForOther, flightPhase originally " + this.aircraft.flightPhase + " inst "
                                            + this.aircraft.instruction);

            // Arrivals go back to taxiIn. Because this changes the phase, the departure branch
            // below, which also requires taxiShort, cannot run on the same pass.
            if (this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.arrival
                && this.aircraft.flightPhase == FlightPhase.taxiShort)
            {
                this.aircraft.flightPhase = FlightPhase.taxiIn;
                this.main.refreshPanel(this.aircraft.gameObject);
            }

            // Departures go back to taxiOut with holdShort re-armed, so the next hold point stops
            // them again.
            if (this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure
                && this.aircraft.flightPhase == FlightPhase.taxiShort)
            {
                this.aircraft.flightPhase = FlightPhase.taxiOut;
                this.aircraft.instruction = Instruction.holdShort;
                this.main.refreshPanel(this.aircraft.gameObject);
            }
        }

        if ((!this.holdForOther1.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.holdForOther1.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.holdForOther1.z) < this.detectionDistance)
        {
            this.holdForOther1.expired = true;
            if (this.aircraft.instruction == Instruction.holdShort)
            {
                this.aircraft.speed = this.aircraft.speedAssigned = 0f;
            }

            Debug.Log("holdForOther1");
        }

        // Unlike its siblings, this point keeps both arrivals and departures in taxiShort with
        // holdShort set, so the aircraft stays ready to stop at the next crossing.
        if ((!this.pastHoldForOther1.expired) && base.gameObject.transform.position.y == this.aircraft.elevation && this.aircraft.flightPhase == FlightPhase.taxiShort
            && Mathf.Abs(base.gameObject.transform.position.x - this.pastHoldForOther1.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.pastHoldForOther1.z) < this.detectionDistance)
        {
            this.pastHoldForOther1.expired = true;
            Debug.Log("pastHoldForOther1, flightPhase originally " + this.aircraft.flightPhase + " inst "
                                            + this.aircraft.instruction);
            if (this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.arrival && this.aircraft.flightPhase == FlightPhase.taxiShort)
            {
                this.aircraft.flightPhase = FlightPhase.taxiShort;
                this.aircraft.instruction = Instruction.holdShort;
                this.main.refreshPanel(this.aircraft.gameObject);
            }

            if (this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure && this.aircraft.flightPhase == FlightPhase.taxiShort)
            {
                this.aircraft.flightPhase = FlightPhase.taxiShort;
                this.aircraft.instruction = Instruction.holdShort;
                this.main.refreshPanel(this.aircraft.gameObject);
            }
            // Switches the aircraft to its second runway crossing, whatever the branches above
            // did.
            this.aircraft.runwayCrossing = this.aircraft.runwayCrossing2;
        }

        if ((!this.holdForOther2.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.holdForOther2.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.holdForOther2.z) < this.detectionDistance)
        {
            this.holdForOther2.expired = true;
            if (this.aircraft.instruction == Instruction.holdShort)
            {
                this.aircraft.speed = this.aircraft.speedAssigned = 0f;
            }

            Debug.Log("holdForOther2");
        }

        // Same phase changes as pastHoldForOther, followed by a switch to the third runway
        // crossing.
        if ((!this.pastHoldForOther2.expired) && base.gameObject.transform.position.y == this.aircraft.elevation && this.aircraft.flightPhase == FlightPhase.taxiShort
            && Mathf.Abs(base.gameObject.transform.position.x - this.pastHoldForOther2.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.pastHoldForOther2.z) < this.detectionDistance)
        {
            this.pastHoldForOther2.expired = true;
            Debug.Log("pastHoldForOther2, flightPhase originally " + this.aircraft.flightPhase + " inst "
                                            + this.aircraft.instruction);
            if (this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.arrival && this.aircraft.flightPhase == FlightPhase.taxiShort)
            {
                this.aircraft.flightPhase = FlightPhase.taxiIn;
                this.main.refreshPanel(this.aircraft.gameObject);
            }

            if (this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure && this.aircraft.flightPhase == FlightPhase.taxiShort)
            {
                this.aircraft.flightPhase = FlightPhase.taxiOut;
                this.aircraft.instruction = Instruction.holdShort;
                this.main.refreshPanel(this.aircraft.gameObject);
            }
            // Runs whatever the branches did, so runwayCrossing follows the point reached, not the
            // arrival or departure role.
            this.aircraft.runwayCrossing = this.aircraft.runwayCrossing3;
        }

        // The third hold point behaves like holdForOther: it stops the aircraft only under
        // holdShort.
        if ((!this.holdForOther3.expired) && base.gameObject.transform.position.y == this.aircraft.elevation
            && Mathf.Abs(base.gameObject.transform.position.x - this.holdForOther3.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.holdForOther3.z) < this.detectionDistance)
        {
            this.holdForOther3.expired = true;
            if (this.aircraft.instruction == Instruction.holdShort)
            {
                this.aircraft.speed = this.aircraft.speedAssigned = 0f;
            }

            Debug.Log("holdForOther3");
        }

        // Same phase changes as pastHoldForOther. This one leaves runwayCrossing unchanged.
        if ((!this.pastHoldForOther3.expired) && base.gameObject.transform.position.y == this.aircraft.elevation && this.aircraft.flightPhase == FlightPhase.taxiShort
            && Mathf.Abs(base.gameObject.transform.position.x - this.pastHoldForOther3.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.pastHoldForOther3.z) < this.detectionDistance)
        {
            this.pastHoldForOther3.expired = true;
            Debug.Log("pastHoldForOther3, flightPhase originally " + this.aircraft.flightPhase + " inst "
                                            + this.aircraft.instruction);

            if (this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.arrival && this.aircraft.flightPhase == FlightPhase.taxiShort)
            {
                this.aircraft.flightPhase = FlightPhase.taxiIn;
                this.main.refreshPanel(this.aircraft.gameObject);
            }

            if (this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure && this.aircraft.flightPhase == FlightPhase.taxiShort)
            {
                this.aircraft.flightPhase = FlightPhase.taxiOut;
                this.aircraft.instruction = Instruction.holdShort;
                this.main.refreshPanel(this.aircraft.gameObject);
            }
        }

        // Only departures react. The shared emergency setup is triggered when the aircraft has no
        // emergency or has one of the listed types; any other emergency type skips it.
        if (((!this.departureTurn.expired) && this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
            && Mathf.Abs(base.gameObject.transform.position.x - this.departureTurn.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.departureTurn.z) < this.detectionDistance)
        {
            this.departureTurn.expired = true;
            if (aircraft.currentEmergency == EmergencyType.none
                || aircraft.currentEmergency == EmergencyType.crash ||
                aircraft.currentEmergency == EmergencyType.cheetah ||
                aircraft.currentEmergency == EmergencyType.hydraulic ||
                aircraft.currentEmergency == EmergencyType.engine_fire ||
                aircraft.currentEmergency == EmergencyType.engine_failure ||
                aircraft.currentEmergency == EmergencyType.medical_issue ||
                aircraft.currentEmergency == EmergencyType.fire_on_board)
            {
                aircraft.airportScript.emergency.setUpEmergency();
            }
        }

        // Either end-of-path point removes a departing aircraft from play.
        if (((!this.endOfPath1.expired) && this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
            && Mathf.Abs(base.gameObject.transform.position.x - this.endOfPath1.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.endOfPath1.z) < this.detectionDistance)
        {
            this.endOfPath1.expired = true;
            this.aircraft.removeExpiredAircraft();
        }

        if (((!this.endOfPath2.expired) && this.aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure)
            && Mathf.Abs(base.gameObject.transform.position.x - this.endOfPath2.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.endOfPath2.z) < this.detectionDistance)
        {
            this.endOfPath2.expired = true;
            this.aircraft.removeExpiredAircraft();
        }

        // Expires for any aircraft. Only one still in goAround loses 1000 score and is removed;
        // others pass it with no effect.
        if (((!this.goAroundEndOfPath.expired))
            && Mathf.Abs(base.gameObject.transform.position.x - this.goAroundEndOfPath.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.goAroundEndOfPath.z) < this.detectionDistance)
        {
            this.goAroundEndOfPath.expired = true;
            if (this.aircraft.flightPhase == FlightPhase.goAround)
            {
                this.aircraft.airportScript.adjustScore(-1000f);
                this.aircraft.removeExpiredAircraft();
            }
        }

        // Reaching downwind always sets phase downWind, but the panel is not refreshed.
        // Fire-fighting aircraft are also reset to arrival speed at once.
        if ((!this.downwind.expired)
            && Mathf.Abs(base.gameObject.transform.position.x - this.downwind.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.downwind.z) < this.detectionDistance)
        {
            this.downwind.expired = true;
            if (aircraft.fireFighter)
            {
                this.aircraft.speed = this.aircraft.speedAssigned = this.aircraft.arrivalSpeed;
                this.aircraft.speedAdjustment = SpeedAdjustment.normal;
            }

            this.aircraft.flightPhase = FlightPhase.downWind;
        }

        // Drops right away; the fire is reduced three seconds later through Invoke by method name,
        // so decreaseFire must keep that name.
        if ((!this.drop.expired)
            && Mathf.Abs(base.gameObject.transform.position.x - this.drop.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.drop.z) < this.detectionDistance)
        {
            this.drop.expired = true;
            this.Invoke("decreaseFire", 3.0f);
            this.aircraft.drop();
        }

        // Assigns an arrival runway, passing 1 as the argument.
        if ((!this.arrive.expired)
            && Mathf.Abs(base.gameObject.transform.position.x - this.arrive.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.arrive.z) < this.detectionDistance)
        {
            this.arrive.expired = true;
            aircraft.assignArrivalRunway(1);
        }

        // Toggles the shared arrow: any value other than left becomes left, and left becomes
        // right. The inner check is always true on that path, so the toggle always flips.
        if ((!this.changeArrowDirection1.expired)
            && Mathf.Abs(base.gameObject.transform.position.x - this.changeArrowDirection1.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.changeArrowDirection1.z) < this.detectionDistance)
        {
            this.changeArrowDirection1.expired = true;
            // A down arrow also counts as "not left", so it turns into left on the first pass.
            if (this.aircraft.airportScript.arrowDirection1 != ArrowDirection.left)
            {
                this.aircraft.airportScript.arrowDirection1 = ArrowDirection.left;
                this.aircraft.changeArrowDirection(this.aircraft.airportScript.arrowDirection1);
            }
            else
            {
                if (this.aircraft.airportScript.arrowDirection1 != ArrowDirection.right)
                {
                    this.aircraft.airportScript.arrowDirection1 = ArrowDirection.right;
                    this.aircraft.changeArrowDirection(this.aircraft.airportScript.arrowDirection1);
                }
            }
        }

        if ((!this.changeArrowDirection2.expired)
            && Mathf.Abs(base.gameObject.transform.position.x - this.changeArrowDirection2.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.changeArrowDirection2.z) < this.detectionDistance)
        {
            this.changeArrowDirection2.expired = true;
            if (this.aircraft.airportScript.arrowDirection2 != ArrowDirection.left)
            {
                this.aircraft.airportScript.arrowDirection2 = ArrowDirection.left;
                this.aircraft.changeArrowDirection(this.aircraft.airportScript.arrowDirection2);
            }
            else
            {
                if (this.aircraft.airportScript.arrowDirection2 != ArrowDirection.right)
                {
                    this.aircraft.airportScript.arrowDirection2 = ArrowDirection.right;
                    this.aircraft.changeArrowDirection(this.aircraft.airportScript.arrowDirection2);
                }
            }
        }

        if ((!this.changeArrowDirection3.expired)
            && Mathf.Abs(base.gameObject.transform.position.x - this.changeArrowDirection3.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.changeArrowDirection3.z) < this.detectionDistance)
        {
            this.changeArrowDirection3.expired = true;
            if (this.aircraft.airportScript.arrowDirection3 != ArrowDirection.left)
            {
                this.aircraft.airportScript.arrowDirection3 = ArrowDirection.left;
                this.aircraft.changeArrowDirection(this.aircraft.airportScript.arrowDirection3);
            }
            else
            {
                if (this.aircraft.airportScript.arrowDirection3 != ArrowDirection.right)
                {
                    this.aircraft.airportScript.arrowDirection3 = ArrowDirection.right;
                    this.aircraft.changeArrowDirection(this.aircraft.airportScript.arrowDirection3);
                }
            }
        }

        if ((!this.changeArrowDirection4.expired)
            && Mathf.Abs(base.gameObject.transform.position.x - this.changeArrowDirection4.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.changeArrowDirection4.z) < this.detectionDistance)
        {
            this.changeArrowDirection4.expired = true;
            if (this.aircraft.airportScript.arrowDirection4 != ArrowDirection.left)
            {
                this.aircraft.airportScript.arrowDirection4 = ArrowDirection.left;
                this.aircraft.changeArrowDirection(this.aircraft.airportScript.arrowDirection4);
            }
            else
            {
                if (this.aircraft.airportScript.arrowDirection4 != ArrowDirection.right)
                {
                    this.aircraft.airportScript.arrowDirection4 = ArrowDirection.right;
                    this.aircraft.changeArrowDirection(this.aircraft.airportScript.arrowDirection4);
                }
            }
        }

        if ((!this.changeArrowDirection5.expired)
           && Mathf.Abs(base.gameObject.transform.position.x - this.changeArrowDirection5.x) < this.detectionDistance
           && Mathf.Abs(base.gameObject.transform.position.z - this.changeArrowDirection5.z) < this.detectionDistance)
        {
            this.changeArrowDirection5.expired = true;
            if (this.aircraft.airportScript.arrowDirection5 != ArrowDirection.left)
            {
                this.aircraft.airportScript.arrowDirection5 = ArrowDirection.left;
                this.aircraft.changeArrowDirection(this.aircraft.airportScript.arrowDirection5);
            }
            else
            {
                if (this.aircraft.airportScript.arrowDirection5 != ArrowDirection.right)
                {
                    this.aircraft.airportScript.arrowDirection5 = ArrowDirection.right;
                    this.aircraft.changeArrowDirection(this.aircraft.airportScript.arrowDirection5);
                }
            }
        }

        if ((!this.changeArrowDirection6.expired)
           && Mathf.Abs(base.gameObject.transform.position.x - this.changeArrowDirection6.x) < this.detectionDistance
           && Mathf.Abs(base.gameObject.transform.position.z - this.changeArrowDirection6.z) < this.detectionDistance)
        {
            this.changeArrowDirection6.expired = true;
            if (this.aircraft.airportScript.arrowDirection6 != ArrowDirection.left)
            {
                this.aircraft.airportScript.arrowDirection6 = ArrowDirection.left;
                this.aircraft.changeArrowDirection(this.aircraft.airportScript.arrowDirection6);
            }
            else
            {
                if (this.aircraft.airportScript.arrowDirection6 != ArrowDirection.right)
                {
                    this.aircraft.airportScript.arrowDirection6 = ArrowDirection.right;
                    this.aircraft.changeArrowDirection(this.aircraft.airportScript.arrowDirection6);
                }
            }
        }

        // Sets the arrow to down for this aircraft's display; no shared arrowDirection slot on
        // airportScript is written.
        if ((!this.changeArrowDirectionDown.expired)
            && Mathf.Abs(base.gameObject.transform.position.x - this.changeArrowDirectionDown.x) < this.detectionDistance
            && Mathf.Abs(base.gameObject.transform.position.z - this.changeArrowDirectionDown.z) < this.detectionDistance)
        {
            this.changeArrowDirectionDown.expired = true;
            this.aircraft.changeArrowDirection(ArrowDirection.down);
        }
    }

    /// <summary>
    /// Called by name through Invoke three seconds after a drop. It passes the aircraft type so the
    /// fire reduction can depend on the type.
    /// </summary>
    public void decreaseFire()
    {
        ForestFire.decreaseFire(aircraft.aircraftType);
    }

    /// <summary>
    /// Called by name through Invoke two seconds after rotation. It finishes takeoff: climbout
    /// phase, a panel refresh, the airborne flag, and the wake turned off.
    /// </summary>
    public void setFlightPhaseToClimbout()
    {
        this.aircraft.flightPhase = FlightPhase.climbout;
        this.main.refreshPanel(this.aircraft.gameObject);
        this.aircraft.airborne = true;
        this.aircraft.wakeOff();
    }

    /// <summary>
    /// Empty in this class and virtual, so a subclass can add gate waypoints.
    /// </summary>
    public virtual void addGateWaypoints()
    {
    }

    public virtual void checkForCone()
    {
    }

    /// <summary>
    /// Ends pushback at once with the aircraft stopped, then waits before taxi speed is restored.
    /// DC10, DC6, BER2 and CL215L wait 0.1 seconds; every other type waits 5. Passing false keeps
    /// the aircraft stopped after the wait.
    /// </summary>
    public void pushbackComplete(bool setTaxiSpeed = true)
    {
        this.aircraft.pushback = false;
        this.aircraft.speedAssigned = 0f;
        if (this.aircraft.aircraftType == AircraftType.DC10 ||
            this.aircraft.aircraftType == AircraftType.DC6 ||
            this.aircraft.aircraftType == AircraftType.BER2 ||
            this.aircraft.aircraftType == AircraftType.CL215L)
        {
            this.StartCoroutine(this.pushbackAndTurnComplete(0.1f, setTaxiSpeed));
        }
        else
        {
            this.StartCoroutine(this.pushbackAndTurnComplete(5f, setTaxiSpeed));
        }

        // Gate numbers are 1-based, so gate 1 uses jeepList[0]. Any exception from the lookup or
        // the send-away call is caught and ignored, so a gate with no matching jeep still
        // completes pushback.
        try
        {
            this.aircraft.jeepMotion =
                (this.aircraft.airportScript.jeepList[aircraft.gate - 1].transform).GetComponent<JeepMotion>();
            this.aircraft.jeepMotion.sendVehicleAway();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Coroutine run on this component. Unity stops it if the component is destroyed first, for
    /// example by destroyPath, and then finishedPushbackTurns is never set.
    /// </summary>
    private IEnumerator pushbackAndTurnComplete(float delayTime, bool setTaxiSpeed = true)
    {
        // The only pause in the sequence. The flag and taxi speed are applied only after this
        // delay, so the aircraft stays at the speed of 0 set by pushbackComplete until then.
        yield return new WaitForSeconds(delayTime);
        this.aircraft.finishedPushbackTurns = true;
        if (setTaxiSpeed)
        {
            this.aircraft.speedAssigned = this.aircraft.taxiSpeed;
        }
    }

    /// <summary>
    /// Empty in this class and virtual, so a subclass can choose the flight phase.
    /// </summary>
    public virtual void setFlightPhase()
    {
    }

    /// <summary>
    /// Appends the downwind, base and final points of whichever circuit side has the nearer
    /// downwind corner. A tie goes to the right side. The list is not cleared first, so these three
    /// follow any points already queued.
    /// </summary>
    public void addNearestCircuitPointsToList()
    {
        if (this.getDistance(this.ld) < this.getDistance(this.rd))
        {
            this.waypointList.Add(this.ld);
            this.waypointList.Add(this.lb);
            this.waypointList.Add(this.finalLb);
        }
        else
        {
            this.waypointList.Add(this.rd);
            this.waypointList.Add(this.rb);
            this.waypointList.Add(this.finalRb);
        }
    }

    /// <summary>
    /// Horizontal distance only; y is ignored, so an aircraft directly above a point is at distance
    /// 0. Example: dx 3, dz 4 gives 5.
    /// </summary>
    public float getDistance(Waypoint waypoint)
    {
        float dx = waypoint.x - base.gameObject.transform.position.x;
        float dz = waypoint.z - base.gameObject.transform.position.z;
        return Mathf.Sqrt(dx * dx + dz * dz);
    }

    /// <summary>
    /// The same horizontal distance measured to the accelerate point.
    /// </summary>
    public float measureDistanceOnDeparture()
    {
        float dx = this.accelerate.x - base.gameObject.transform.position.x;
        float dz = this.accelerate.z - base.gameObject.transform.position.z;
        return Mathf.Sqrt(dx * dx + dz * dz);
    }

    /// <summary>
    /// Computes the bearing from the aircraft to the head of waypointList, sets the altitude target
    /// from that waypoint, and returns the bearing wrapped into degrees. It reads waypointList[0],
    /// so an empty list throws ArgumentOutOfRangeException.
    /// </summary>
    public float directPoint(Waypoint waypoint)
    {
        float dx = this.waypointList[0].x - base.gameObject.transform.position.x;
        float dz = this.waypointList[0].z - base.gameObject.transform.position.z;
        float bearing = (float)Math.Atan2(dx, dz);
        bearing *= this.MATH180DIVPI;
        // Updates the altitude target as a side effect, so every yaw snap that calls this also
        // changes the assigned altitude.
        this.aircraft.altitudeAssigned = this.waypointList[0].y;
        return this.fixDegrees(bearing);
    }

    /// <summary>
    /// Applies at most one correction of 360. -90 becomes 270 and 370 becomes 10. Anything below 1,
    /// including 0, gets 360 added, so 0 becomes 360 and 0.5 becomes 360.5.
    /// </summary>
    public float fixDegrees(float degrees)
    {
        float result = degrees;
        if (result > 360f)
        {
            result -= 360f;
        }
        else if (result < 1f)
        {
            result += 360f;
        }

        return result;
    }

    /// <summary>
    /// Destroys only this component, not the aircraft's GameObject. Pending Invoke calls and
    /// coroutines on it stop with it.
    /// </summary>
    public void destroyPath()
    {
        UnityEngine.Object.Destroy(this);
    }

    /// <summary>
    /// Called by name through Invoke five seconds after the delayDeceleration point when a runway
    /// excursion is pending. It starts the shared emergency setup.
    /// </summary>
    private void runwayExcursion()
    {
        this.aircraft.airportScript.emergency.setUpEmergency();
    }
}
