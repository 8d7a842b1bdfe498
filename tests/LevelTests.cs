// The jobs in a level: pausing, quitting with the best score saved, and the cameras.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A level is reached through the menus by Level, then toolbar buttons under UI/Panels are
    /// pressed and Time.timeScale, PlayerPrefs, the screen dump or the cameras on the scene's
    /// KingstonJamaica script are checked.
    /// </summary>
    public class LevelTests
    {
        /// A level started through the menus; prefs run first, as the saved state of a returning player.
        public static Play Level(string airport, string pattern, string mode, System.Action prefs = null, string emergencies = null)
        {
            // The tutorial flag is set before prefs runs, so a prefs action can still change it.
            var play = new Play(_ => { PlayerPrefs.SetInt("tutorial_shown", 1); prefs?.Invoke(); });
            // The pattern path is quoted because it holds a space, and the emergency toggle is set
            // only when emergencies is given; Level("Boston", "A", "ContinuousPlay") presses Play,
            // Boston, "Pattern A", then ContinuousPlay.
            play.Do("press Canvas/Play\npress Canvas/" + airport + "\npress \"Canvas/Pattern " + pattern + "\"" +
                    (emergencies == null ? "" : "\nset Canvas/emergencies/" + emergencies + " on") + "\npress Canvas/" + mode);
            // Each level scene is named after its airport, so a wrong menu route fails here rather
            // than later.
            Assert.Equal(airport, play.Scene);
            return play;
        }

        /// Runs frames until the condition holds or the seconds pass; whether it held.
        public static bool WaitFor(Play play, float seconds, System.Func<bool> condition)
        {
            // The loop bound is seconds * 30 frames, so 60 seconds allows up to 1800 checks; the
            // condition is tested before each frame.
            for (int i = 0; i < seconds * 30; i++)
            {
                if (condition()) return true;
                play.Session.Frames(1);
            }
            // One last check after the final frame, so a condition that becomes true on that frame
            // still counts.
            return condition();
        }

        /// The first arrival on its downwind leg, once its Start has given it its callsign.
        public static Aircraft Arrival(Play play)
        {
            // The lambda assigns a on each call, so after WaitFor a holds the first active
            // downwind aircraft found, or null if none appeared.
            Aircraft a = null;
            Assert.True(WaitFor(play, 60, () => (a = Object.FindObjectOfType<KingstonJamaica>().aircraftScriptList
                .FirstOrDefault(x => x.gameObject.activeSelf && x.flightPhase == FlightPhase.downWind)) != null));
            play.Do("wait 1");
            return a;
        }

        [Fact]
        public void PauseStopsTimeAndPlayResumesIt()
        {
            using Play play = Level("Boston", "A", "BuildingTraffic");
            play.Do("wait 2\npress UI/Panels/Panel_Toolbar/Pause");
            Assert.Equal(0f, Time.timeScale);
            // Session.Part reads the elapsed-time text; it must not change during three seconds of
            // pause and must change within two seconds after Play.
            string paused = play.Session.Part("TimeElapsedText");
            play.Do("wait 3");
            Assert.Equal(paused, play.Session.Part("TimeElapsedText"));
            play.Do("press UI/Panels/Panel_Toolbar/Play\nwait 2");
            Assert.Equal(1f, Time.timeScale);
            Assert.NotEqual(paused, play.Session.Part("TimeElapsedText"));
        }

        [Fact]
        public void PausePopupPausesUntilResumed()
        {
            using Play play = Level("Seattle", "B", "ContinuousPlay");
            // The pause popup stops time as well and shows its resume button; resume removes the
            // popup and sets the time scale back to 1.
            play.Do("press UI/Panels/Panel_Toolbar/PausePopup");
            Assert.Contains("button UI/Panels/PopupPause/Panel/resume", play.Screen);
            Assert.Equal(0f, Time.timeScale);
            play.Do("press UI/Panels/PopupPause/Panel/resume");
            Assert.DoesNotContain("PopupPause", play.Screen);
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void QuitSavesTheBestScoreAndReturnsToChooseLevel()
        {
            using Play play = Level("Boston", "A", "ContinuousPlay");
            play.Do("wait 1");
            Stats.sessionLandings = 3;
            Stats.sessionTakeoffs = 4;
            // The test expects the saved best score to be landings plus takeoffs: 3 + 4 = 7 under
            // boston_cp.
            play.Do("press UI/Panels/Panel_Toolbar/Quit\npress UI/Panels/PopupQuit/Panel/quitButton");
            Assert.Equal("ChooseLevel", play.Scene);
            Assert.Equal(7f, PlayerPrefs.GetFloat("boston_cp"));
        }

        [Fact]
        public void ExitGameQuitsTheApplication()
        {
            using Play play = Level("KingstonJamaica", "B", "ContinuousPlay");
            // exitButton in the quit popup asks the application to quit instead of returning to a
            // menu.
            play.Do("press UI/Panels/Panel_Toolbar/Quit\npress UI/Panels/PopupQuit/Panel/exitButton");
            Assert.True(Application.quitRequested);
        }

        [Fact]
        public void CameraKeysAndButtonsSwitchViewsAndXHidesThePanels()
        {
            using Play play = Level("LosAngeles", "A", "ContinuousPlay");
            var kj = Object.FindObjectOfType<KingstonJamaica>();
            // Keys i, o and p select cam1, cam2 and cam3, and the Threshold and Tower buttons
            // select cam2 and cam1; each switch turns the previous camera off, and x hides the
            // panels holding ScoreText.
            play.Do("key o");
            Assert.True(kj.cam2.enabled && !kj.cam1.enabled);
            play.Do("key p");
            Assert.True(kj.cam3.enabled && !kj.cam2.enabled);
            play.Do("key i");
            Assert.True(kj.cam1.enabled && !kj.cam3.enabled);
            play.Do("press UI/Panels/Panel_Toolbar/Threshold");
            Assert.True(kj.cam2.enabled && !kj.cam1.enabled);
            play.Do("press UI/Panels/Panel_Toolbar/Tower");
            Assert.True(kj.cam1.enabled && !kj.cam2.enabled);
            Assert.Contains("ScoreText", play.Screen);
            play.Do("key x");
            Assert.DoesNotContain("ScoreText", play.Screen);
        }

        [Fact]
        public void TheSatelliteAndDroneViewsTurnWithTheKeys()
        {
            using Play play = Level("KingstonJamaica", "A", "ContinuousPlay");
            var kj = Object.FindObjectOfType<KingstonJamaica>();
            play.Do("press UI/Panels/Panel_Toolbar/Threshold");
            // Each rotation is taken before its key is held, satellite before left and drone
            // before right; the tuple differs if either view turned.
            Quaternion satellite = kj.cam2.transform.rotation;
            play.Do("hold left 0.5\npress UI/Panels/Panel_Toolbar/Sky");
            Quaternion drone = kj.cam3.transform.rotation;
            play.Do("hold right 0.5");
            Assert.NotEqual((satellite, drone), (kj.cam2.transform.rotation, kj.cam3.transform.rotation));
            // Fails if any recorded exception's stack trace passes through CameraScript.
            Assert.DoesNotContain(UnityEngine.StandIn.Runtime.exceptions, e => e.StackTrace.Contains("CameraScript"));
        }

        [Fact]
        public void APanelOpenedFromTheRadarClosesOnAClickElsewhere()
        {
            using Play play = Level("Boston", "A", "ContinuousPlay");
            play.Do("wait 2");
            // Up to two radar targets under NewAsdePanel become click commands at their screen
            // centres; Invariant keeps a dot as the decimal separator in any culture.
            string[] targets = Object.FindObjectsOfType<RadarTargetClickScript>().Where(t => t.transform.parent.name == "NewAsdePanel")
                .Select(t => UnityEngine.StandIn.UIGeometry.ScreenRect((RectTransform)t.transform).center)
                .Select(c => System.FormattableString.Invariant($"click {c.x} {c.y}")).Take(2).ToArray();
            // Panels counts distinct third path segments starting with Panel_ on lines containing
            // /Panel/; "button UI/Panels/Panel_X/Panel/b" splits so that segment 2 is Panel_X.
            int Panels() => play.Screen.Split('\n').Where(l => l.Contains("/Panel/")).Select(l => l.Split('/')[2]).Distinct().Count(p => p.StartsWith("Panel_"));
            play.Do(targets[0]);
            Assert.Equal(1, Panels());
            // A click at 300, 800 lands away from the targets and must close the open panel; the
            // half-second waits keep the clicks apart.
            play.Do("wait 0.5\nclick 300 800");
            Assert.Equal(0, Panels());
            play.Do("wait 0.5\n" + targets[0] + "\nwait 0.5\n" + targets[1]);
            // Clicking a second target while the first panel is open must leave at most one panel.
            Assert.True(Panels() <= 1);
        }

        [Fact]
        public void DragWheelAndKeysMoveTheTowerCamera()
        {
            using Play play = Level("Vancouver", "A", "ContinuousPlay");
            Camera cam = Object.FindObjectOfType<KingstonJamaica>().cam1;
            float fov = cam.fieldOfView, heading = cam.transform.eulerAngles.y;
            // The wheel changes the field of view and the 200-pixel horizontal drag changes the
            // heading; holding w then changes the pitch.
            play.Do("scroll 1\ndrag 900 500 1100 500");
            Assert.NotEqual(fov, cam.fieldOfView);
            Assert.NotEqual(heading, cam.transform.eulerAngles.y);
            float pitch = cam.transform.eulerAngles.x;
            play.Do("hold w 0.5");
            Assert.NotEqual(pitch, cam.transform.eulerAngles.x);
        }
    }
}
