// The jobs of Instructions, the menu Settings, HighScores, the rest of Intro, the mobile layouts, device
// tuning and the components no script adds.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ExtrasTests
    {
        /// <summary>
        /// Finds the button by its full path and returns the text of the first TMP_Text on it or
        /// its children, so it reads the caption even when the label sits on a child object.
        /// </summary>
        static string Label(string button) => GameObject.Find(button).GetComponentInChildren<TMP_Text>().text;

        [Fact]
        public void InstructionSlidesGoNextBackAndSkipToIntro()
        {
            using var play = new Play();
            // Screen holds lines such as "text path: text" and "button path \"caption\" (state)",
            // and Assert.Contains on a string matches a substring, so the start of a slide's text
            // is enough.
            play.Do("press Canvas/Instructions");
            Assert.Contains("text Canvas/Slide1/Text (TMP): Welcome to ATC School!", play.Screen);
            Assert.Contains("button Canvas/Back \"BACK\" (disabled)", play.Screen);
            // Slide 1 goes to 2, then 3, then back to 2; the next check expects slide 3 to be gone
            // from the screen dump entirely, not just hidden behind slide 2.
            play.Do("press Canvas/Next\npress Canvas/Next\npress Canvas/Back");
            Assert.Contains("text Canvas/Slide2/Text (TMP): We are in the business", play.Screen);
            Assert.DoesNotContain("Slide3", play.Screen);
            // Comparing all three captions as one tuple makes a failure report every label at
            // once.
            Assert.Equal(("BACK", "SKIP", "NEXT"), (Label("Canvas/Back"), Label("Canvas/Skip"), Label("Canvas/Next")));
            play.Do("press Canvas/Skip");
            Assert.Equal("Intro", play.Scene);
        }

        [Fact]
        public void LastSlideSaysPlayAndReturnsToIntro()
        {
            using var play = new Play();
            // Eleven Next presses after opening Instructions move from slide 1 to slide 12, the
            // last slide.
            play.Do("press Canvas/Instructions" + string.Concat(Enumerable.Repeat("\npress Canvas/Next", 11)));
            Assert.Contains("text Canvas/Slide12/Text (TMP): You're ready! Good luck and have fun!", play.Screen);
            Assert.Equal("PLAY", Label("Canvas/Next"));
            play.Do("press Canvas/Next");
            Assert.Equal("Intro", play.Scene);
        }

        [Fact]
        public void ClickAnimationRunsItsFramesWhileItsSlideIsShown()
        {
            using var play = new Play();
            // Four Next presses reach slide 5, the one that holds the ClickAnimation image.
            play.Do("press Canvas/Instructions\npress Canvas/Next\npress Canvas/Next\npress Canvas/Next\npress Canvas/Next");
            Image image = GameObject.Find("Canvas/Slide5/ClickAnimation").GetComponent<Image>();
            // seen starts with the sprite shown on arrival and grows only when the sprite changes,
            // so it records the order of changes rather than every frame.
            var seen = new System.Collections.Generic.List<string> { image.sprite.name };
            // Each pass runs one frame and compares with the last recorded name, so a sprite held
            // for many frames is listed once.
            for (int i = 0; i < 66; i++) // 2.2 seconds, frame by frame
            {
                play.Do("frames 1");
                if (image.sprite.name != seen[^1]) seen.Add(image.sprite.name);
            }
            // The list ends on click1, so the window must be long enough for the cycle to start
            // again yet end before click2 returns.
            Assert.Equal(new[] { "click1", "click2", "click3", "click4", "click1" }, seen); // four frames a second, a second's pause
        }

        [Fact]
        public void SettingsSlidersSetTheGameAndAreSavedOnLeaving()
        {
            using var play = new Play();
            // set gives a slider its value directly; the traffic label shows 8 and the music
            // source takes 0.4 while still on the settings screen.
            play.Do("press Canvas/settings\nset Canvas/TrafficRate/slider_trafficRate 8\nset Canvas/SoundLevels/slider_music 0.4");
            Assert.Contains("text Canvas/TrafficRate/trafficRateText: TRAFFIC RATE 8", play.Screen);
            // The third argument is the number of decimal places xUnit compares the floats to.
            Assert.Equal(0.4f, GameManager.musicAudioSource.volume, 3);
            // The weather slider at 1 is expected to become Weather.rain, as the assertion after
            // Back checks.
            play.Do("set Canvas/Weather/slider_weather 1\nset Canvas/SoundLevels/slider_voices 0.2\npress Canvas/Back");
            Assert.Equal("Intro", play.Scene);
            Assert.Equal((8f, Weather.rain, 0.2f), (GameManager.busyness, GameManager.weather, GameManager.voicesVol));
            // The prefs hold the raw slider values, so weather is stored as 1f rather than as the
            // enum, and settingsHaveBeenSaved holds 2.
            Assert.Equal((2, 8f, 1f, 0.4f), (PlayerPrefs.GetInt("settingsHaveBeenSaved"), PlayerPrefs.GetFloat("trafficRate"), PlayerPrefs.GetFloat("weather"), PlayerPrefs.GetFloat("musicVolume")));
        }

        // each two-way setting and the sounds' volume: its slider, its PlayerPrefs key, and the game's setting at 1
        public static readonly TheoryData<string, string, Func<object>, object> settings = new TheoryData<string, string, Func<object>, object>
        {
            { "ControlRoom/slider_Radar", "controlRoom", () => Main.controlRoom, ControlRoom.off },
            { "AircraftTags/slider_Tags", "aircraftTags", () => GameManager.aircraftLabelSetting, AicraftLabelSetting.alwaysOn },
            { "SwipeDirection/slider_swipeDirection", "swipeDirection", () => GameManager.swipeDirection, SwipeDirection.reverse },
            { "comments/slider_comments", "tweetComments", () => GameManager.madTweetsOn, false },
            { "SoundLevels/slider_sounds", "soundsVolume", () => GameManager.soundsVol, 1f },
        };

        /// <summary>
        /// Each row sets one slider to 1 and leaves by Play instead of Back, so saving is expected
        /// on that exit as well; the row's Func reads the game value after the scene has changed.
        /// </summary>
        [Theory]
        [MemberData(nameof(settings))]
        public void EachSettingIsSavedAndComesBackOnTheNextVisit(string slider, string key, Func<object> setting, object expected)
        {
            using var play = new Play();
            play.Do("press Canvas/settings\nset Canvas/" + slider + " 1\npress Canvas/Play");
            Assert.Equal("ChooseLevel", play.Scene);
            // expected is boxed, so each row's enum, bool or float is compared with its own type's
            // Equals.
            Assert.Equal((1f, expected), (PlayerPrefs.GetFloat(key), setting()));
            play.Do("press Canvas/Back\npress Canvas/settings");
            // Back from ChooseLevel returns to Intro, and reopening settings must show the slider
            // read back from PlayerPrefs at 1.
            Assert.Contains("slider Canvas/" + slider + " = 1", play.Screen);
        }

        [Theory]
        [InlineData("MainMenu", "Intro")]
        [InlineData("LocalScores", "LocalHighScores")]
        public void HighScoresOpensOnASubmittedScoreAndItsButtonsGoWhereTheySay(string button, string scene)
        {
            // The setup runs before the game starts and marks the tutorial as seen, so Play leads
            // straight to ChooseLevel.
            using var play = new Play(_ => PlayerPrefs.SetInt("tutorial_shown", 1));
            // wait 1 lets the level run before the static Stats are changed.
            play.Do("press Canvas/Play\npress Canvas/KingstonJamaica\npress \"Canvas/Pattern A\"\npress Canvas/ContinuousPlay\nwait 1");
            Stats.sessionLandings = 3;
            // The route to HighScores is Quit, the popup's submit button, a name typed into the
            // input field, then Submit.
            play.Do("press UI/Panels/Panel_Toolbar/Quit\npress UI/Panels/PopupQuit/Panel/submitButton\nset Canvas/InputField Ace\npress Canvas/Submit");
            Assert.Contains("text Canvas/title: HIGH SCORES", play.Screen);
            play.Do("press Canvas/" + button);
            Assert.Equal(scene, play.Scene);
        }

        [Fact]
        public void QuitButtonSavesAndQuitsThePlayer()
        {
            using var play = new Play();
            // The prefs file must not exist at the start, so the file read afterwards can only
            // have been written by the quit.
            Assert.False(System.IO.File.Exists(PlayerPrefs.path));
            // Session.Run is called instead of Do because its result is checked: it is expected to
            // be false once the quit button has asked the application to quit.
            Assert.False(play.Session.Run("press Canvas/Quit"));
            Assert.True(Application.quitRequested);
            // AM3DfirstPlay in the file shows that quitting writes PlayerPrefs to disk.
            Assert.Contains("AM3DfirstPlay", System.IO.File.ReadAllText(PlayerPrefs.path));
        }

        [Fact]
        public void SecretDeleteButtonErasesPlayerPrefs()
        {
            using var play = new Play(_ => PlayerPrefs.SetInt("tutorial_shown", 1));
            // secretDelete must remove both the tutorial flag set in setup and AM3DfirstPlay.
            play.Do("press Canvas/secretDelete");
            Assert.False(PlayerPrefs.HasKey("tutorial_shown") || PlayerPrefs.HasKey("AM3DfirstPlay"));
            // With tutorial_shown gone, Play falls back to the first-run route into Tutorial.
            play.Do("press Canvas/Play");
            Assert.Equal("Tutorial", play.Scene);
        }

        /// <summary>
        /// The variable is set only while the Play is built, so the game must read it during
        /// start-up; finally restores the earlier value, and when it was unset, passing null
        /// removes it again, so later tests never see it.
        /// </summary>
        static Play WithLatestVersion(string version)
        {
            string before = Environment.GetEnvironmentVariable("GAME_LATEST_VERSION");
            Environment.SetEnvironmentVariable("GAME_LATEST_VERSION", version);
            try { return new Play(); }
            finally { Environment.SetEnvironmentVariable("GAME_LATEST_VERSION", before); }
        }

        [Fact]
        public void NewVersionIsNotedButItsNoticeStaysHiddenAsTheGameSets()
        {
            using Play play = WithLatestVersion("16400");
            // With 16400 the game records a newer version, but hideDirectDownloadUpdates is
            // already true after start, so no notice appears.
            Assert.True(GameManager.newVersionAvailable);
            Assert.True(GameManager.hideDirectDownloadUpdates);
            Assert.DoesNotContain("newVersionNotification", play.Screen);
        }

        /// <summary>
        /// Rows: a newer version with the flag off shows the notice; 16310 is expected not to count
        /// as newer; the flag on hides even a newer version.
        /// </summary>
        [Theory]
        [InlineData("16400", false, true)]
        [InlineData("16310", false, false)]
        [InlineData("16400", true, false)]
        public void NewVersionNoticeFollowsTheFlags(string latest, bool hide, bool shown)
        {
            using Play play = WithLatestVersion(latest);
            // The flag is changed after start, so setNewVersionNotification is called again on
            // Canvas to apply the row's value.
            GameManager.hideDirectDownloadUpdates = hide;
            play.Do("call Canvas setNewVersionNotification");
            Assert.Equal(shown, play.Screen.Contains("button Canvas/newVersionNotification \"Update Available\""));
        }

        // each scene's mobile layout: the way in, the object it sits on and one part it moves on phones
        public static readonly TheoryData<string, string, Type, string> mobile = new TheoryData<string, string, Type, string>
        {
            { "", "Canvas", typeof(mobile_intro), "title" },
            { "press Canvas/Instructions", "Canvas/Slide1", typeof(mobile_instructions1), "mainMenu" },
            { "press Canvas/Instructions\npress Canvas/Next", "Canvas/Slide2", typeof(mobile_instructions2), "next" },
            { "press Canvas/Instructions\npress Canvas/Next\npress Canvas/Next", "Canvas/Slide3", typeof(mobile_instructions3), "next" },
            { "press Canvas/Instructions\npress Canvas/Next\npress Canvas/Next\npress Canvas/Next", "Canvas/Slide4", typeof(mobile_instructions4), "General" },
            { "press Canvas/settings", "Canvas", typeof(mobile_settings_start), "Play" },
            { "HighScores", "Canvas", typeof(mobile_highScores), "MainMenu" },
            { "press Canvas/Play\npress Canvas/GotIt", "Canvas", typeof(mobile_ChooseLevel), "Castlegar" },
            { "press Canvas/Play\npress Canvas/GotIt\npress Canvas/Vancouver", "Canvas", typeof(mobile_choose_traffic_pattern), "header" },
            { "press Canvas/Play\npress Canvas/GotIt\npress Canvas/Vancouver\npress \"Canvas/Pattern A\"", "Canvas", typeof(mobile_choose_game_mode), "Fire" },
            { "press Canvas/Play\npress Canvas/GotIt\npress Canvas/Vancouver\npress \"Canvas/Pattern A\"\npress Canvas/ContinuousPlay", "UI", typeof(mobile_scenes_UI), "Panels/Panel_Inbound" },
        };

        /// <summary>
        /// For each layout the part's position and scale are recorded in the desktop layout, then
        /// forMobile is set and setMobilePositions is called on the holder.
        /// </summary>
        [Theory]
        [MemberData(nameof(mobile))]
        public void MobileLayoutsLeaveTheDesktopLayoutAlone(string way, string holder, Type layout, string part)
        {
            using var play = new Play();
            // The HighScores row is a scene name, not commands: the scene is loaded directly and
            // one frame is run so its objects exist before the lookup.
            if (way == "HighScores") { SceneManager.LoadScene(way); play.Do("frames 1"); } // as SubmitScore does
            else play.Do(way);
            // GetComponent(layout) finds the layout script on the holder and transform.Find(part)
            // takes a path relative to it, for example Panels/Panel_Inbound under UI; the cast
            // expects a UI element.
            var rt = (RectTransform)GameObject.Find(holder).GetComponent(layout).transform.Find(part);
            (Vector2, Vector3) desktop = (rt.anchoredPosition, rt.localScale);
            // Exceptions from the desktop start are checked first, so one raised there is not
            // blamed on the mobile step.
            Assert.Empty(Runtime.exceptions);
            GameManager.forMobile = true; // as a phone build has it: the same layout finds its parts and moves them
            play.Do("call " + holder + " setMobilePositions");
            Assert.Empty(Runtime.exceptions);
            // The pair differs if either the anchored position or the scale moved.
            Assert.NotEqual(desktop, (rt.anchoredPosition, rt.localScale));
        }

        [Fact]
        public void ChooseLevelLayoutHidesThePurchaseComponents()
        {
            using var play = new Play(_ => PlayerPrefs.SetInt("tutorial_shown", 1));
            play.Do("press Canvas/Play");
            // The purchase buttons stay in the scene but are moved far down; Boston's is checked
            // for y = -1000, and the dump must list no _buy object and no pleaseWait.
            Assert.Equal(-1000f, ((RectTransform)GameObject.Find("Canvas/Boston_buy").transform).anchoredPosition.y);
            Assert.DoesNotContain("_buy", play.Screen);
            Assert.DoesNotContain("Canvas/pleaseWait", play.Screen);
        }

        [Fact]
        public void DeviceTuningRunsAtStartOnWhatSystemInfoReports()
        {
            using var play = new Play();
            // lowEnd is the rule the test expects: under 1500 MB of memory, or a lower-cased
            // processor name containing a listed string, gives 30 frames a second, otherwise 60;
            // for example 1024 MB gives 30, and 8192 MB with an unlisted processor gives 60.
            bool lowEnd = SystemInfo.systemMemorySize < 1500 || new[] { "a53", "mt6580", "qualcomm msm8909" }.Any(SystemInfo.processorType.ToLower().Contains);
            Assert.Equal(lowEnd ? 30 : 60, Application.targetFrameRate);
            // The log line names the graphics device and the processor, joined by " / ".
            Assert.Contains("[DeviceCrashMitigator] Device not in configured problem list: " + SystemInfo.graphicsDeviceName + " / " + SystemInfo.processorType, play.Log.ToString());
        }

        [Fact]
        public void DeviceBelowTheMemoryLineRunsAtThirtyFrames()
        {
            // the device's memory just under the line, set before the scene's scripts start
            void LowLine(Scene s, LoadSceneMode m) => UnityEngine.Object.FindObjectOfType<DevicePerformanceManager>().lowMemoryThresholdMB = SystemInfo.systemMemorySize + 1;
            SceneManager.sceneLoaded += LowLine;
            // finally unsubscribes even when the assertion fails, so scenes loaded by later tests
            // keep the real threshold.
            try
            {
                using var play = new Play();
                Assert.Equal(30, Application.targetFrameRate); // set after GameManager's 60
            }
            finally { SceneManager.sceneLoaded -= LowLine; }
        }

        [Fact]
        public void CastlegarTerrainLosesItsTreeColliders()
        {
            using var play = new Play(_ => PlayerPrefs.SetInt("tutorial_shown", 1));
            // frames 2 lets the terrain setup run after the level loads, before its log line is
            // looked for.
            play.Do("press Canvas/Play\npress Canvas/Castlegar\npress \"Canvas/Pattern A\"\npress Canvas/ContinuousPlay\nframes 2");
            Assert.Contains("Updated tree prototypes for terrain: Terrain (no colliders).", play.Log.ToString());
        }
    }
}
