// The jobs in a level: emergencies and the fire trucks, the forest fire, weather, the radio, the radar and
// ASDE screens, the in-game settings, the level's popups and the aircraft's moving parts.
using System;
using System.Collections.Generic;
using System.Linq;
using DigitalRuby.RainMaker;
using UnityEngine;
using Xunit;
using static Tests.LevelTests;

namespace Tests
{
    /// <summary>
    /// Drives whole levels through scripted input (waits, clicks, presses, drags, slider sets, key
    /// presses) and through direct calls into the game's components, then checks component state,
    /// PlayerPrefs, the names of clips played as one-shots and the text of the screen dump. Each
    /// test opens its level with Level in a using block, so the level is disposed when the test
    /// ends. Most timing checks pass WaitFor a number of seconds and a condition. The static
    /// helpers at the top find the airport component, read the played clips and the notification
    /// text, and open an aircraft's panel. Give and Settings set up an emergency or change the
    /// in-game sliders the same way for every test that needs them.
    /// </summary>
    public class EffectsTests
    {
        /// <summary>
        /// The lookup runs again on every access. After a test quits and loads another level, it
        /// therefore finds the new scene's component rather than a stale one. It is used for every
        /// airport, Castlegar and Seattle included.
        /// </summary>
        static KingstonJamaica Airport => UnityEngine.Object.FindObjectOfType<KingstonJamaica>();
        /// <summary>
        /// Indexes the AudioSources in GetComponents order. In these tests source 1 carries
        /// notification and effect sounds and source 2 the radio voices. Each call builds a new
        /// list of clip names, so the result is a snapshot taken when it is called.
        /// </summary>
        static List<string> Played(int source) => Airport.GetComponents<AudioSource>()[source].oneShots.Select(c => c.name).ToList();
        /// <summary>
        /// This one Text shows emergency announcements, forest-fire messages and award notices
        /// alike, so every check of a message reads it here.
        /// </summary>
        static string Notice => GameObject.Find("UI/Panels/achievementNotification/bg/Text").GetComponent<UnityEngine.UI.Text>().text;

        /// Opens an aircraft's panel the player's way: a click on it in the tower view.
        static void Select(Play play, Aircraft a)
        {
            // Screen points count pixels from the bottom-left corner. Only x and y are used as the
            // click position, and the depth in z is ignored.
            Vector3 p = Camera.main.WorldToScreenPoint(a.transform.position);
            // Invariant formatting keeps the decimal point a '.' whatever the culture, because the
            // script is parsed as text. The click comes after 0.2 s of game time has passed.
            play.Do(FormattableString.Invariant($"wait 0.2\nclick {p.x} {p.y}"));
        }

        /// Opens an aircraft's panel by its target on the ground radar, wherever the aircraft is.
        static void OpenOnTheGroundRadar(Aircraft a) => UnityEngine.Object.FindObjectOfType<NewAsdeDisplay>()
            .targetList[Airport.aircraftScriptList.IndexOf(a)].GetComponent<UnityEngine.UI.Button>().onClick.Invoke();

        // ---------- emergencies ----------

        /// Gives an aircraft an emergency of a type as Emergency.newFlight's pre-setup does; set up now (as for an arrival)
        /// or left to the waypoint that sets it up.
        static void Give(Aircraft a, EmergencyType type, bool now)
        {
            // The airport has one Emergency, so a later Give takes its aircraft reference over
            // from the earlier one.
            Emergency e = Airport.emergency;
            e.aircraftGameObject = a.gameObject;
            e.aircraftScript = a;
            // The chained assignment sets the same type on the emergency and on the aircraft's
            // currentEmergency.
            e.emergencyType = a.currentEmergency = type;
            // Marks the emergency as pending, which is the state newFlight leaves it in once it
            // has chosen one.
            e.preSetupInEffect = true;
            // With now false the effects wait for the aircraft's waypoint. The departure,
            // runway-excursion and blown-tyre tests rely on that.
            if (now) e.setUpEmergency();
        }

        /// <summary>
        /// Follows an engine fire on an arrival through the truck's states in order: respond,
        /// attend, retreat, standbye. Each wait has its own time budget, and the 300 s one covers
        /// the landing.
        /// </summary>
        [Fact]
        public void AnEmergencyIsAnnouncedAndTheFireTrucksGoOutToTheStoppedAircraftAndBack()
        {
            using Play play = Level("KingstonJamaica", "A", "ContinuousPlay");
            Aircraft a = Arrival(play);
            // The emergency is set up at once, so the EMR label is checked before any game time
            // has passed.
            Give(a, EmergencyType.engine_fire, true);
            Assert.Equal("EMR", a.aircraftLabelEmrText.text);
            Assert.True(WaitFor(play, 6, () => Notice == a.callsign + " has an engine fire!"));
            // Checked right after the notice appears, which shows the notification sound plays on
            // source 1 together with the announcement.
            Assert.Contains("sound_notification", Played(1));
            // Only fireTruck1 is checked for the aircraft it serves. fireTruck2 is checked only
            // for its state.
            FireTruck truck = Airport.fireTruck1.GetComponent<FireTruck>(), other = Airport.fireTruck2.GetComponent<FireTruck>();
            Assert.True(WaitFor(play, 300, () => truck.fireTruckState == FireTruck.FireTruckState.respond));
            // One tuple assertion checks three values at once: the truck's aircraft, the
            // aircraft's phase and its speed, which must be exactly 0.
            Assert.Equal((a, FlightPhase.disabled, 0f), (truck.aircraft, a.flightPhase, a.speed));
            // The chute shows while the aircraft is disabled, and the check after the retreat
            // shows it is put away again.
            Assert.True(a.chute1.activeSelf);
            Assert.Equal(FireTruck.FireTruckState.respond, other.fireTruckState);
            Assert.True(WaitFor(play, 30, () => truck.fireTruckState == FireTruck.FireTruckState.attend));
            // getDistance must lie between 0 and 200 once the truck attends, that is, near the
            // stopped aircraft.
            Assert.InRange(truck.getDistance(), 0, 200);
            Assert.True(WaitFor(play, 4, () => truck.spray.isPlaying));
            // The fire counts as out when the engine_fire object is switched off, which happens
            // within 11 s of the spray starting.
            Assert.True(WaitFor(play, 11, () => !a.engine_fire.activeSelf));
            Assert.True(WaitFor(play, 21, () => truck.fireTruckState == FireTruck.FireTruckState.retreat));
            // Once the truck retreats, the emergency flag is cleared and the chute is hidden
            // together.
            Assert.False(a.emergencyInEffect || a.chute1.activeSelf);
            // The aircraft goes back to taxiing as taxiShort, not to the phase it had before it
            // was disabled.
            Assert.Equal(FlightPhase.taxiShort, a.flightPhase);
            Assert.True(WaitFor(play, 31, () => truck.fireTruckState == FireTruck.FireTruckState.standbye));
        }

        /// Every nth eligible flight at the rate chosen in ChooseGameMode gets an emergency: none at rate none, at Vancouver,
        /// at Kingston for a player who owns no airport, or on props, firefighters and business jets.
        [Theory]
        [InlineData("KingstonJamaica", true, "None", AircraftType.A320, 0)]
        [InlineData("KingstonJamaica", true, "Few", AircraftType.A320, 30)]
        [InlineData("KingstonJamaica", true, "Frequent", AircraftType.A320, 20)]
        [InlineData("KingstonJamaica", true, "Insanity", AircraftType.A320, 10)]
        [InlineData("KingstonJamaica", false, "Insanity", AircraftType.A320, 0)]
        [InlineData("Boston", false, "Insanity", AircraftType.B737, 10)]
        [InlineData("Vancouver", true, "Insanity", AircraftType.A320, 0)]
        [InlineData("KingstonJamaica", true, "Insanity", AircraftType.DH8, 0)]
        [InlineData("KingstonJamaica", true, "Insanity", AircraftType.DC10, 0)]
        [InlineData("KingstonJamaica", true, "Insanity", AircraftType.GLF4, 0)]
        public void EmergencyChoiceByAirportRateAndType(string airport, bool owner, string rate, AircraftType type, int nth)
        {
            using Play play = Level(airport, "A", "ContinuousPlay", () => PlayerPrefs.SetInt("playerOwns_Seattle", owner ? 1 : 0), rate);
            // The aircraft comes from the Level call above, whose setup action writes
            // playerOwns_Seattle before the level loads. The rate name is passed to Level as its
            // last argument.
            Aircraft a = Arrival(play);
            // The type is overwritten after spawning, so the exclusion by type is tried on the
            // same arrival in each case.
            a.aircraftType = type;
            Emergency e = Airport.emergency;
            // flights ends as the number of the last newFlight call: the one that chose an
            // emergency, or 40 if none did.
            int flights = 0;
            // n starts after the counter's value at level start, so it counts the flights the
            // emergency has seen. Example at Insanity with a counter of 0: calls 1 to 9 leave no
            // emergency, call 10 sets preSetupInEffect, the loop stops and flights is 10.
            for (int n = e.countForRandomEmergency + 1; n <= 40 && !e.preSetupInEffect && a.currentEmergency == EmergencyType.none; n++)
            {
                // The same aircraft is fed again and again as if it were a new flight. Only the
                // counter and the type check decide the outcome.
                e.newFlight(a.gameObject, a);
                flights = n;
            }
            // nth 0 means no flight ever qualifies, so the loop runs up to its cap of 40.
            Assert.Equal(nth == 0 ? 40 : nth, flights);
            // An emergency has to be chosen exactly when the data row expects one.
            Assert.Equal(nth == 0, a.currentEmergency == EmergencyType.none);
        }

        [Fact]
        public void EmergencyTypesTakeTurnsFromTheDepartureAndArrivalLists()
        {
            using Play play = Level("KingstonJamaica", "A", "ContinuousPlay", () => PlayerPrefs.SetInt("playerOwns_Boston", 1), "Insanity");
            Aircraft a = Arrival(play);
            a.aircraftType = AircraftType.A320;
            Emergency e = Airport.emergency;
            a.arrivalOrDeparture = ArrivalOrDeparture.departure;
            // A departure's emergency is chosen from emergencyList_departure.
            for (int n = 0; n < 10 && !e.preSetupInEffect; n++) e.newFlight(a.gameObject, a);
            EmergencyType first = a.currentEmergency;
            Assert.False(a.emergencyInEffect); // a departure's emergency waits for its waypoint
            // Sets up the chosen emergency by hand, then ends it with emergencyOver. The aircraft
            // is clear again before it is fed as an arrival.
            e.setUpEmergency();
            a.emergencyOver();
            a.arrivalOrDeparture = ArrivalOrDeparture.arrival;
            // Loops until the arrival list gives this aircraft a type.
            for (int n = 0; n < 10 && a.currentEmergency == EmergencyType.none; n++) e.newFlight(a.gameObject, a);
            // The arrival type has to be the entry one step after the departure's index, wrapping
            // at 9. For example, a departure at index 8 is followed by arrival entry 0, and one at
            // index 3 by arrival entry 4.
            int turn = e.emergencyList_departure.IndexOf(first);
            Assert.Equal(e.emergencyList_arrival[(turn + 1) % 9], a.currentEmergency);
        }

        /// <summary>
        /// Each row lists what setUpEmergency switches on for a type: smoke, engine fire, cabin
        /// fire, the pending 3-minute crash timer, ground assistance and truck spray. It also gives
        /// the seconds after which the aircraft is put back on an arrival path (0 for none) and the
        /// sound that must play.
        /// </summary>
        [Theory]
        //          type                          smoke  engine cabin  timer  ground spray  returns after, sound
        [InlineData(EmergencyType.fuel,           false, false, false, true,  false, false, 0,     "sound_notification")]
        [InlineData(EmergencyType.cheetah,        false, false, false, true,  true,  false, 2.25f, "sound_notification")]
        [InlineData(EmergencyType.hydraulic,      true,  false, false, false, false, false, 0,     "sound_notification")]
        [InlineData(EmergencyType.fire_on_board,  true,  false, true,  true,  true,  true,  10,    "sound_notification")]
        [InlineData(EmergencyType.medical_issue,  false, false, false, false, true,  false, 2.25f, "sound_notification")]
        [InlineData(EmergencyType.engine_failure, false, false, false, false, false, false, 15,    "sound_notification")]
        [InlineData(EmergencyType.birdstrike,     false, false, false, false, false, false, 2.25f, "sound_notification")]
        [InlineData(EmergencyType.crash,          true,  true,  true,  false, false, false, 0,     "explosion")]
        public void EachEmergencyTypeHasItsEffects(EmergencyType type, bool smoke, bool engine, bool cabin, bool timer, bool ground, bool spray, float returns, string sound)
        {
            using Play play = Level("KingstonJamaica", "A", "ContinuousPlay");
            Aircraft a = Arrival(play);
            // The path is kept as a reference so a later check can tell whether it was replaced.
            AircraftPath path = a.aircraftPath;
            Give(a, type, true);
            Assert.Equal((smoke, engine, cabin), (a.smoke.activeSelf, a.engine_fire.activeSelf, a.cabin_fire.activeSelf));
            // IsInvoking looks for a pending Invoke by method name, which is how the crash timer
            // is seen to be running.
            Assert.Equal((timer, ground, spray), (a.IsInvoking("emergency3MinuteCrashTimerComplete"), a.groundAssistanceRequired, Airport.fireTruck1.GetComponent<FireTruck>().sprayRequired));
            if (returns > 0)
            {
                // Waiting returns minus 0.3 s and then 0.6 s more places the path change within
                // 0.3 s of the expected time. For example, with 2.25 the path must be unchanged at
                // 1.95 s and replaced by 2.55 s. With 10 the same checks fall at 9.7 s and 10.3 s.
                play.Do(FormattableString.Invariant($"wait {returns - 0.3f}"));
                Assert.Same(path, a.aircraftPath);
                play.Do("wait 0.6");
                Assert.NotSame(path, a.aircraftPath);
                // The new path is an arrival path, which is how the aircraft returns to land.
                Assert.StartsWith("Arr_", a.aircraftPath.path);
            }
            // The notice only has to contain the callsign, since its wording differs for each
            // type.
            Assert.True(WaitFor(play, 6, () => Notice.Contains(a.callsign)));
            // The sound may come later than the notice, so it gets 30 s. A crash plays explosion
            // instead of the notification sound.
            Assert.True(WaitFor(play, 30, () => Played(1).Contains(sound)));
        }

        [Fact]
        public void RunwayExcursionVeersOffOnLandingAndRecovers()
        {
            using Play play = Level("KingstonJamaica", "A", "ContinuousPlay");
            Aircraft a = Arrival(play);
            // The excursion is left pending until the landing reaches it.
            Give(a, EmergencyType.runway_excursion, false);
            Assert.True(WaitFor(play, 300, () => a.flightPhase == FlightPhase.runwayExcursion));
            // One frame lets the new phase set the aircraft's heading before the heading is
            // compared.
            play.Do("frames 1");
            Assert.Equal(a.runwayExcursionHeading, a.headingAssigned);
            Assert.True(a.smoke.activeSelf && a.groundAssistanceRequired);
            Assert.True(WaitFor(play, 9, () => a.aircraftLabelEmrText.text == "EMR" && Notice.Contains(a.callsign)));
            // The run ends in either of two phases, depending on how the aircraft comes to rest.
            Assert.True(WaitFor(play, 75, () => a.flightPhase == FlightPhase.taxiShort || a.flightPhase == FlightPhase.disabled));
        }

        [Fact]
        public void BlownTyreAbortsTheTakeoffOntoItsArrivalPath()
        {
            using Play play = Level("KingstonJamaica", "A", "ContinuousPlay");
            // The click at 1800,50 opens a requesting-taxi panel, and runwayA sends that aircraft
            // out. Single then throws unless exactly one aircraft is taxiing out.
            play.Do("wait 1\nclick 1800 50\npress UI/Panels/Panel_RequestingTaxi/Panel/runwayA");
            Aircraft a = Airport.aircraftScriptList.Single(x => x.flightPhase == FlightPhase.taxiOut);
            // The blown tyre is left pending so it takes effect during the take-off roll, not at
            // the gate.
            Give(a, EmergencyType.blown_tire, false);
            // cleared makes sure the take-off button is pressed only once. Until the instruction
            // is really takeoff, later polls try again.
            bool cleared = false;
            Assert.True(WaitFor(play, 400, () =>
            {
                // arrivals reaching final are sent around, as a controller keeping the runway free would
                foreach (Aircraft x in Airport.aircraftScriptList.Where(x => x.gameObject.activeSelf && x.flightPhase == FlightPhase.final)) x.assignedGoAround();
                // The aircraft must stand still past its hold-short line before it is selected and
                // cleared.
                if (!cleared && a.aircraftPath.holdShortLine.expired && a.speed == 0)
                {
                    Select(play, a);
                    play.Do("press UI/Panels/Panel_TaxiOut/Panel/TakeOff");
                    cleared = a.instruction == Instruction.takeoff;
                }
                // The abort shows as the aircraft being moved onto an Arr_ path after its take-off
                // clearance.
                return cleared && a.aircraftPath.path.StartsWith("Arr_");
            }));
            // After the abort the aircraft is rolling on the ground (height 0) and carries the EMR
            // label.
            Assert.Equal((FlightPhase.landingRoll, 0f, "EMR"), (a.flightPhase, a.transform.position.y, a.aircraftLabelEmrText.text));
            Assert.True(WaitFor(play, 6, () => Notice == a.callsign + " blew a tire during takeoff!"));
        }

        // ---------- forest fire ----------

        static int FiresBurning => ForestFire.fireList.Count(f => f.activeSelf);

        [Fact]
        public void FirefightersFromTheGatesFightTheGrowingFireUntilItIsOutAndTheLevelEndsInSuccess()
        {
            using Play play = Level("Castlegar", "A", "LargeFire");
            KingstonJamaica kj = Airport;
            // The five aircraft after the first 30 in the list are the fire crew of this mode.
            var crew = kj.aircraftScriptList.Skip(30).ToList();
            Assert.Equal(new[] { AircraftType.CL215L, AircraftType.BER2, AircraftType.DC6, AircraftType.DC6, AircraftType.DC10 }, crew.Select(a => a.aircraftType));
            Assert.All(crew, a => Assert.True(a.fireFighter && a.callsign.StartsWith("FIF")));
            // The first three wait at their gates. The DC6 and DC10 are already taxiing out, both
            // on Dep_34_F.
            Assert.Equal(new[] { FlightPhase.requestingTaxi, FlightPhase.requestingTaxi, FlightPhase.requestingTaxi, FlightPhase.taxiOut, FlightPhase.taxiOut }, crew.Select(a => a.flightPhase));
            Assert.Equal(new[] { "Dep_34_F", "Dep_34_F" }, crew.Skip(3).Select(a => a.aircraftPath.path));
            Assert.Equal("Can you extinguish the forest fire in less than 60 minutes?", Notice);
            // LargeFire starts with 40 fire objects burning.
            Assert.Equal(40, FiresBurning);

            // it grows 0.004 a second from 39.7 to its maximum, and warns
            Assert.True(WaitFor(play, 80, () => Notice == "The forest fire is consuming the town!"));
            // The intensity stops at exactly 40.
            Assert.Equal(40f, ForestFire.fireIntensity);

            // the DC10 and the DC6, each cleared for take-off at the hold-short line by a click on its ASDE target once the
            // one ahead is off the ground, drop their loads
            Aircraft dc6 = crew[3], dc10 = crew[4];
            // drops holds each sudden fall of the intensity, rounded, in the order the polls see
            // them.
            var drops = new List<float>();
            float last = ForestFire.fireIntensity;
            bool Drops()
            {
                // Growth between polls is tiny, so any fall of more than 0.5 counts as a drop. Its
                // rounded size is negative: a fall from 40 to 38.0 records −2.
                if (ForestFire.fireIntensity < last - 0.5f) drops.Add(Mathf.Round(ForestFire.fireIntensity - last));
                // last must be updated on every call, because the next call compares the intensity
                // against it.
                last = ForestFire.fireIntensity;
                // The local function keeps its state in the captured drops and last, so it has to
                // be called once per poll to follow the fire.
                return drops.Count == 2;
            }
            // Returns true only when no active aircraft is flaring or on its landing roll, after
            // sending every aircraft on final around.
            bool RunwayKeptFree() // arrivals on final are sent around, as a controller keeping the runway free would
            {
                foreach (Aircraft x in kj.aircraftScriptList.Where(x => x.gameObject.activeSelf && x.flightPhase == FlightPhase.final)) x.assignedGoAround();
                return !kj.aircraftScriptList.Any(x => x.gameObject.activeSelf && (x.flightPhase == FlightPhase.flare || x.flightPhase == FlightPhase.landingRoll));
            }
            // Two rounds: each clears whichever of the two is first found stopped past its
            // hold-short line, then waits for it to become airborne.
            for (int i = 0; i < 2; i++)
            {
                Aircraft next = null;
                // next is assigned inside the condition, so after the wait it holds the aircraft
                // that was found.
                Assert.True(WaitFor(play, 120, () => RunwayKeptFree() && (next = new[] { dc10, dc6 }.FirstOrDefault(a => a.flightPhase == FlightPhase.taxiOut && a.aircraftPath.holdShortLine.expired && a.speed == 0)) != null));
                // The panel is opened from the ASDE target, which works wherever the aircraft is
                // on the ground.
                OpenOnTheGroundRadar(next);
                Assert.Same(next, UnityEngine.Object.FindObjectOfType<Main>().aircraftWithOpenPanel);
                play.Do("press UI/Panels/Panel_TaxiOut/Panel/TakeOff");
                // Drops is only sampled once the aircraft is airborne, because && stops early. The
                // wait succeeds while fewer than two drops have been recorded.
                Assert.True(WaitFor(play, 120, () => RunwayKeptFree() && next.airborne && !Drops()));
            }
            // The rest of the drops may come after both take-offs, so the wait goes on for up to
            // 400 s.
            Assert.True(WaitFor(play, 400, Drops));
            // Sorted, the drops must be one of 2 and one of 1, the loads of the DC10 and the DC6
            // in the load test further down.
            Assert.Equal(new[] { -2f, -1f }, drops.OrderBy(d => d));
            // The number of burning fire objects follows the intensity, rounded to the nearest
            // whole number.
            Assert.Equal(Mathf.RoundToInt(ForestFire.fireIntensity), FiresBurning);

            // the last drops put it out: the time is saved, the award given and the level ends in success
            while (ForestFire.fireIntensity > 0) ForestFire.decreaseFire(AircraftType.DC10);
            Assert.True(WaitFor(play, 1.1f, () => ForestFire.notification_extinguished));
            Assert.Equal(0, FiresBurning);
            Assert.StartsWith("Congrats! You extinguished the fire in", Notice);
            // The saved value is 100000 minus the whole seconds elapsed. For example, 1234.6 s is
            // saved as 98766, so a higher value is a faster time.
            Assert.Equal(100000 - Mathf.Floor(Stats.sessionTimeElapsed), PlayerPrefs.GetFloat("largefireExtinguishTime"));
            // The fire award is stored as 1 in PlayerPrefs.
            Assert.Equal(1, PlayerPrefs.GetInt("fire"));
            // The game-over popup with the success title is on screen within 9.5 s.
            play.Do("wait 9.5");
            Assert.Contains("text UI/Panels/PopupGameOver/Panel/title: FIRE EXTINGUISHED! GOOD JOB!", play.Screen);
            Assert.Contains("sound_success", Played(1));
        }

        // in either pattern the crew's landings turn off at their exit, taxi to the gates and out again without meeting
        // head-on, so a player who sends the crew out round by round (once all are down), clears each at the hold-short line
        // when the runway is free and sends the other arrivals around puts the fire out, and its time is the best shown on the scores
        [Theory]
        [InlineData("A")]
        [InlineData("B")]
        public void TheCrewPutsTheFireOutRoundAfterRoundAndTheBestTimeIsShown(string pattern)
        {
            using Play play = Level("Castlegar", pattern, "Fire");
            // The crew is again the aircraft after the first 30.
            KingstonJamaica kj = Airport;
            var crew = kj.aircraftScriptList.Skip(30).ToList();
            play.Do("wait 2");
            ForestFire.fireIntensity = 7; // smaller than the mode's 15: the first round leaves it burning, the second puts it out
            // missed collects the callsign of any crew landing that rolls more than 60 beyond its
            // exit.
            var missed = new List<string>();
            bool On(Aircraft x) => x.gameObject.activeSelf;
            // Busy is true for any aircraft that is on or near the runway: flaring, rolling,
            // taking off, rotating, climbing below 400, cleared for take-off past its hold-short
            // line but still on the ground, or a firefighter on final within 6000 of the
            // threshold.
            bool Busy(Aircraft x) => x.flightPhase == FlightPhase.flare || x.flightPhase == FlightPhase.landingRoll || x.flightPhase == FlightPhase.takeoff
                || x.flightPhase == FlightPhase.rotate || (x.flightPhase == FlightPhase.climbout && x.transform.position.y < 400)
                || (x.arrivalOrDeparture == ArrivalOrDeparture.departure && x.instruction == Instruction.takeoff && !x.airborne && x.aircraftPath != null && x.aircraftPath.holdShortLine.expired)
                || (x.fireFighter && x.flightPhase == FlightPhase.final && x.distanceToThreshold < 6000);
            bool ClearTheCrewAndCheckTheFire()
            {
                // Only the other traffic is sent around. The crew on final is left to land.
                foreach (Aircraft x in kj.aircraftScriptList.Where(x => On(x) && !x.fireFighter && x.flightPhase == FlightPhase.final)) x.assignedGoAround();
                foreach (Aircraft x in crew.Where(x => On(x) && x.flightPhase == FlightPhase.landingRoll))
                    if ((pattern == "A" ? 1 : -1) * (x.transform.position.z - x.aircraftPath.exit.z) > 60 && !missed.Contains(x.callsign)) missed.Add(x.callsign);
                // A waiting crew member is sent out only when none of the crew is airborne or
                // landing. That is what groups the take-offs into rounds.
                Aircraft waiting = crew.FirstOrDefault(x => On(x) && x.flightPhase == FlightPhase.requestingTaxi);
                bool down = !crew.Any(x => On(x) && (x.airborne || x.flightPhase == FlightPhase.flare || x.flightPhase == FlightPhase.landingRoll));
                // At most one crew member is sent out per poll. The rest follow on later polls.
                if (waiting != null && down) { OpenOnTheGroundRadar(waiting); play.Do("press UI/Panels/Panel_RequestingTaxi/Panel/runwayA"); }
                // holding ignores aircraft already cleared, so the take-off button is not pressed
                // again for them.
                Aircraft holding = crew.FirstOrDefault(x => On(x) && x.flightPhase == FlightPhase.taxiOut && x.speed == 0 && x.aircraftPath.holdShortLine.expired
                    && x.instruction != Instruction.takeoff);
                // A take-off is cleared only when no aircraft at all is Busy.
                if (holding != null && !kj.aircraftScriptList.Any(x => On(x) && Busy(x))) { OpenOnTheGroundRadar(holding); play.Do("press UI/Panels/Panel_TaxiOut/Panel/TakeOff"); }
                return ForestFire.notification_extinguished;
            }
            // The budget is 30 minutes of game time. On failure the message shows the fire
            // intensity that was left.
            Assert.True(WaitFor(play, 30 * 60, ClearTheCrewAndCheckTheFire), "fire " + ForestFire.fireIntensity);
            Assert.Empty(missed);
            Assert.Equal(0, Stats.sessionMishaps);
            // This mode's record is saved without rounding the elapsed time down, unlike LargeFire
            // above.
            Assert.Equal(100000 - Stats.sessionTimeElapsed, PlayerPrefs.GetFloat("regfireExtinguishTime"));
            // Minutes and zero-padded seconds. For example, 754.3 s gives 12:34.
            string time = (int)(Stats.sessionTimeElapsed / 60) + ":" + ((int)Stats.sessionTimeElapsed % 60).ToString("00");
            // Quits to the menus and opens the scores screen, which reads the saved record.
            play.Do("press UI/Panels/Panel_Toolbar/Quit\npress UI/Panels/PopupQuit/Panel/quitButton\npress Canvas/Back\npress Canvas/Scores");
            // The trailing newline makes the time match the whole shown value and not just its
            // start.
            Assert.Contains("text Canvas/castlegar_fire/castlegar_fire_reg: " + time + "\n", play.Screen);
        }

        [Theory]
        [InlineData(AircraftType.CL215L, 1)]
        [InlineData(AircraftType.BER2, 1)]
        [InlineData(AircraftType.DC6, 1)]
        [InlineData(AircraftType.DC10, 2)]
        public void EachDropLowersTheFireByItsAircraftsLoad(AircraftType type, int load)
        {
            using Play play = Level("Castlegar", "B", "LargeFire");
            // No game time passes between the reading and the drop, so only the drop changes the
            // intensity.
            float before = ForestFire.fireIntensity;
            ForestFire.decreaseFire(type);
            // Equal to 3 decimal places.
            Assert.Equal(before - load, ForestFire.fireIntensity, 3);
            // With 40 fires at the start, one drop leaves 40 minus the load burning.
            Assert.Equal(40 - load, FiresBurning);
        }

        /// Records are kept inverted (100000 − seconds): a first time is saved, a faster one replaces the best, a slower one not.
        [Theory]
        [InlineData("Fire", 0, true, "Congrats! You extinguished the fire in")]
        [InlineData("Fire", 100000 - 50, true, "A new record! Just \n0 minutes, 2 seconds!")]
        [InlineData("LargeFire", 100000, false, "Congrats! You extinguished the fire in")]
        public void OnlyAFasterFireTimeReplacesTheBest(string mode, float best, bool replaced, string notice)
        {
            // Each mode keeps its record under its own key.
            string key = mode == "Fire" ? "regfireExtinguishTime" : "largefireExtinguishTime";
            using Play play = Level("Castlegar", "A", mode, () => PlayerPrefs.SetFloat(key, best));
            // About 2 s of game time pass before the fire is put out, so a saved time is 100000 −
            // 2.
            play.Do("wait 2");
            while (ForestFire.fireIntensity > 0) ForestFire.decreaseFire(AircraftType.DC10);
            // 1.1 s lets the extinguished handling run, as in the LargeFire test.
            play.Do("wait 1.1");
            // First row: 0 means no record yet, and 99998 is saved. Second: 99998 is higher than
            // 99950 (50 s), so it replaces it. Third: 99998 is lower than 100000, so the best
            // stays.
            Assert.Equal(replaced ? 100000 - 2 : best, PlayerPrefs.GetFloat(key));
            Assert.StartsWith(notice, Notice);
        }

        // ---------- weather ----------

        [Fact]
        public void RainSettingBringsRainFogAndLightningAndSunTakesThemAway()
        {
            using Play play = Level("Seattle", "A", "ContinuousPlay");
            // The rain and lightning objects are found before the weather changes, so the same
            // objects are checked afterwards.
            RainScript rain = UnityEngine.Object.FindObjectOfType<RainScript>();
            // The true argument lets the search include inactive objects, since the flash is off
            // between strikes.
            GameObject flash = UnityEngine.Object.FindObjectOfType<Lightning>(true).gameObject;
            // Weather slider value 1 is rain and 0 is sun.
            Settings(play, ("weather", 1));
            Assert.Equal(Weather.rain, GameManager.weather);
            Assert.Equal(0.4f, rain.RainIntensity);
            // Rain uses linear fog from 0 to 3000.
            Assert.Equal((FogMode.Linear, 0f, 3000f), (RenderSettings.fogMode, RenderSettings.fogStartDistance, RenderSettings.fogEndDistance));
            // Waits up to 41 s for a lightning flash.
            Assert.True(WaitFor(play, 41, () => flash.activeSelf));
            play.Do("frames 5");
            // The flash lasts fewer than 5 frames.
            Assert.False(flash.activeSelf);
            Settings(play, ("weather", 0));
            // Sun sets the rain intensity to 0 and puts the fog back to ExponentialSquared.
            Assert.Equal((Weather.sun, 0f, FogMode.ExponentialSquared), (GameManager.weather, rain.RainIntensity, RenderSettings.fogMode));
        }

        [Theory]
        [InlineData("KingstonJamaica", "A", 93, 133)]
        [InlineData("KingstonJamaica", "B", 273, 313)]
        [InlineData("Boston", "A", 25, 65)]
        [InlineData("LaGuardia", "B", 245, 285)]
        [InlineData("Vancouver", "B", 250, 290)]
        [InlineData("Seattle", "B", 0, 40)]
        [InlineData("Gibraltar", "A", 160, 200)]
        public void WindsocksDriftWithinTheAirportsRangeForThePattern(string airport, string pattern, float min, float max)
        {
            using Play play = Level(airport, pattern, "ContinuousPlay");
            // Names that are not found are dropped, so airports with only one windsock are still
            // covered.
            var socks = new[] { "windsock1", "windsock2" }.Select(GameObject.Find).Where(s => s != null).Select(s => s.transform).ToList();
            var seen = new List<float>();
            for (int i = 0; i < 20; i++)
            {
                play.Do("wait 1");
                // eulerAngles.y lies in 0 to 360. The double modulo shifts it into min to min +
                // 360 and keeps the remainder positive when y is below min. For example, with min
                // 160, y 175 gives 160 + 15 = 175, while y 150 gives 160 + 350 = 510 and fails the
                // range check.
                seen.AddRange(socks.Select(s => min + ((s.eulerAngles.y - min) % 360 + 360) % 360));
            }
            // A tolerance of 0.01 allows for float rounding at the ends of the range.
            Assert.All(seen, a => Assert.InRange(a, min - 0.01f, max + 0.01f));
            // Over 20 s the socks must swing through more than 2 degrees, so they are not frozen
            // at one angle.
            Assert.True(seen.Max() - seen.Min() > 2, "the socks hardly moved: " + seen.Min() + ".." + seen.Max());
        }

        // ---------- radio ----------

        [Fact]
        public void ReadBacksAreQueuedInEachAircraftsVoiceAndPlayedInTurn()
        {
            using Play play = Level("KingstonJamaica", "A", "ContinuousPlay");
            Sounds sounds = Airport.GetComponent<Sounds>();
            // The first aircraft is a jet, for which the engine-start sound is checked below.
            var jets = new[] { AircraftType.A320, AircraftType.B737, AircraftType.B747, AircraftType.B757, AircraftType.B767, AircraftType.B777, AircraftType.B787, AircraftType.A380, AircraftType.MD80, AircraftType.MD11 };
            play.Do("wait 1");
            Aircraft first = Airport.aircraftScriptList.First(x => x.flightPhase == FlightPhase.requestingTaxi && jets.Contains(x.aircraftType));
            Select(play, first);
            play.Do("press UI/Panels/Panel_RequestingTaxi/Panel/runwayA");
            Assert.Equal(FlightPhase.taxiOut, first.flightPhase);
            // ToList copies the voice list at this moment, because the lists change as clips play.
            var firstCall = sounds.activeVoiceList.ToList();
            // A second clearance while the first read-back is playing is queued in
            // pendingVoiceList.
            play.Do("wait 0.2\nclick 1800 50\npress UI/Panels/Panel_RequestingTaxi/Panel/runwayA");
            Aircraft second = Airport.aircraftScriptList.Single(a => a.flightPhase == FlightPhase.taxiOut && a != first);
            var secondCall = sounds.pendingVoiceList.ToList();
            // The frequency counts as busy while a read-back is playing.
            Assert.True(sounds.frequencyActive);
            // So far only the first call's opening clip has played on source 2.
            Assert.Equal(firstCall.Take(1), Airport.GetComponents<AudioSource>()[2].oneShots);
            // The clips are loaded from voices plus the aircraft's voice and the clip name. Same
            // requires the identical loaded object.
            Assert.All(firstCall, c => Assert.Same(Resources.Load("voices" + first.voice + "/" + c.name), c));
            Assert.All(secondCall, c => Assert.Same(Resources.Load("voices" + second.voice + "/" + c.name), c));
            // The fifth clip of the first call.
            Assert.Equal("on_the_pushback", firstCall[4].name);
            // Each digit after the callsign's first three characters is turned into its word by d
            // − '0'. For example, 472 gives four, seven, two, which must match clips 2 to 4 of the
            // second call.
            Assert.Equal(second.callsign.Substring(3).Select(d => "zero one two three four five six seven eight nine".Split(' ')[d - '0']), secondCall.Skip(1).Take(3).Select(c => c.name));
            play.Do("wait 2");
            Assert.Contains("EngineStartCool", Played(1)); // the jet's engines start after its pushback call
            play.Do("wait 13");
            // After 13 s both calls have played on source 2 in order, the first one complete
            // before the second.
            Assert.Equal(firstCall.Concat(secondCall), Airport.GetComponents<AudioSource>()[2].oneShots.Take(firstCall.Count + secondCall.Count));
            // The frequency is free again after the second call.
            Assert.False(sounds.frequencyActive);
        }

        // ---------- radar and ASDE screens ----------

        [Fact]
        public void RadarAndAsdeShowEachAircraftAndAreMovedResizedAndRestoredNextLevel()
        {
            using Play play = Level("KingstonJamaica", "A", "ContinuousPlay");
            // One second lets the level settle before the screens are moved.
            play.Do("wait 1");
            Transform radar = GameObject.Find("UI/Panels/Panel_Radar/newRadarScreens/NewRadarPanel").transform;
            Transform asde = GameObject.Find("UI/Panels/Panel_Radar/newRadarScreens/NewAsdePanel").transform;
            Vector3 radarAt = radar.position, asdeAt = asde.position;
            // The first drag moves the radar by (−200, −100) and the second moves the ASDE by
            // (−100, −50).
            play.Do("drag 1800 600 1600 500\ndrag 1800 200 1700 150");
            Assert.Equal(radarAt + new Vector3(-200, -100, 0), radar.position);
            Assert.Equal(asdeAt + new Vector3(-100, -50, 0), asde.position);
            // dragger is the radar's resize handle.
            Vector3 corner = radar.Find("dragger").position;
            // Dragging the handle left 100 and up 100 makes the radar 390 by 390.
            play.Do(FormattableString.Invariant($"drag {corner.x} {corner.y} {corner.x - 100} {corner.y + 100}"));
            Assert.Equal(new Vector2(390, 390), ((RectTransform)radar).sizeDelta);
            // The new position and size are written to PlayerPrefs, and these keys bring them back
            // in the next level.
            Assert.Equal((radar.position.x, radar.position.y, 390f), (PlayerPrefs.GetFloat("savedRadarX"), PlayerPrefs.GetFloat("savedRadarY"), PlayerPrefs.GetFloat("savedRadarSizeDeltaX")));
            Assert.Equal((asde.position.x, asde.position.y), (PlayerPrefs.GetFloat("savedAsdeX"), PlayerPrefs.GetFloat("savedAsdeY")));

            // one target per aircraft, coloured by its state, with the path lines of the one flying
            play.Do("wait 4");
            var nrd = radar.GetComponent<NewRadarDisplay>();
            var nad = asde.GetComponent<NewAsdeDisplay>();
            KingstonJamaica kj = Airport;
            // Each display has one target per aircraft, in list order, so target i belongs to
            // aircraftScriptList[i]. OpenOnTheGroundRadar relies on the same order.
            Assert.Equal((kj.aircraftList.Count, kj.aircraftList.Count), (nrd.targetList.Count, nad.targetList.Count));
            int arrival = kj.aircraftScriptList.FindIndex(a => a.gameObject.activeSelf && a.airborne);
            int parked = kj.aircraftScriptList.FindIndex(a => a.flightPhase == FlightPhase.requestingTaxi);
            // The target's colour is read from the name of its sprite.
            string Shown(List<GameObject> targets, int i) => targets[i].GetComponent<UnityEngine.UI.Image>().sprite.name;
            Assert.True(nrd.targetList[arrival].activeSelf);
            Assert.Equal("radarAircraftWhite", Shown(nrd.targetList, arrival));
            // A parked aircraft is hidden on the radar but shown in red on the ASDE.
            Assert.False(nrd.targetList[parked].activeSelf);
            Assert.True(nad.targetList[parked].activeSelf);
            Assert.Equal("radarAircraftRed", Shown(nad.targetList, parked));
            // The aircraft in flight shows five active path lines.
            Assert.Equal(5, radar.GetComponentsInChildren<Transform>().Count(t => t.name == "pathLine(Clone)" && t.gameObject.activeInHierarchy));
            // Setting the emergency flag turns its radar target yellow within 1 s.
            kj.aircraftScriptList[arrival].emergencyInEffect = true;
            play.Do("wait 1");
            Assert.Equal("radarAircraftYellow", Shown(nrd.targetList, arrival));

            // the older overlay screens toggle their size on a click; the minimaps have their own cameras
            var overlay = (RectTransform)GameObject.Find("UI/Panels/Panel_Radar/Radar/radarImage").transform;
            var overlayAsde = (RectTransform)GameObject.Find("UI/Panels/Panel_Radar/Radar/asdeImage").transform;
            play.Do(FormattableString.Invariant($"click {overlay.position.x} {overlay.position.y}\nclick {overlayAsde.position.x} {overlayAsde.position.y}"));
            // The first click on each screen shrinks it to 200 by 200 and saves 0. The second
            // click on the radar restores 300 by 300 and saves 1.
            Assert.Equal((new Vector2(200, 200), 0, new Vector2(200, 200), 0), (overlay.sizeDelta, PlayerPrefs.GetInt("radarSize"), overlayAsde.sizeDelta, PlayerPrefs.GetInt("asdeSize")));
            play.Do(FormattableString.Invariant($"click {overlay.position.x} {overlay.position.y}"));
            Assert.Equal((new Vector2(300, 300), 1), (overlay.sizeDelta, PlayerPrefs.GetInt("radarSize")));
            // The two minimap cameras are sorted by depth: the radar's at 500, then the ASDE's at
            // 501.
            var minis = UnityEngine.Object.FindObjectsOfType<Camera>().Where(c => c.name == "MiniMapCamera").OrderBy(c => c.depth).ToList();
            // 1 << layer index makes a mask of that one layer, so each camera draws only its own
            // layer.
            Assert.Equal((500f, 1 << LayerMask.NameToLayer("Radar"), 8000f), (minis[0].depth, minis[0].cullingMask, minis[0].orthographicSize));
            Assert.Equal((501f, 1 << LayerMask.NameToLayer("ASDE"), 1100f), (minis[1].depth, minis[1].cullingMask, minis[1].orthographicSize));

            // Loads Boston pattern B. The quotes keep the space in the button name part of the
            // path.
            play.Do("press UI/Panels/Panel_Toolbar/Quit\npress UI/Panels/PopupQuit/Panel/quitButton\npress Canvas/Boston\npress \"Canvas/Pattern B\"\npress Canvas/ContinuousPlay\nwait 1");
            // The objects are looked up again because the new level has new ones.
            radar = GameObject.Find("UI/Panels/Panel_Radar/newRadarScreens/NewRadarPanel").transform;
            asde = GameObject.Find("UI/Panels/Panel_Radar/newRadarScreens/NewAsdePanel").transform;
            // The position and size saved in the first level are applied in the new one.
            Assert.Equal(radarAt + new Vector3(-200, -100, 0), radar.position);
            Assert.Equal(new Vector2(390, 390), ((RectTransform)radar).sizeDelta);
            Assert.Equal(asdeAt + new Vector3(-100, -50, 0), asde.position);
        }

        // ---------- in-game settings ----------

        static void Settings(Play play, params (string slider, float value)[] values) =>
            play.Do("press UI/Panels/Panel_Toolbar/Settings\n" + string.Concat(values.Select(v => "set UI/Panels/Settings/Panel/" + v.slider + " " + v.value + "\n")) +
                    "press UI/Panels/Settings/Panel/close");

        [Fact]
        public void SettingsTakeEffectInTheLevelAndAreSavedWhenClosed()
        {
            using Play play = Level("Boston", "A", "ContinuousPlay");
            // Opening the settings pauses the game by setting timeScale to 0.
            play.Do("wait 1\npress UI/Panels/Panel_Toolbar/Settings");
            Assert.Equal(0f, Time.timeScale);
            Assert.Contains("text UI/Panels/Settings/Panel/TrafficRate/Text: TRAFFIC RATE 5", play.Screen); // a new player's default
            // Slider values: aircraftTags 0, swipeDirection 1, comments 1 and controlRoom 0 map to
            // the values asserted below.
            play.Do("set UI/Panels/Settings/Panel/TrafficRate/Slider 8\nset UI/Panels/Settings/Panel/aircraftTags 0\nset UI/Panels/Settings/Panel/swipeDirection 1\n" +
                    "set UI/Panels/Settings/Panel/comments 1\nset UI/Panels/Settings/Panel/controlRoom 0\nset UI/Panels/Settings/Panel/musicVolume 0.3\n" +
                    "set UI/Panels/Settings/Panel/soundsVolume 0.7\nset UI/Panels/Settings/Panel/voicesVolume 0.9");
            Assert.Contains("text UI/Panels/Settings/Panel/TrafficRate/Text: TRAFFIC RATE 8", play.Screen);
            // These take effect while the panel is still open, before anything is saved.
            Assert.Equal((8f, AicraftLabelSetting.clickOn, SwipeDirection.reverse, false, ControlRoom.on),
                (GameManager.busyness, GameManager.aircraftLabelSetting, GameManager.swipeDirection, GameManager.madTweetsOn, Main.controlRoom));
            // Sources 0 to 3 get the music, sounds and voices volumes, and source 3 follows the
            // sounds volume.
            Assert.Equal(new[] { 0.3f, 0.7f, 0.9f, 0.7f }, Airport.GetComponents<AudioSource>().Take(4).Select(a => a.volume));
            // Closing the panel resumes the game.
            play.Do("press UI/Panels/Settings/Panel/close\nwait 0.2");
            Assert.Equal(1f, Time.timeScale);
            Assert.Contains("text UI/trafficRateValueText: FLOW RATE: 8", play.Screen);
            // With the control room on, the tower cab shows and the overlay Radar object is gone.
            Assert.True(Airport.towerCab.activeSelf);
            Assert.Null(GameObject.Find("UI/Panels/Panel_Radar/Radar"));
            // All values are read back as floats. Weather stays 0 because it was not changed, and
            // the comments slider is saved as tweetComments.
            Assert.Equal(new[] { 8f, 0, 1, 0, 0, 1, 0.3f, 0.7f, 0.9f },
                new[] { "trafficRate", "aircraftTags", "swipeDirection", "weather", "controlRoom", "tweetComments", "musicVolume", "soundsVolume", "voicesVolume" }.Select(k => PlayerPrefs.GetFloat(k)));

            // Control room 1 turns it off, hides the cab and brings back the overlay radar.
            Settings(play, ("controlRoom", 1));
            Assert.Equal(ControlRoom.off, Main.controlRoom);
            Assert.False(Airport.towerCab.activeSelf);
            Assert.NotNull(GameObject.Find("UI/Panels/Panel_Radar/Radar"));
        }

        // ---------- the level's popups ----------

        [Fact]
        public void NewPlayerTipsKeyboardHelpFullscreenAndAwardNotificationsPopUpInTheLevel()
        {
            // The finally block puts back 1920 by 1080 fullscreen, because this test changes the
            // window mode.
            try
            {
                using Play play = Level("KingstonJamaica", "A", "ContinuousPlay");
                CanvasGroup window = GameObject.Find("UI/Panels/achievementNotification/bg").GetComponent<CanvasGroup>();
                // The notification is hidden through its alpha rather than by deactivating it.
                Assert.Equal(0f, window.alpha);

                // a new player's first tip comes after 10 s; a tap dismisses it
                play.Do("wait 11");
                Assert.Contains("button UI/PopupInfo/Background \"Use a finger or mouse to pan around your airport\"", play.Screen);
                // The wait of 1.1 s lets the dismissed tip go before the screen is checked.
                play.Do("press UI/PopupInfo/Background\nwait 1.1");
                Assert.DoesNotContain("UI/PopupInfo", play.Screen);

                // the keyboard help opens from its button and closes with escape
                play.Do("press UI/KeyboardButton");
                Assert.Contains("button UI/KeyboardPopup/KeyboardCloseButton", play.Screen);
                // aPanelIsOpen is true while the keyboard help is open and false once escape
                // closes it.
                Assert.True(GameManager.aPanelIsOpen);
                play.Do("key escape");
                Assert.DoesNotContain("KeyboardPopup", play.Screen);
                Assert.False(GameManager.aPanelIsOpen);

                // the first landing brings its award, with its sound, and the notice fades
                Assert.True(WaitFor(play, 200, () => PlayerPrefs.GetInt("landing") == 1));
                Assert.Contains("touchdown", Played(1));
                // The notice fades in to full alpha within 0.6 s.
                play.Do("wait 0.6");
                Assert.Equal(1f, window.alpha);
                Assert.Contains("achievementNotification/bg/Text: Congrats! You just unlocked the FIRST LANDING award!", play.Screen);
                Assert.Contains("sound_achievement", Played(1));
                // Five seconds later it has faded out and is gone from the screen dump.
                play.Do("wait 5");
                Assert.Equal(0f, window.alpha);
                Assert.DoesNotContain("achievementNotification", play.Screen);

                // the first taxi clearance ends the tips, in the next levels too
                play.Do("click 1800 50\npress UI/Panels/Panel_RequestingTaxi/Panel/runwayA");
                // The first taxi clearance stores newbie as 1.
                Assert.Equal(1, PlayerPrefs.GetInt("newbie"));
                // Loading Kingston again and waiting 11 s, past the 10 s tip time, shows no tip.
                play.Do("press UI/Panels/Panel_Toolbar/Quit\npress UI/Panels/PopupQuit/Panel/quitButton\npress Canvas/KingstonJamaica\npress \"Canvas/Pattern A\"\npress Canvas/ContinuousPlay\nwait 11");
                Assert.DoesNotContain("UI/PopupInfo", play.Screen);

                // the fullscreen toggle in the settings switches the window mode and remembers it; in the window the UI
                // is scaled to it, so its buttons are clicked there, and fullscreen again fills the desktop
                play.Do("press UI/Panels/Panel_Toolbar/Settings\npress UI/Panels/Settings/Panel/Fullscreen\npress UI/Panels/Settings/Panel/close");
                // Windowed mode is 1280 by 720, and fullscreen is saved as 0.
                Assert.Equal((false, 1280, 720, 0), (Screen.fullScreen, Screen.width, Screen.height, PlayerPrefs.GetInt("fullscreen")));
                foreach (string button in new[] { "UI/Panels/Panel_Toolbar/Settings", "UI/Panels/Settings/Panel/Fullscreen" })
                {
                    // ScreenRect gives the button's rectangle in window pixels. The check confirms
                    // it lies inside the 1280 wide window.
                    Rect r = UnityEngine.StandIn.UIGeometry.ScreenRect((RectTransform)GameObject.Find(button).transform);
                    Assert.True(r.yMin >= 0 && r.xMax <= 1280);
                    // The first click opens the settings and the second toggles fullscreen back
                    // on.
                    play.Do(FormattableString.Invariant($"click {r.center.x} {r.center.y}"));
                }
                Assert.Equal((true, 1920, 1080, 1), (Screen.fullScreen, Screen.width, Screen.height, PlayerPrefs.GetInt("fullscreen")));
            }
            finally { Screen.SetResolution(1920, 1080, true); }
        }

        [Fact]
        public void KeyboardShortcutsAreNotOfferedOnPhones()
        {
            // The finally block resets the platform to LinuxPlayer for the tests that follow.
            try
            {
                using Play play = Level("KingstonJamaica", "A", "ContinuousPlay", () => Application.platform = RuntimePlatform.Android);
                play.Do("wait 1");
                // No screen element containing Keyboard may appear at all.
                Assert.DoesNotContain("Keyboard", play.Screen);
            }
            finally { Application.platform = RuntimePlatform.LinuxPlayer; }
        }

        // ---------- the aircraft's moving parts ----------

        [Fact]
        public void PropellersSpinUpFansTurnAndShadowsFollowTheAircraft()
        {
            using Play play = Level("Castlegar", "A", "Fire");
            KingstonJamaica kj = Airport;
            // Single asserts exactly one CL215L. There are two DC6s, so First picks one of them.
            Aircraft scooper = kj.aircraftScriptList.Single(a => a.aircraftType == AircraftType.CL215L);
            Aircraft dc6 = kj.aircraftScriptList.First(a => a.aircraftType == AircraftType.DC6);
            Aircraft dc10 = kj.aircraftScriptList.Single(a => a.aircraftType == AircraftType.DC10);
            // Parts are found by their paths under each model.
            Transform rotor = scooper.transform.Find("rotors/rotor1"), prop = dc6.transform.Find("model/propellers/propeller1");
            Transform fan = dc10.transform.Find("model/engine1/fan"), tailFan = dc10.transform.Find("model/engine3/fan");
            // Local rotations are recorded so each part can be seen to have turned.
            var before = new[] { rotor, prop, fan, tailFan }.Select(t => t.localRotation).ToList();
            play.Do("wait 10");
            // Zip pairs each transform with its rotation from before. Every one must differ after
            // 10 s.
            Assert.All(new[] { rotor, prop, fan, tailFan }.Zip(before), p => Assert.NotEqual(p.Second, p.First.localRotation));
            // The propeller speed must lie between 100 and 1440.
            Assert.InRange(scooper.GetComponentInChildren<SpinPropellers_CL21>().speed, 100, 1440);
            // The DC10's fans turned even though speed1 reads 0 and its gear is still down.
            Assert.Equal(0f, dc10.GetComponent<Engine>().speed1);
            Assert.Equal(MoveLandingGear.GearPosition.down, dc10.GetComponent<MoveLandingGear>().gearPosition);

            // Any active aircraft in flight is used.
            Aircraft flying = kj.aircraftScriptList.First(a => a.gameObject.activeSelf && a.airborne);
            Vector3 at = flying.transform.position, shadow = flying.transform.Find("shadow").position;
            // The shadow lies at a fixed height of 4.5, offset in x and z by 0.7 times the
            // altitude. For example, (100, 200, 50) gives (240, 4.5, 190). The vectors are
            // compared through ToString, which rounds each component.
            Assert.Equal(new Vector3(at.x + at.y * 0.7f, 4.5f, at.z + at.y * 0.7f).ToString(), shadow.ToString());
            // No exception recorded at runtime may come from the spinning, shadow, engine, gear or
            // flap code.
            Assert.DoesNotContain(UnityEngine.StandIn.Runtime.exceptions, e => e.StackTrace.Contains("Spin") || e.StackTrace.Contains("Shadow") || e.StackTrace.Contains("Engine.") || e.StackTrace.Contains("MoveLandingGear") || e.StackTrace.Contains("MoveFlaps"));
        }
    }
}
