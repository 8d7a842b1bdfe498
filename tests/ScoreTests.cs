// The jobs of local high scores and awards, the live leaderboard panel against the server stand-in, score
// submission, career stats and the version check; then the rules they rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Player;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests set Stats fields directly and then drive the tower, because the counts are statics
    /// that each new Play puts back to their start values.
    /// </summary>
    public class ScoreTests
    {
        /// <summary>
        /// Marks the tutorial as shown before anything else, so these runs start as a player who
        /// has already seen it; the optional before runs afterwards and could overwrite that key.
        /// </summary>
        static Play Returning(Action<Play> before = null) => new Play(p => { PlayerPrefs.SetInt("tutorial_shown", 1); before?.Invoke(p); });

        /// <summary>
        /// Walks the menus from the start screen (Play, the airport, traffic pattern A, the mode)
        /// and waits a second; the level's scene carries the airport's name, which the assert
        /// checks.
        /// </summary>
        static void ToLevel(Play play, string airport, string mode)
        {
            play.Do("press Canvas/Play\npress Canvas/" + airport + "\npress \"Canvas/Pattern A\"\npress Canvas/" + mode + "\nwait 1");
            Assert.Equal(airport, play.Scene);
        }

        /// <summary>
        /// The tests call this in Boston and Castlegar levels as well, so each of those scenes
        /// holds a component of this type.
        /// </summary>
        static KingstonJamaica Tower => UnityEngine.Object.FindObjectOfType<KingstonJamaica>();

        /// A score another player's game posted to the leaderboard.
        static void Post(int levelMode, string username, int score)
        {
            // A new client for each post; .Result blocks until the server answers, so the score is
            // stored before the test goes on.
            using var client = new HttpClient();
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["levelmode"] = levelMode.ToString(), ["username"] = username, ["score"] = score.ToString() });
            Assert.True(client.PostAsync(Session.Server.Url + "/api/v1/scores", form).Result.IsSuccessStatusCode);
        }

        /// <summary>
        /// Everything shown under leaderboard row i, as one block of text lines; rows are read from
        /// 0 at the top.
        /// </summary>
        static string Row(Play play, int i) => play.Session.Part("PopupHighScores/row" + i + "/");

        [Fact]
        public void LocalHighScoresShowTheBestsAndTheEarnedAwards()
        {
            using Play play = Returning();
            ToLevel(play, "KingstonJamaica", "TimeTrial");
            // The landings are set directly and the one takeoff goes through the tower, so 29 + 1
            // = 30 is the count the scores screen shows as 30 planes.
            Stats.sessionLandings = 29;
            Tower.adjustTakeoffs(1); // the 30th movement, as a departing aircraft reports it
            // The 30 shown after this path proves that quitting kept the session's count as the
            // Kingston time-trial best.
            play.Do("press UI/Panels/Panel_Toolbar/Quit\npress UI/Panels/PopupQuit/Panel/quitButton\npress Canvas/Back\npress Canvas/Scores");
            Assert.Equal("LocalHighScores", play.Scene);
            string screen = play.Screen;
            Assert.Contains("text Canvas/jamaica/jamaica_tt: 30 planes\n", screen);
            Assert.Contains("text Canvas/jamaica/TTjamaica: TIME TRIAL\n", screen);
            // Earned awards have no BW object on the screen, while awards not earned show a BW
            // text that reads locked.
            Assert.DoesNotContain("BWTTjamaica", screen);
            Assert.DoesNotContain("BWtakeoff", screen);
            Assert.Contains("text Canvas/jamaica/BTjamaica/BWBTjamaica: locked", screen);
            Assert.Contains("text Canvas/general/landing/BWlanding: locked", screen);
            // The same two earned awards are also recorded in SteamUserStats.Stored.
            Assert.Contains("TTjamaica", SteamUserStats.Stored);
            Assert.Contains("takeoff", SteamUserStats.Stored);
            play.Do("press Canvas/CareerStats");
            Assert.Equal("CareerStats", play.Scene);
            play.Do("press Canvas/Back\npress Canvas/Back\npress Canvas/Scores\npress Canvas/Back");
            Assert.Equal("ChooseLevel", play.Scene);
        }

        [Fact]
        public void LeaderboardPanelRanksTheScoreAndHidesAndShows()
        {
            using Play play = Returning();
            // Pilot i posts 250 - 10i, so Pilot0 has 250 and Pilot24 has 10.
            for (int i = 0; i < 25; i++) Post(230, "Pilot" + i, 250 - 10 * i); // Boston time trial
            ToLevel(play, "Castlegar", "Fire"); // a mode the panel hides itself in, which the next game does not keep
            play.Do("press UI/Panels/Panel_Toolbar/Quit\npress UI/Panels/PopupQuit/Panel/quitButton\npress Canvas/Back");
            ToLevel(play, "Boston", "TimeTrial");
            // With a score of 0 nothing is beaten: Bronze, and the window shows the five lowest,
            // Pilot20 (50) down to Pilot24 (10), with YOU below in row 5.
            Assert.Contains("text UI/PopupHighScores/tier: Bronze Tier", play.Screen);
            Assert.Contains("name: Pilot20", Row(play, 0));
            Assert.Contains("score: 10", Row(play, 4));
            Assert.Contains("name: YOU", Row(play, 5));

            // Score here is landings plus takeoffs, 101 + 100 = 201, which beats 20 of the 25
            // posted scores, enough for Diamond.
            Stats.sessionLandings = 101;
            Stats.sessionTakeoffs = 100;
            // adjustScore(0) adds nothing; the tests call it after setting the stats directly,
            // then wait a second before reading the panel.
            Tower.adjustScore(0);
            play.Do("wait 1");
            var panel = UnityEngine.Object.FindObjectOfType<HighScoreManager>();
            Assert.Contains("text UI/PopupHighScores/tier: Diamond Tier", play.Screen);
            // The header sprite changes with the tier; only the Diamond sprite is checked.
            Assert.Same(panel.diamondHeaderSprite, panel.headerImage.sprite);
            Assert.Contains("name: Pilot0", Row(play, 0));
            // Row 5 holds exactly the name and score lines, and YOU stays below the five others
            // even at the top tier, under Pilot0 to Pilot4 (250 to 210).
            Assert.Equal("text UI/PopupHighScores/row5/name: YOU\ntext UI/PopupHighScores/row5/score: 201\n", Row(play, 5));

            // Hiding and showing each flip three things together: the full panel, the minimized
            // button and the highScoresHidden pref.
            play.Do("press UI/PopupHighScores/header");
            Assert.DoesNotContain("PopupHighScores", play.Screen);
            Assert.Contains("button UI/MinimizedHighScores", play.Screen);
            Assert.Equal(1, PlayerPrefs.GetInt("highScoresHidden"));
            play.Do("press UI/MinimizedHighScores");
            Assert.Contains("PopupHighScores/tier", play.Screen);
            Assert.DoesNotContain("MinimizedHighScores", play.Screen);
            Assert.Equal(0, PlayerPrefs.GetInt("highScoresHidden"));
        }

        [Fact]
        public void LeaderboardPanelStaysHiddenWhenTheServerIsDown()
        {
            using Play play = Returning();
            // With the server gone every request fails; the level must still load and no
            // HighScores object, full or minimized, may appear.
            Session.Server.Dispose();
            ToLevel(play, "Boston", "BuildingTraffic");
            Assert.DoesNotContain("HighScores", play.Screen);
        }

        [Fact]
        public void SubmitPostsTheNamedScoreWhichTheNextLevelsPanelShows()
        {
            using Play play = Returning();
            ToLevel(play, "Boston", "TimeTrial");
            // 5 landings + 7 takeoffs give the 12 that the submit screen shows and the server
            // receives.
            Stats.sessionLandings = 5;
            Stats.sessionTakeoffs = 7;
            play.Do("press UI/Panels/Panel_Toolbar/Quit\npress UI/Panels/PopupQuit/Panel/submitButton");
            Assert.Equal("SubmitScore", play.Scene);
            Assert.Contains("text Canvas/points: 12 PLANES", play.Screen);
            // Return submits the form; the typed name loses its space before posting and saving,
            // so Ace Pilot becomes AcePilot.
            play.Do("set Canvas/InputField \"Ace Pilot\"\nkey return");
            Assert.Equal("HighScores", play.Scene);
            // Single() also checks that the one submit posted exactly once, under level mode 230.
            Assert.Equal((230, "AcePilot", 12), Session.Server.Scores.Select(s => (s.levelMode, s.username, s.score)).Single());
            Assert.Equal("AcePilot", PlayerPrefs.GetString("playerName"));
            // Submitting also stores the 12 as the Boston time-trial best.
            Assert.Equal(12f, PlayerPrefs.GetFloat("boston_tt"));

            SceneManager.LoadScene("Intro"); // on from HighScores
            // Two frames let the scene load complete and Intro start before the menus are pressed.
            play.Do("frames 2");
            ToLevel(play, "Boston", "TimeTrial");
            // The only posted score is AcePilot's 12; a session of 100 ranks above it, so that row
            // comes back from the server as row 1, without the space.
            Stats.sessionLandings = 100;
            Tower.adjustScore(0);
            play.Do("wait 1");
            Assert.Equal("text UI/PopupHighScores/row1/name: AcePilot\ntext UI/PopupHighScores/row1/score: 12\n", Row(play, 1));
        }

        [Fact]
        public void SubmitRemembersTheNameButRefusesAZeroScore()
        {
            using Play play = Returning(_ => PlayerPrefs.SetString("playerName", "Ace"));
            ToLevel(play, "Boston", "TimeTrial");
            play.Do("press UI/Panels/Panel_Toolbar/Quit\npress UI/Panels/PopupQuit/Panel/submitButton");
            // The saved playerName fills the input when the screen opens.
            Assert.Contains("input Canvas/InputField \"Ace\"", play.Screen);
            Assert.Contains("text Canvas/points: 0 PLANES", play.Screen);
            // The zero score is refused before anything is stored: the scene stays, nothing is
            // posted and Bob does not replace Ace.
            play.Do("set Canvas/InputField Bob\npress Canvas/Submit");
            Assert.Equal("SubmitScore", play.Scene);
            Assert.Empty(Session.Server.Scores);
            Assert.Equal("Ace", PlayerPrefs.GetString("playerName"));
        }

        [Theory]
        [InlineData("Boston", "Move100")]
        [InlineData("Castlegar", "Fire")]
        [InlineData("Castlegar", "LargeFire")]
        public void BlockedModesOfferNoSubmitUntilDone(string airport, string mode)
        {
            using Play play = Returning();
            ToLevel(play, airport, mode);
            // 40 landings make the score non-zero, so the missing submit comes from the mode and
            // not from the zero rule.
            Stats.sessionLandings = 40;
            play.Do("press UI/Panels/Panel_Toolbar/Quit");
            Assert.DoesNotContain("submitButton", play.Screen);
            // Called on the tower because the quit popup offers no submit here; Move100 still
            // reaches SubmitScore, while the fire modes stay in the level.
            Tower.quitSceneAndSubmit();
            play.Do("frames 2");
            Assert.Equal(mode == "Move100" ? "SubmitScore" : airport, play.Scene);
            // Completing the Move100 form still posts nothing.
            if (mode == "Move100") play.Do("set Canvas/InputField Ace\nkey return");
            Assert.Empty(Session.Server.Scores);
        }

        [Fact]
        public void CareerStatsShowWhatTheLevelsCounted()
        {
            using Play play = Returning();
            ToLevel(play, "Boston", "ContinuousPlay");
            // Two landings and one takeoff make 3 planes; with one crash, ppc shows 3.0, which is
            // 3 / 1.
            Tower.adjustLandings(1);
            Tower.adjustLandings(1);
            Tower.adjustTakeoffs(1);
            Stats.addToCumulativeCrashes(); // as a crash counts it
            play.Do("press UI/Panels/Panel_Toolbar/Quit\npress UI/Panels/PopupQuit/Panel/quitButton\npress Canvas/Back\npress Canvas/Scores\npress Canvas/CareerStats");
            string boston = play.Session.Part("Canvas/boston/"), total = play.Session.Part("Canvas/total/");
            // 3 movements is below 25, the first step in RankStepsFromMovements, so the rank is T1
            // with the TRAINEE badge; equality on the whole block makes any extra line fail.
            Assert.Equal(string.Concat(new[] { "name: BOSTON", "boston_planes: 3", "boston_crashes: 1", "boston_ppc: 3.0", "boston_time: 00:01:00",
                "boston_competence: 80.0", "boston_ranklevel: T1", "boston_ranklevelexp: TRAINEE LVL 1", "boston_o_badge: TRAINEE" }
                .Select(l => "text Canvas/boston/" + l + "\n")), boston);
            // TOTAL has no rank or badge lines, and its competence differs from Boston's.
            Assert.Equal(string.Concat(new[] { "name: TOTAL", "total_planes: 3", "total_crashes: 1", "total_ppc: 3.0", "total_time: 00:01:00", "total_competence: 98.3" }
                .Select(l => "text Canvas/total/" + l + "\n")), total);
        }

        [Fact]
        public void CareerStatsExplainedGoesBackResetsTheRadarAndErasesAfterConfirming()
        {
            using Play play = Returning(_ => { PlayerPrefs.SetFloat("boston_movements", 130); PlayerPrefs.SetFloat("savedRadarX", 12); });
            // Back from Explanation returns to CareerStats, not to the scores screen.
            play.Do("press Canvas/Scores\npress Canvas/CareerStats\npress Canvas/Explanation\npress Canvas/Back");
            Assert.Equal("CareerStats", play.Scene);
            play.Do("press Canvas/Explanation\npress Canvas/Erase");
            Assert.Contains("button Canvas/ErasePanel/Delete", play.Screen);
            // Cancel closes only the erase panel and keeps every key.
            play.Do("press Canvas/ErasePanel/Cancel");
            Assert.DoesNotContain("ErasePanel", play.Screen);
            // RadarReset replaces the saved 12 and goes to Intro, while boston_movements keeps its
            // 130.
            play.Do("press Canvas/RadarReset");
            Assert.Equal("Intro", play.Scene);
            Assert.Equal(3411.316f, PlayerPrefs.GetFloat("savedRadarX"));
            Assert.Equal(130f, PlayerPrefs.GetFloat("boston_movements"));
            // Delete removes the keys rather than writing zeros, so HasKey is false for both the
            // stat and the radar position.
            play.Do("press Canvas/Scores\npress Canvas/CareerStats\npress Canvas/Explanation\npress Canvas/Erase\npress Canvas/ErasePanel/Delete");
            Assert.Equal("Intro", play.Scene);
            Assert.False(PlayerPrefs.HasKey("boston_movements"));
            Assert.False(PlayerPrefs.HasKey("savedRadarX"));
        }

        [Theory]
        [InlineData("16310", false, "You have the current version")]
        [InlineData("16311", true, "A new version is available")]
        [InlineData("16000", false, "You have the current version")]
        public void IntroChecksTheServersLatestVersion(string latest, bool newer, string said)
        {
            // Set before Play so the check during Intro sees it; cleared in finally because the
            // variable is process-wide and would reach other tests.
            Environment.SetEnvironmentVariable("GAME_LATEST_VERSION", latest);
            try
            {
                using var play = new Play();
                play.Do("frames 2");
                // The cases show that only a number above 16310 counts as newer; equal and lower
                // are both current.
                Assert.Equal(newer, GameManager.newVersionAvailable);
                Assert.Contains(said, play.Log.ToString());
                Assert.DoesNotContain("newVersionNotification", play.Screen); // direct-download notices are off in this build
            }
            finally { Environment.SetEnvironmentVariable("GAME_LATEST_VERSION", null); }
        }

        // ---------- the rules ----------

        [Theory]
        [InlineData(GameMode.timeTrial, true, 10, 12, "boston_tt", 12)]
        [InlineData(GameMode.timeTrial, true, 10, 7, "boston_tt", 10)]
        [InlineData(GameMode.continuousPlay, true, 10, 12, "boston_cp", 12)]
        [InlineData(GameMode.buildingTraffic, true, 5000, 4200, "boston_bt", 5000)]
        [InlineData(GameMode.buildingTraffic, true, 5000, 5200, "boston_bt", 5200)]
        [InlineData(GameMode.move100, true, 300, 250, "boston_m100", 250)]
        [InlineData(GameMode.move100, true, 300, 320, "boston_m100", 300)]
        [InlineData(GameMode.move100, true, 0, 320, "boston_m100", 320)]
        [InlineData(GameMode.move100, false, 300, 250, "boston_m100", 300)]
        public void TheBestIsKeptPerMode(GameMode mode, bool m100Achieved, float best, float session, string key, float kept)
        {
            // The cases fix the rule: tt, cp and bt keep the higher value; m100 keeps the lower,
            // treats a stored 0 as no best (320 replaces 0), and saves nothing when m100_achieved
            // is false.
            using var play = new Play();
            PlayerPrefs.SetFloat(key, best);
            GameManager.airport = Airport.Boston;
            GameManager.gameMode = mode;
            GameManager.m100_achieved = m100Achieved;
            // One value feeds all three stats, so each mode's save reads the same number whichever
            // stat it uses; building traffic keeps 5000 against 4200 and takes 5200.
            Stats.sessionLandings = Stats.sessionScore = Stats.sessionTimeElapsed = session;
            // saveScore works from the statics set above; no level scene is loaded.
            GameManager.saveScore();
            Assert.Equal(kept, PlayerPrefs.GetFloat(key));
        }

        [Theory]
        [InlineData("boston")]
        [InlineData("dallas")]
        public void BestsShowInTheirUnits(string airport)
        {
            using var play = new Play(_ =>
            {
                PlayerPrefs.SetFloat(airport + "_bt", 5400);
                PlayerPrefs.SetFloat(airport + "_tt", 31);
                PlayerPrefs.SetFloat(airport + "_m100", 125);
            });
            play.Do("press Canvas/Scores");
            // m100 is stored in seconds and shown as minutes, so 125 becomes 2:05; tt and cp get
            // planes, bt shows the bare number, and cp, never set, shows 0.
            Assert.Equal(string.Concat(new[] { "_cp: 0 planes", "_bt: 5400", "_tt: 31 planes", "_m100: 2:05" }.Select(l => "text Canvas/" + airport + "/" + airport + l + "\n")),
                play.Session.Part("Canvas/" + airport + "/" + airport + "_"));
        }

        [Theory]
        [InlineData(Airport.KingstonJamaica, GameMode.buildingTraffic, 201)]
        [InlineData(Airport.KingstonJamaica, GameMode.move100, 204)]
        [InlineData(Airport.LaGuardia, GameMode.timeTrial, 206)]
        [InlineData(Airport.Castlegar, GameMode.fire, 222)]
        [InlineData(Airport.Castlegar, GameMode.largeFire, 224)]
        [InlineData(Airport.Castlegar, GameMode.timeTrial, 233)]
        [InlineData(Airport.Boston, GameMode.timeTrial, 230)]
        [InlineData(Airport.Dallas, GameMode.move100, 250)]
        [InlineData(Airport.Boston, GameMode.fire, 0)]
        public void LevelModeNumbers(Airport airport, GameMode mode, int levelMode)
        {
            // Boston fire is a pair with no number and gives 0; Boston time trial, 230, is the
            // number Post uses.
            GameManager.airport = airport;
            GameManager.gameMode = mode;
            Assert.Equal(levelMode, GameManager.getLevelMode());
        }

        [Theory]
        [InlineData(0, "T1", "TRAINEE LVL 1", "o_badge: TRAINEE")]
        [InlineData(24, "T1", "TRAINEE LVL 1", "o_badge: TRAINEE")]
        [InlineData(25, "T2", "TRAINEE LVL 2", "o_badge: TRAINEE")]
        [InlineData(124, "T5", "TRAINEE LVL 5", "o_badge: TRAINEE")]
        [InlineData(125, "P1", "PROBATION LVL 1", "p_badge: PROBATION")]
        [InlineData(249, "P5", "PROBATION LVL 5", "p_badge: PROBATION")]
        [InlineData(250, "Q1", "QUALIFIED LVL 1", "r_badge: QUALIFIED")]
        [InlineData(375, "I1", "INSTRUCTOR LVL 1", "t_badge: INSTRUCTOR")]
        [InlineData(499, "I5", "INSTRUCTOR LVL 5", "t_badge: INSTRUCTOR")]
        [InlineData(500, "S1", "SUPERVISOR LVL 1", "b_badge: SUPERVISOR")]
        [InlineData(1000, "S5", "SUPERVISOR LVL 5", "b_badge: SUPERVISOR")]
        public void RankStepsFromMovements(float movements, string rank, string explained, string badge)
        {
            // The cases step one level every 25 movements and one rank every 125, capped at S5:
            // 124 is T5, 125 P1, 250 Q1, 375 I1, 500 S1, and 1000 is still S5.
            using var play = new Play(_ => PlayerPrefs.SetFloat("seattle_movements", movements));
            play.Do("press Canvas/Scores\npress Canvas/CareerStats");
            string row = play.Session.Part("Canvas/seattle/");
            Assert.Contains("seattle_ranklevel: " + rank + "\n", row);
            Assert.Contains("seattle_ranklevelexp: " + explained + "\n", row);
            // Exactly one badge line shows, and its letter follows the rank: o, p, r, t, b.
            Assert.Equal(1, row.Split('\n').Count(l => l.Contains("_badge")));
            Assert.Contains("seattle_" + badge + "\n", row);
        }

        [Theory]
        [InlineData(0, "Bronze Tier", 20)]
        [InlineData(50, "Bronze Tier", 20)]
        [InlineData(51, "Silver Tier", 15)]
        [InlineData(101, "Gold Tier", 10)]
        [InlineData(150, "Gold Tier", 10)]
        [InlineData(151, "Platinum Tier", 5)]
        [InlineData(201, "Diamond Tier", 0)]
        public void TierFromTheScoresItBeats(int score, string tier, int firstShown)
        {
            using Play play = Returning();
            for (int i = 0; i < 25; i++) Post(229, "Pilot" + i, 250 - 10 * i); // Boston building traffic: 250 ... 10
            ToLevel(play, "Boston", "BuildingTraffic");
            // Building traffic uses sessionScore rather than the landing counts, so that is the
            // stat set here.
            Stats.sessionScore = score;
            Tower.adjustScore(0);
            play.Do("wait 1");
            // Every five posted scores beaten raise the tier by one and move the window five rows
            // up; equal does not count, so 50 beats four (Bronze, Pilot20 first) and 51 beats five
            // (Silver, Pilot15 at 100 first).
            Assert.Contains("text UI/PopupHighScores/tier: " + tier + "\n", play.Screen);
            Assert.Contains("name: Pilot" + firstShown + "\n", Row(play, 0));
        }

        [Fact]
        public void LeaderboardNamesAreCleanedUp()
        {
            using Play play = Returning();
            string[] posted = { "Maverick", "Zoë", "DeadEye", "ABCDEFGHIJKLMNOP", "Ice Man" };
            // Scores 50 down to 46 keep the names in posting order; a session of 1000 tops them
            // all, so the five are read from rows 1 to 5.
            for (int i = 0; i < posted.Length; i++) Post(230, posted[i], 50 - i);
            ToLevel(play, "Boston", "TimeTrial");
            Stats.sessionLandings = 1000;
            Tower.adjustScore(0);
            play.Do("wait 1");
            // Each row's first line is the name line, and the text after ": " is the shown name.
            string[] shown = Enumerable.Range(1, 5).Select(i => Row(play, i).Split('\n')[0].Split(": ")[1]).ToArray();
            Assert.Equal("Maverick", shown[0]);
            // Only the change is pinned for these two names: the posted text must not be shown as
            // it was.
            Assert.DoesNotContain("Zoë", shown[1]);
            Assert.DoesNotContain("DeadEye", shown[2]);
            // Names are cut to 12 characters, so ABCDEFGHIJKLMNOP loses MNOP.
            Assert.Equal("ABCDEFGHIJKL", shown[3]);
            // A space from the server is kept, unlike the submit form, which removes it.
            Assert.Equal("Ice Man", shown[4]);
        }
    }
}
