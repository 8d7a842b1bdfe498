// The jobs from the start of the program through the menus to the game-mode choice.
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test starts at Intro; setting tutorial_shown in the setup skips the Tutorial scene, and
    /// each step is checked against the scene name, GameManager statics or the screen dump.
    /// </summary>
    public class MenuTests
    {
        [Fact]
        public void StartShowsVersionAndKeepsGameManagerWithItsMusicAcrossScenes()
        {
            using var play = new Play();
            Assert.Equal("Intro", play.Scene);
            // The version label is "v." followed by Application.version.
            Assert.Contains("text Canvas/versionText: v." + Application.version, play.Screen);
            Assert.True(GameManager.musicAudioSource.isPlaying);
            play.Do("press Canvas/Play\npress Canvas/GotIt\npress Canvas/Back");
            Assert.Equal("Intro", play.Scene);
            // Exactly two GameManager objects are expected after returning to Intro, and the music
            // must still be playing.
            Assert.Equal(2, Object.FindObjectsOfType<GameManager>().Length);
            Assert.True(GameManager.musicAudioSource.isPlaying);
        }

        [Fact]
        public void FirstRunGoesThroughTheTutorial()
        {
            using var play = new Play();
            play.Do("press Canvas/Play");
            Assert.Equal("Tutorial", play.Scene);
            play.Do("press Canvas/GotIt");
            Assert.Equal("ChooseLevel", play.Scene);
            // GotIt stores tutorial_shown as 1, the flag the next test sets to go straight to
            // ChooseLevel.
            Assert.Equal(1, PlayerPrefs.GetInt("tutorial_shown"));
        }

        [Fact]
        public void LaterRunGoesStraightToChooseLevel()
        {
            using var play = new Play(_ => PlayerPrefs.SetInt("tutorial_shown", 1));
            play.Do("press Canvas/Play");
            Assert.Equal("ChooseLevel", play.Scene);
        }

        [Theory]
        [InlineData("KingstonJamaica", Airport.KingstonJamaica, "RUNWAY 30", "RUNWAY 12")]
        [InlineData("LaGuardia", Airport.LaGuardia, "RUNWAYS 22, 31", "RUNWAYS 04, 13")]
        [InlineData("Castlegar", Airport.Castlegar, "RUNWAY 33", "RUNWAY 15")]
        public void ChoosingAnAirportSetsItAndItsRunwayLabels(string button, Airport airport, string a, string b)
        {
            using var play = new Play(_ => PlayerPrefs.SetInt("tutorial_shown", 1));
            // Choosing an airport sets GameManager.airport and labels Pattern A and Pattern B with
            // the two opposite runway directions.
            play.Do("press Canvas/Play\npress Canvas/" + button);
            Assert.Equal("ChooseTrafficPattern", play.Scene);
            Assert.Equal(airport, GameManager.airport);
            Assert.Contains("button Canvas/Pattern A \"" + a + "\"", play.Screen);
            Assert.Contains("button Canvas/Pattern B \"" + b + "\"", play.Screen);
        }

        [Fact]
        public void ClosingARunwayDeniesItAndPatternLeadsToGameMode()
        {
            using var play = new Play(_ => PlayerPrefs.SetInt("tutorial_shown", 1));
            // ToggleAlpha on a runway in the diagram fades it, and choosing a pattern then carries
            // it into the denied list.
            play.Do("press Canvas/Play\npress Canvas/Seattle\ncall Canvas/se34/34C ToggleAlpha");
            Assert.Contains("button Canvas/se34/34C (faded)", play.Screen);
            play.Do("press \"Canvas/Pattern A\"");
            Assert.Equal("ChooseGameMode", play.Scene);
            Assert.Equal(GameManager.TrafficPattern.PatternA, GameManager.trafficPattern);
            Assert.Equal(new[] { "34C" }, GameManager.deniedRunways);
        }

        /// The runway is clicked in the diagram by the Pattern A button; that button's label and level leave it out.
        [Theory]
        [InlineData("TorontoIsland", "to15", "15")]
        [InlineData("RockyMountain", "rm21", "21")]
        [InlineData("Boston", "bo3233", "32")]
        [InlineData("Seattle", "se34", "34L")]
        public void ARunwayClosedByTheButtonIsLeftOutOfItsLabelAndItsLevel(string airport, string diagram, string closed)
        {
            // The click goes to the runway's centre in the diagram; after it the Pattern A label
            // must not name the runway, the level must deny it, and the first arrival's runway
            // must appear in the label after a space.
            using var play = new Play(_ => PlayerPrefs.SetInt("tutorial_shown", 1));
            play.Do("press Canvas/Play\npress Canvas/" + airport);
            Rect button = UIGeometry.ScreenRect((RectTransform)GameObject.Find("Canvas/Pattern A").transform);
            Rect runway = UIGeometry.ScreenRect((RectTransform)GameObject.Find("Canvas/" + diagram + "/" + closed).transform);
            // Only the x coordinate is checked: the runway's centre must lie within the button's
            // horizontal span.
            Assert.InRange(runway.center.x, button.xMin, button.xMax);
            play.Do(System.FormattableString.Invariant($"click {runway.center.x} {runway.center.y}"));
            string label = GameObject.Find("Canvas/Pattern A/Text").GetComponent<UnityEngine.UI.Text>().text;
            Assert.DoesNotContain(closed, label);
            play.Do("press \"Canvas/Pattern A\"\npress Canvas/ContinuousPlay");
            Assert.Equal(new[] { closed }, GameManager.deniedRunways);
            // Arrival waits up to 60 seconds for an active arrival on its downwind leg and reads
            // its runway.
            Assert.Contains(" " + LevelTests.Arrival(play).runwayUsing, label);
        }

        [Fact]
        public void ClosingEveryRunwayLeavesOneOpen()
        {
            using var play = new Play(_ => PlayerPrefs.SetInt("tutorial_shown", 1));
            // All three runways of the bo0409 diagram are pressed, which leaves Pattern B labelled
            // NO RUNWAY, yet the level gets only two denied runways, so one stays open.
            play.Do("press Canvas/Play\npress Canvas/Boston\npress Canvas/bo0409/04L\npress Canvas/bo0409/04R\npress Canvas/bo0409/09");
            Assert.Contains("button Canvas/Pattern B \"NO RUNWAY\"", play.Screen);
            play.Do("press \"Canvas/Pattern B\"");
            Assert.Equal(GameManager.TrafficPattern.PatternB, GameManager.trafficPattern);
            Assert.Equal(2, GameManager.deniedRunways.Count);
        }

        [Fact]
        public void GameModeAndEmergencyRateLoadTheAirportScene()
        {
            // Owning Boston unlocks the emergency toggles, and Frequent is expected to give
            // emergencyRate 2.
            using var play = new Play(_ => { PlayerPrefs.SetInt("tutorial_shown", 1); PlayerPrefs.SetInt("playerOwns_Boston", 1); });
            play.Do("press Canvas/Play\npress Canvas/Dallas\npress \"Canvas/Pattern A\"\nset Canvas/emergencies/Frequent on\npress Canvas/TimeTrial\nwait 0.5");
            Assert.Equal(GameMode.timeTrial, GameManager.gameMode);
            Assert.Equal(2, GameManager.emergencyRate);
            Assert.Equal("Dallas", play.Scene);
        }

        [Fact]
        public void TheEmergencyRatesAreOneGroupSoNoneCanBeChosenAgain()
        {
            using var play = new Play(_ => PlayerPrefs.SetInt("tutorial_shown", 1));
            // Turning Insanity on turns None off, since the rates are one toggle group.
            play.Do("press Canvas/Play\npress Canvas/Boston\npress \"Canvas/Pattern A\"\nset Canvas/emergencies/Insanity on");
            Assert.Contains("toggle Canvas/emergencies/None off", play.Screen);
            Rect none = UIGeometry.ScreenRect((RectTransform)GameObject.Find("Canvas/emergencies/None").transform);
            string click = System.FormattableString.Invariant($"click {none.center.x} {none.center.y}");
            // The clicks go through screen coordinates instead of a set command, so the toggle's
            // own click handling decides the result.
            play.Do(click + "\n" + click); // the second click leaves it on
            Assert.Contains("toggle Canvas/emergencies/None on", play.Screen);
            Assert.Contains("toggle Canvas/emergencies/Insanity off", play.Screen);
            play.Do("press Canvas/ContinuousPlay\nwait 1");
            // None is expected to reach the level's Emergency object as rate 0.
            Assert.Equal(0, Object.FindObjectOfType<Emergency>().emergencyRate);
        }

        [Fact]
        public void EmergenciesAtKingstonNeedAnOwnedAirport()
        {
            using var play = new Play(_ => PlayerPrefs.SetInt("tutorial_shown", 1));
            play.Do("press Canvas/Play\npress Canvas/KingstonJamaica\npress \"Canvas/Pattern A\"");
            // Without an owned airport the message appears in place of the rate toggles.
            Assert.Contains("Please buy at least one airport to unlock emergencies.", play.Screen);
            Assert.DoesNotContain("toggle Canvas/emergencies/Few", play.Screen);
        }

        [Fact]
        public void BackButtonsReturnWhereTheySay()
        {
            using var play = new Play(_ => PlayerPrefs.SetInt("tutorial_shown", 1));
            // Back goes up one step each time: ChooseGameMode to ChooseTrafficPattern, then
            // ChooseLevel, then Intro.
            play.Do("press Canvas/Play\npress Canvas/Vancouver\npress \"Canvas/Pattern B\"\npress Canvas/Back");
            Assert.Equal("ChooseTrafficPattern", play.Scene);
            play.Do("press Canvas/Back");
            Assert.Equal("ChooseLevel", play.Scene);
            play.Do("press Canvas/Back");
            Assert.Equal("Intro", play.Scene);
        }

        [Fact]
        public void WrongUnlockCodeShowsItsMessageAndUnlocksNothing()
        {
            using var play = new Play(_ => PlayerPrefs.SetInt("tutorial_shown", 1));
            // A wrong code empties the input field and shows its message as the placeholder, and
            // none of the four listed airports becomes owned.
            play.Do("press Canvas/Play\npress Canvas/Unlock\nset Canvas/UnlockPanel/InputField 1234\npress Canvas/UnlockPanel/Submit");
            Assert.Contains("input Canvas/UnlockPanel/InputField \"\" (Please support us :))", play.Screen);
            Assert.DoesNotContain(new[] { "TorontoIsland", "Castlegar", "Boston", "Seattle" }, a => PlayerPrefs.GetInt("playerOwns_" + a) == 1);
        }
    }
}
