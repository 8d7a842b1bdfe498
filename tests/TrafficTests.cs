// The traffic jobs: playing each airport, selecting and commanding aircraft, scoring and the modes' ends,
// separation; then the rules they rest on.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.LevelTests;

namespace Tests
{
    /// <summary>
    /// Every test opens a level through the statically imported Level helper, drives it with Play
    /// commands (clicks, key presses, waits, frames) and then checks the live aircraft, the Stats
    /// counters and the text that Play reports for the screen. Time passes only inside Play calls,
    /// so aircraft fields read between calls stay as they were after the last one.
    /// </summary>
    public class TrafficTests
    {
        /// <summary>
        /// This property is looked up again on each read, so it always finds the scene of the Play
        /// currently open. The tests read the aircraft list, the explosion, the replay flag and the
        /// game-over popup through it for every airport they load.
        /// </summary>
        static KingstonJamaica Tower => UnityEngine.Object.FindObjectOfType<KingstonJamaica>();

        /// <summary>
        /// This builds a new array on each read, leaving out null slots and aircraft whose objects
        /// are inactive. A caller that keeps the array sees no aircraft that spawn or go inactive
        /// later.
        /// </summary>
        static Aircraft[] Active => Tower.aircraftScriptList.Where(a => a != null && a.gameObject.activeInHierarchy).ToArray();

        /// <summary>
        /// First throws when no active aircraft is in that phase, so a test that calls this fails
        /// at that point rather than getting null.
        /// </summary>
        static Aircraft In(FlightPhase phase) => Active.First(a => a.flightPhase == phase);

        // the arrivals on final for the runway sent around, as a controller keeping it free would
        static void SendAroundOnFinal(string runway)
        {
            // This only reaches aircraft still in the final phase; aircraft already in flare or
            // landing roll are untouched. Callers run it inside an Until condition so that each
            // poll also catches arrivals that have turned final since the previous one.
            foreach (Aircraft x in Active.Where(x => x.runwayUsing == runway && x.flightPhase == FlightPhase.final)) x.assignedGoAround();
        }

        // wait, up to `seconds`, until the condition holds
        static void Until(Play play, Func<bool> done, float seconds) => Assert.True(WaitFor(play, seconds, done));

        /// <summary>
        /// Gives the aircraft's screen point as whole pixels with invariant formatting, ready to
        /// append to a click command. For example, a point at (812.6, 403.2) becomes "813 403".
        /// </summary>
        static string At(Aircraft a)
        {
            Vector3 s = Camera.main.WorldToScreenPoint(a.transform.position);
            return string.Format(CultureInfo.InvariantCulture, "{0:0} {1:0}", s.x, s.y);
        }

        /// <summary>
        /// Twelve airports times two patterns gives 24 cases, and each case is played in
        /// ContinuousPlay.
        /// </summary>
        [Theory]
        [InlineData("KingstonJamaica", "A")] [InlineData("KingstonJamaica", "B")]
        [InlineData("TorontoIsland", "A")] [InlineData("TorontoIsland", "B")]
        [InlineData("RockyMountain", "A")] [InlineData("RockyMountain", "B")]
        [InlineData("LaGuardia", "A")] [InlineData("LaGuardia", "B")]
        [InlineData("Vancouver", "A")] [InlineData("Vancouver", "B")]
        [InlineData("Castlegar", "A")] [InlineData("Castlegar", "B")]
        [InlineData("LosAngeles", "A")] [InlineData("LosAngeles", "B")]
        [InlineData("Boston", "A")] [InlineData("Boston", "B")]
        [InlineData("Seattle", "A")] [InlineData("Seattle", "B")]
        [InlineData("Gibraltar", "A")] [InlineData("Gibraltar", "B")]
        [InlineData("SanDiego", "A")] [InlineData("SanDiego", "B")]
        [InlineData("Dallas", "A")] [InlineData("Dallas", "B")]
        public void EveryAirportOpensWithDeparturesAtTheGatesAndLandsItsArrivals(string airport, string pattern)
        {
            using Play play = Level(airport, pattern, "ContinuousPlay");
            // A departure waiting at a gate has a gate number above zero. An aircraft has gate 0
            // once it has pushed back, as the gate test below waits for. At least three departures
            // must be waiting at the start.
            Assert.True(Active.Count(a => a.flightPhase == FlightPhase.requestingTaxi && a.gate > 0) >= 3);
            // The first landing may take up to 300 seconds of play, and no command is given
            // meanwhile.
            Until(play, () => Stats.sessionLandings >= 1, 300);
            // The counter is read from the session's text part, so the expected string keeps the
            // two spaces the UI puts after the colon.
            Assert.Contains("text UI/Panels/LandingsText: ARRIVALS:  1", play.Session.Part("Text:"));
            Assert.Equal(0, Stats.sessionMishaps);
        }

        // select an aircraft as the player would: at its point on the tower's screen, else its target on the radar
        static void Select(Play play, Aircraft a)
        {
            // A visible tip could sit over the click target, so it is pressed away before the
            // aircraft's point is worked out.
            if (play.Screen.Contains("button UI/PopupInfo/Background")) play.Do("press UI/PopupInfo/Background"); // a tip, tapped away
            Vector3 s = Camera.main.WorldToScreenPoint(a.transform.position);
            // The aircraft is clicked at its own point only when it is in front of the camera (z >
            // 0) and inside the box from 40 to 1400 across and 100 to 1000 up. Otherwise its radar
            // target is clicked instead.
            if (s.z > 0 && s.x > 40 && s.x < 1400 && s.y > 100 && s.y < 1000) { play.Do("wait 0.2\nclick " + At(a)); return; }
            // The radar target is matched through aircraftNumber equal to the aircraft's arrayPos.
            // First throws if there is no such target.
            var target = UnityEngine.Object.FindObjectsOfType<RadarTargetClickScript>().First(t => t.aircraftNumber == a.arrayPos);
            Rect r = UnityEngine.StandIn.UIGeometry.ScreenRect((RectTransform)target.transform);
            play.Do(string.Format(CultureInfo.InvariantCulture, "wait 0.2\nclick {0:0} {1:0}", r.center.x, r.center.y));
        }

        [Fact]
        public void PanelsThatHideAButtonForTheAirportOpenAgain()
        {
            using (Play play = Level("KingstonJamaica", "A", "ContinuousPlay"))
            {
                // The first part checks that after the Faster command, selecting the same arrival
                // again shows that button disabled. Single requires exactly one screen line for
                // it.
                Aircraft a = Arrival(play);
                Select(play, a);
                play.Do("key f\nwait 0.5");
                Select(play, a);
                Assert.EndsWith("(disabled)", play.Screen.Split('\n').Single(l => l.Contains("Panel_Inbound/Panel/Faster")));
            }
            using (Play play = Level("LosAngeles", "A", "ContinuousPlay"))
            {
                // In Los Angeles the runwayA button is absent for the departure at gate 1 and
                // present for the one at gate 4. That shows the buttons are set for each aircraft
                // selected, not left from the panel shown before.
                Select(play, Active.First(a => a.flightPhase == FlightPhase.requestingTaxi && a.gate == 1));
                Assert.DoesNotContain("Panel_RequestingTaxi/Panel/runwayA", play.Screen);
                Aircraft next = Active.First(a => a.flightPhase == FlightPhase.requestingTaxi && a.gate == 4);
                Select(play, next); // a click closes the open panel
                Select(play, next);
                Assert.Contains("Panel_RequestingTaxi/Panel/runwayA", play.Screen);
            }
        }

        [Fact]
        public void ADepartureClickedAtItsGateTaxisHoldsShortAndTakesOffOnTheKey()
        {
            using Play play = Level("Boston", "A", "BuildingTraffic");
            Aircraft a = In(FlightPhase.requestingTaxi);
            // This departure waits at its gate on screen, so a direct click at its point opens the
            // panel.
            play.Do("click " + At(a));
            Assert.Contains("text UI/Panels/Panel_RequestingTaxi/Panel/Image/Text: ASSIGN A DEPARTURE RUNWAY", play.Screen);
            // At Boston with pattern A, the runwayA button carries runway 32, which is the runway
            // the path type checked below is named for.
            Assert.Contains("button UI/Panels/Panel_RequestingTaxi/Panel/runwayA \"RUNWAY 32\"", play.Screen);
            play.Do("press UI/Panels/Panel_RequestingTaxi/Panel/runwayA\nwait 1");
            Assert.Equal(FlightPhase.taxiOut, a.flightPhase);
            Assert.IsType<Path_BO_Dep_32>(a.aircraftPath);
            Assert.DoesNotContain("Panel_RequestingTaxi", play.Screen);
            // Holding short means pushback is over, the aircraft has stopped, and it is less than
            // 60 units from the hold-short line. The wait allows up to 400 seconds.
            Until(play, () => !a.pushback && a.speed == 0 && a.aircraftPath.getDistance(a.aircraftPath.holdShortLine) < 60, 400);
            Select(play, a);
            Assert.Contains("button UI/Panels/Panel_TaxiOut/Panel/TakeOff", play.Screen);
            play.Do("key t");
            Until(play, () => Stats.sessionTakeoffs == 1, 120);
            Assert.Contains("text UI/Panels/TakeoffsText: DEPARTURES:  1", play.Session.Part("Text:"));
            // The score only has to be positive; its amount is not checked.
            Assert.True(Stats.sessionScore > 0);
        }

        // the departure from gate 1 taxis on past the aircraft parked at the next gates (they never move, so one it
        // gave way to would hold it for good), crosses on its clearance and takes off on the key
        [Theory]
        [InlineData("TorontoIsland")]
        [InlineData("LosAngeles")]
        public void TheDepartureFromGateOneTaxisPastItsParkedNeighboursAndTakesOff(string airport)
        {
            using Play play = Level(airport, "B", "ContinuousPlay");
            // Single requires exactly one departure waiting at gate 1.
            Aircraft a = Active.Single(x => x.gate == 1 && x.flightPhase == FlightPhase.requestingTaxi);
            // Clear invokes the ground-radar target's button handler directly, which selects the
            // aircraft without a screen click, and then sends the key.
            void Clear(string key) // its target on the ground radar clicked, then the key
            {
                UnityEngine.Object.FindObjectOfType<NewAsdeDisplay>().targetList[a.arrayPos].GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                play.Do("key " + key);
            }
            Select(play, a);
            play.Do("press UI/Panels/Panel_RequestingTaxi/Panel/runwayA");
            // The first stop is in taxiShort, with its holdForOther point already expired; the key
            // c then clears it on.
            Until(play, () => a.flightPhase == FlightPhase.taxiShort && a.speed == 0 && a.aircraftPath.holdForOther.expired, 300);
            Clear("c");
            // The second stop is in taxiOut at the expired hold-short line, which is where the key
            // t applies.
            Until(play, () => a.flightPhase == FlightPhase.taxiOut && a.speed == 0 && a.aircraftPath.holdShortLine.expired, 300);
            // This sends the finals on this runway around and is true only when no other aircraft
            // on the runway is in flare or landing roll. Aircraft already past final cannot be
            // sent around, so the wait lets them leave the runway.
            bool RunwayKeptFree()
            {
                SendAroundOnFinal(a.runwayUsing);
                return !Active.Any(x => x != a && x.runwayUsing == a.runwayUsing && (x.flightPhase == FlightPhase.flare || x.flightPhase == FlightPhase.landingRoll));
            }
            Until(play, RunwayKeptFree, 60);
            Clear("t");
            // The finals are still sent around on each poll until the takeoff counts, so no
            // arrival lands while the departure rolls.
            Until(play, () => RunwayKeptFree() && Stats.sessionTakeoffs == 1, 120);
        }

        [Fact]
        public void TheBottomRightZoneOpensTheLongestWaitingDepartureAndARightClickTogglesItsTag()
        {
            using Play play = Level("KingstonJamaica", "B", "ContinuousPlay");
            // The longest waiting departure is the one with the smallest timeStartedWaitingAtGate.
            Aircraft first = Active.Where(a => a.flightPhase == FlightPhase.requestingTaxi).OrderBy(a => a.timeStartedWaitingAtGate).First();
            // Screen y counts up from the bottom, so the point (1800, 30) lies in the bottom-right
            // zone that the test is named for.
            play.Do("click 1800 30");
            Assert.Same(first, Main.instance.aircraftWithOpenPanel);
            Assert.Contains("Panel_RequestingTaxi/Panel/runwayA", play.Screen);
            // Tag finds the single screen line for this aircraft's tag that begins with READY; a
            // hidden tag image is reported at the end of that line.
            string Tag() => play.Screen.Split('\n').Single(l => l.StartsWith("tag " + first.callsign + ": READY"));
            Assert.DoesNotContain("(image hidden)", Tag());
            play.Do("rclick " + At(first));
            Assert.EndsWith("(image hidden)", Tag());
            play.Do("rclick " + At(first));
            Assert.DoesNotContain("(image hidden)", Tag());
        }

        [Fact]
        public void KeysThatDoNotApplyToTheAircraftsPhaseChangeNothing()
        {
            using Play play = Level("TorontoIsland", "A", "ContinuousPlay");
            Aircraft a = In(FlightPhase.requestingTaxi);
            // None of these eight keys applies to an aircraft waiting for taxi. Each pass opens
            // its panel with a click, sends one key, and then checks that the phase has not
            // changed and no panel is left open.
            foreach (string key in new[] { "t", "l", "h", "c", "f", "s", "g", "e" })
            {
                play.Do("click " + At(a) + "\nkey " + key);
                Assert.Equal(FlightPhase.requestingTaxi, a.flightPhase);
                Assert.Null(Main.instance.aircraftWithOpenPanel);
            }
        }

        [Fact]
        public void ArrivalsTakeSpeedApproachAndGoAroundCommandsFromKeysAndButtons()
        {
            using Play play = Level("Seattle", "A", "ContinuousPlay");
            Aircraft a = Arrival(play);
            Select(play, a);
            Assert.Contains("Panel_Inbound/Panel/Faster", play.Screen);
            // The sum of the path's lb x and z serves as a single number that changes when the
            // approach is changed.
            float lb = a.aircraftPath.lb.x + a.aircraftPath.lb.z;
            play.Do("key f");
            Assert.Equal(SpeedAdjustment.faster, a.speedAdjustment);
            Select(play, a);
            // Pressing Slower once after Faster brings the setting back to normal rather than to
            // slow.
            play.Do("press UI/Panels/Panel_Inbound/Panel/Slower");
            Assert.Equal(SpeedAdjustment.normal, a.speedAdjustment);
            Select(play, a);
            play.Do("key e");
            Assert.NotEqual(lb, a.aircraftPath.lb.x + a.aircraftPath.lb.z);
            Until(play, () => a.flightPhase == FlightPhase.final, 200);
            Select(play, a);
            play.Do("press UI/Panels/Panel_FinalApproach/Panel/GoAround");
            Assert.Equal(FlightPhase.goAround, a.flightPhase);
            // Only the name of the path type is checked, so any go-around path passes.
            Assert.Contains("GoAround", a.aircraftPath.GetType().Name);
        }

        // an arrival flies into an aircraft parked at its gate
        static (Aircraft, Aircraft) Collide(Play play)
        {
            // The arrival is placed 10 units above the parked departure. Two frames then let the
            // game detect the contact.
            Aircraft arrival = Arrival(play), parked = In(FlightPhase.requestingTaxi);
            arrival.transform.position = parked.transform.position + Vector3.up * 10;
            play.Do("frames 2");
            return (arrival, parked);
        }

        [Fact]
        public void AConflictCrashesBothWithAnExplosionAndEndsTheShiftAfterFiveSecondsThenReplays()
        {
            using Play play = Level("KingstonJamaica", "A", "BuildingTraffic");
            var (arrival, parked) = Collide(play);
            Assert.True(arrival.crashed && parked.crashed);
            Assert.Equal(1, Stats.sessionMishaps);
            Assert.Contains("text UI/Panels/MishapsText: CRASHES:  1", play.Session.Part("Text:"));
            Assert.True(Tower.explosion1.activeInHierarchy);
            // After four seconds the popup must still be absent, and by nine seconds it must be
            // up; that puts the five-second delay in the test's name between those two checks.
            play.Do("wait 4");
            Assert.DoesNotContain("PopupGameOver", play.Screen);
            play.Do("wait 5");
            Assert.Contains("button UI/Panels/PopupGameOver/Panel/ReplayButton", play.Screen);
            Assert.DoesNotContain("The fire must be out", play.Screen);
            // The replay button is pressed two seconds after the popup check.
            play.Do("wait 2\npress UI/Panels/PopupGameOver/Panel/ReplayButton\nwait 1");
            Assert.DoesNotContain("PopupGameOver", play.Screen);
            // After the replay starts, the arrival that crashed is active again while
            // Tower.replaying is set.
            Assert.True(arrival.gameObject.activeSelf && Tower.replaying);
            play.Do("wait 25"); // up to the crash again, the aircraft that flew fewer than the 500 replayed frames included
            Assert.True(Tower.popupGameOver.activeSelf);
        }

        [Fact]
        public void ANearMissHighUpDoesNotStopACollisionBelowFromCounting()
        {
            using Play play = Level("Boston", "A", "ContinuousPlay");
            Aircraft departure = In(FlightPhase.requestingTaxi);
            play.Do("click " + At(departure) + "\npress UI/Panels/Panel_RequestingTaxi/Panel/runwayA\nwait 1");
            Until(play, () => !departure.pushback && departure.speed == 0 && departure.aircraftPath.getDistance(departure.aircraftPath.holdShortLine) < 60, 400);
            Select(play, departure);
            play.Do("key t");
            Aircraft[] arrivals = null;
            // The assignment inside the condition keeps the arrivals found on the poll that
            // satisfied it. The departure must be above 600 and at least two arrivals above 500.
            Until(play, () => departure.transform.position.y > 600 && (arrivals = Active.Where(x => x.arrivalOrDeparture == ArrivalOrDeparture.arrival
                && x.transform.position.y > 500).ToArray()).Length >= 2, 400);
            // The parked aircraft is taken from a slot after the departure's, which sets the order
            // in which the two contacts are checked.
            Aircraft parked = Active.Where(x => x.flightPhase == FlightPhase.requestingTaxi && x.arrayPos > departure.arrayPos).First();
            arrivals[0].transform.position = departure.transform.position + Vector3.right * 10; // checked first, as the departure's slot is lower
            // The second arrival is put 10 units above the parked aircraft, near the ground, while
            // the first sits beside the departure at altitude.
            arrivals[1].transform.position = parked.transform.position + Vector3.up * 10;
            play.Do("wait 0.3");
            // Exactly one crash counts: the contact near the ground is counted even though the
            // pair at altitude was checked first.
            Assert.Equal(1, Stats.sessionMishaps);
        }

        [Fact]
        public void InContinuousPlayACrashCountsButTheShiftGoesOn()
        {
            using Play play = Level("Boston", "B", "ContinuousPlay");
            Collide(play);
            // Seven seconds is longer than the delay after which the shift ends in the other
            // modes, yet no popup appears here.
            play.Do("wait 7");
            Assert.Equal(1, Stats.sessionMishaps);
            Assert.DoesNotContain("PopupGameOver", play.Screen);
        }

        [Fact]
        public void TwoSlowAircraftOnTheGroundGiveWayInsteadOfCrashing()
        {
            using Play play = Level("Boston", "A", "ContinuousPlay");
            Aircraft ahead = In(FlightPhase.requestingTaxi);
            // Twenty seconds of taxiing moves ahead away from its gate and out of the
            // requestingTaxi phase, so the query below finds a different aircraft.
            play.Do("click " + At(ahead) + "\npress UI/Panels/Panel_RequestingTaxi/Panel/runwayA\nwait 20");
            Aircraft behind = Active.First(a => a.flightPhase == FlightPhase.requestingTaxi);
            // The follower is put 50 units straight behind ahead, facing the same way at speed 10,
            // so that the closing pair is on the ground and slow.
            behind.transform.position = ahead.transform.position - ahead.transform.forward * 50;
            behind.transform.rotation = ahead.transform.rotation;
            behind.heading = behind.headingAssigned = ahead.heading;
            behind.speed = 10;
            play.Do("frames 2");
            // Instead of crashing, the follower records the aircraft it waits for as that
            // aircraft's arrayPos.
            Assert.Equal(ahead.arrayPos, behind.stopForTraffic);
            Assert.Equal(0, Stats.sessionMishaps);
        }

        [Theory]
        [InlineData("TimeTrial", true)]
        [InlineData("Move100", true)]
        [InlineData("ContinuousPlay", false)]
        public void TimeTrialEndsAtFifteenMinutesAndMoveHundredAtAHundredMovements(string mode, bool ends)
        {
            using Play play = Level("LaGuardia", "A", mode);
            // The clock is set to 899.5 seconds, half a second before fifteen minutes (900 s), and
            // the four seconds of play below pass that mark.
            if (mode == "TimeTrial") Stats.sessionTimeElapsed = 899.5f;
            else { Stats.sessionLandings = 60; Stats.sessionTakeoffs = 39; Tower.adjustTakeoffs(1); }
            play.Do("wait 4");
            Assert.Equal(ends, play.Screen.Contains("UI/Panels/PopupGameOver"));
        }

        [Fact]
        public void BuildingTrafficRaisesTheTrafficRateInSteps()
        {
            using Play play = Level("Vancouver", "B", "BuildingTraffic");
            Stats.sessionLandings = 9;
            // The rate is checked after each adjustLandings call: after the call made at 9
            // landings it must be 5, and after the one made at 59 landings it must be 9.
            Tower.adjustLandings(1);
            Assert.Equal(5f, GameManager.busyness);
            Stats.sessionLandings = 59;
            Tower.adjustLandings(1);
            Assert.Equal(9f, GameManager.busyness);
        }

        [Fact]
        public void AWaitingAircraftsScoreDecaysToItsFloorAndSatisfactionFalls()
        {
            using Play play = Level("RockyMountain", "A", "BuildingTraffic");
            Aircraft a = In(FlightPhase.requestingTaxi);
            // The satisfaction slider value is read before the wait so that the fall can be
            // checked after it.
            float satisfaction = GameObject.Find("UI/Panels/Panel_Toolbar/sanitySlider").GetComponent<UnityEngine.UI.Slider>().value;
            play.Do("wait 10");
            // After ten seconds of waiting the score is near 900, and after ninety it stays at its
            // floor of 200.
            Assert.InRange(a.aircraftScore, 895, 905);
            Assert.True(GameObject.Find("UI/Panels/Panel_Toolbar/sanitySlider").GetComponent<UnityEngine.UI.Slider>().value < satisfaction);
            play.Do("wait 80");
            Assert.Equal(200, a.aircraftScore);
        }

        [Fact]
        public void AClosedRunwayIsLeftOutOfTheDepartureButtonsAndPathsAndArrivals()
        {
            // The Play setup sets tutorial_shown before the game starts, and the menu is then
            // walked by button presses rather than through Level.
            using var play = new Play(_ => PlayerPrefs.SetInt("tutorial_shown", 1));
            // As the asserts show, pressing bo3233/32 before choosing the pattern and mode is what
            // leaves runway 32 closed here.
            play.Do("press Canvas/Play\npress Canvas/Boston\npress Canvas/bo3233/32\npress \"Canvas/Pattern A\"\npress Canvas/ContinuousPlay");
            Aircraft a = In(FlightPhase.requestingTaxi);
            play.Do("click " + At(a));
            string panel = play.Session.Part("Panel_RequestingTaxi/Panel/runway");
            Assert.DoesNotContain("RUNWAY 32", panel);
            Assert.Contains("runwayA \"RUNWAY 33L\"", panel);
            play.Do("press UI/Panels/Panel_RequestingTaxi/Panel/runwayA");
            Assert.IsType<Path_BO_Dep_33L>(a.aircraftPath);
            Until(play, () => Active.Any(x => x.arrivalOrDeparture == ArrivalOrDeparture.arrival), 120);
            // Every arrival active at that moment is checked, and none may use runway 32.
            Assert.All(Active.Where(x => x.arrivalOrDeparture == ArrivalOrDeparture.arrival), x => Assert.NotEqual("32", x.runwayUsing));
        }

        [Fact]
        public void ALandedArrivalTakesTheFirstFreeGateOfItsApronAndAPushbackFreesIt()
        {
            using Play play = Level("Castlegar", "A", "ContinuousPlay");
            Aircraft parked = Active.First(a => a.flightPhase == FlightPhase.requestingTaxi && a.gate == 1);
            play.Do("click " + At(parked) + "\npress UI/Panels/Panel_RequestingTaxi/Panel/runwayA");
            // The gate stays taken after the runway is assigned and is freed only once the
            // aircraft's gate reads 0.
            Assert.True(GateManager.gate1.taken);
            Until(play, () => parked.gate == 0, 60);
            Assert.False(GateManager.gate1.taken);
            var gates = new[] { GateManager.gate1, GateManager.gate2, GateManager.gate3, GateManager.gate4, GateManager.gate5 };
            // This gives the one-based number of the first free gate; if none were free, FindIndex
            // returns -1 and the value would be 0. For example, if only gate 1 is free, the value
            // is 1.
            int free = Array.FindIndex(gates, g => !g.taken) + 1;
            Func<Aircraft[]> gated = () => Active.Where(a => a.arrivalOrDeparture == ArrivalOrDeparture.arrival && a.gate != 0).ToArray();
            Aircraft[] before = gated();
            // This waits for an arrival that holds a gate and was not in the list taken before.
            Until(play, () => gated().Except(before).Any(), 300);
            Assert.Equal(free, gated().Except(before).First().gate);
            Assert.True(gates[free - 1].taken);
        }

        [Fact]
        public void ADepartureCrossesOnCLinesUpTakesOffImmediatelyAndAbortsOntoItsArrivalPath()
        {
            using Play play = Level("Boston", "A", "ContinuousPlay");
            Aircraft a = In(FlightPhase.requestingTaxi);
            // At Boston with pattern A, runwayB leads to the 33L departure path.
            play.Do("click " + At(a) + "\npress UI/Panels/Panel_RequestingTaxi/Panel/runwayB");
            Assert.IsType<Path_BO_Dep_33L>(a.aircraftPath);
            // The aircraft has stopped where its next waypoint is named pastHoldForOther, which is
            // the point where the Cross command applies.
            Until(play, () => a.speed == 0 && a.aircraftPath.waypointList[0].name.StartsWith("pastHoldForOther"), 300);
            Select(play, a);
            Assert.Contains("Panel_TaxiShort/Panel/Cross", play.Screen);
            play.Do("key c");
            Assert.Equal(Instruction.cross, a.instruction);
            Until(play, () => a.flightPhase == FlightPhase.taxiOut && a.speed == 0, 300);
            Select(play, a);
            play.Do("press UI/Panels/Panel_TaxiOut/Panel/LineUp");
            Assert.Equal(Instruction.lineUp, a.instruction);
            Select(play, a);
            // After the line-up command the aircraft may still be in taxiOut or already past the
            // hold line; each case has its own panel and button, so the button is picked by the
            // current phase.
            play.Do("press UI/Panels/Panel_" + (a.flightPhase == FlightPhase.taxiOut ? "TaxiOut/Panel/iTakeOff" : "PastHoldLine/Panel/TakeOff"));
            Until(play, () => a.flightPhase == FlightPhase.takeoff, 60);
            Select(play, a);
            play.Do("press UI/Panels/Panel_Takeoff/Panel/Abort");
            // Aborting a takeoff puts the aircraft on the arrival path of the same runway.
            Assert.IsType<Path_BO_Arr_33L>(a.aircraftPath);
            Until(play, () => // its runway kept free while it rolls out
            {
                SendAroundOnFinal(a.runwayUsing);
                return a.flightPhase == FlightPhase.taxiIn;
            }, 120);
            Assert.Equal(0, Stats.sessionMishaps);
        }

        [Fact]
        public void AnArrivalChangesRunwayAndExpeditesOff()
        {
            using Play play = Level("LosAngeles", "B", "ContinuousPlay");
            Aircraft a = Arrival(play);
            Select(play, a);
            // The wait gives the runway change panel time to appear before its text is read.
            play.Do("press \"UI/Panels/Panel_Inbound/Panel/Change Runway\"\nwait 0.3");
            string panel = play.Session.Part("Panel_RunwayChange/Panel/runway");
            Assert.Contains("RUNWAY 06R", panel);
            Assert.Contains("RUNWAY 07L", panel);
            string other = a.runwayUsing == "06R" ? "07L" : "06R";
            // The lettered button is found by its label, because the panel's text does not fix
            // which letter carries the other runway.
            var button = new[] { "A", "B", "C", "D" }.First(l => panel.Contains("runway" + l + " \"RUNWAY " + other + "\""));
            play.Do("press UI/Panels/Panel_RunwayChange/Panel/runway" + button);
            Assert.Equal(other, a.runwayUsing);
            Until(play, () => a.flightPhase == FlightPhase.landingRoll, 300);
            Select(play, a);
            // The key e, given while the arrival is in its landing roll, sets expeditingOff.
            play.Do("key e");
            Assert.True(a.expeditingOff);
        }
    }
}
