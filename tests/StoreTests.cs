// The jobs of in-app purchase, unlock codes, the free and limited version screens, cross-promotion and update.
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Player;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Tests
{
    public class StoreTests
    {
        /// <summary>
        /// The eleven airports Owned checks; KingstonJamaica is left out because it opens without
        /// being owned.
        /// </summary>
        static readonly string[] airports = { "TorontoIsland", "Castlegar", "Boston", "RockyMountain", "LaGuardia", "Vancouver", "LosAngeles", "Seattle", "Gibraltar", "SanDiego", "Dallas" };

        /// <summary>
        /// An airport counts under either key spelling; the result keeps this array's order, which
        /// the single-airport asserts rely on.
        /// </summary>
        static string[] Owned() => airports.Where(a => PlayerPrefs.GetInt("playerOwns_" + a) == 1 || PlayerPrefs.GetInt("PlayerOwns_" + a) == 1).ToArray();

        static Play Returning(Action<Play> before = null) => new Play(p => { PlayerPrefs.SetInt("tutorial_shown", 1); before?.Invoke(p); });

        /// ChooseLevel as a build without GameManager.Start's full-version flags has it: airports gated, store shown.
        static Play StoreBuild(Action<Play> before = null)
        {
            Play play = Returning(before);
            // Cleared after Play's constructor, so any value the first scene set is overwritten
            // before ChooseLevel opens.
            GameManager.allLevelsUnlocked = false;
            GameManager.fullMobileVersion = false;
            play.Do("press Canvas/Play\nwait 0.3");
            return play;
        }

        /// FreeVersion reached the game's way: Play while the free version is not purchased (Intro's Start marks it
        /// purchased, so the mark is taken away after it ran).
        static Play FreeVersion(Action<Play> before = null)
        {
            Play play = Returning(before);
            PlayerPrefs.SetInt("free_version_purchased", 0);
            play.Do("press Canvas/Play");
            Assert.Equal("FreeVersion", play.Scene);
            return play;
        }

        // ---------- in-app purchase ----------

        [Fact]
        public void StoreShowsItsPricesAndAnUnpaidPurchaseFailsAndUnlocksNothing()
        {
            using var play = StoreBuild();
            Assert.Contains("button Canvas/Boston_buy \"$3.99\"", play.Screen);
            // Without ApprovePurchasesForTest the purchase fails with PaymentDeclined, as the log
            // shows, and no owned key is written.
            play.Do("press Canvas/Boston_buy\nwait 0.3");
            Assert.Contains("Purchase failed - Product: 'boston', Purchase failure reason: PaymentDeclined", play.Log.ToString());
            Assert.Empty(Owned());
            // The unowned airport does not open: the scene stays and its buy button remains.
            play.Do("press Canvas/Boston");
            Assert.Equal("ChooseLevel", play.Scene);
            Assert.Contains("button Canvas/Boston_buy \"$3.99\"", play.Screen);
        }

        [Fact]
        public void FullVersionFlagsHideThePurchaseComponents()
        {
            using var play = Returning();
            play.Do("press Canvas/Play\nwait 0.3");
            // With the flags the run starts with, none of the store's parts appear.
            Assert.DoesNotContain("_buy", play.Screen);
            Assert.DoesNotContain("RestorePurchasesButton", play.Screen);
            Assert.DoesNotContain("Canvas/Help", play.Screen);
            Assert.DoesNotContain("pleaseWait", play.Screen);
        }

        [Fact]
        public void ApprovedPurchaseOwnsAndOpensTheAirportAndPostsTheSale()
        {
            using var play = StoreBuild();
            StandInStore.ApprovePurchasesForTest(true);
            play.Do("press Canvas/Seattle_buy\nwait 0.3");
            Assert.Equal(new[] { "Seattle" }, Owned());
            Assert.DoesNotContain("Seattle_buy", play.Screen);
            // The sale is posted in the background; up to 100 waits of 0.1 s, 10 s of game time,
            // poll until the server has it.
            for (int i = 0; i < 100 && Session.Server.Sales.Count == 0; i++) play.Do("wait 0.1");
            // The sale carries the product id seattle inside its name and the price with its
            // currency code.
            Assert.Equal(("google_am3d1_seattle", "USD$3.99"), Session.Server.Sales.Select(s => (s.name, s.amount)).Single());
            play.Do("press Canvas/Seattle");
            Assert.Equal("ChooseTrafficPattern", play.Scene);
        }

        // ---------- unlock codes and popups ----------

        [Fact]
        public void WhichAirportDidYouBuyUnlocksTheChosenAirportAfterTheCheck()
        {
            using var play = Returning();
            // Choosing an airport hides the list and starts a check that shows a wait text.
            play.Do("press Canvas/Play\npress Canvas/Unlock\npress Canvas/UnlockPanel/WhichAirportDidYouBuy");
            Assert.Contains("button Canvas/GetUnlockCode/WhichAirportDidYouBuy/Dallas", play.Screen);
            play.Do("press Canvas/GetUnlockCode/WhichAirportDidYouBuy/Dallas");
            Assert.DoesNotContain("WhichAirportDidYouBuy/Dallas", play.Screen);
            Assert.Contains("Please wait while we check...", play.Screen);
            // At 8.1 s the wait text is gone and the result shown, yet ownership is written only
            // when OK is pressed.
            play.Do("wait 8.1");
            Assert.DoesNotContain("Please wait while we check...", play.Screen);
            Assert.Contains("We have unlocked your airport.", play.Screen);
            Assert.Empty(Owned());
            play.Do("press Canvas/GetUnlockCode/WeHaveUnlocked/OK");
            Assert.Equal(new[] { "Dallas" }, Owned());
            // The result message clears itself within five more seconds.
            play.Do("wait 5");
            Assert.DoesNotContain("We have unlocked your airport.", play.Screen);
        }

        [Fact]
        public void CancelClosesTheUnlockPanelsAndUnlocksNothing()
        {
            using var play = Returning();
            play.Do("press Canvas/Play\npress Canvas/Unlock\npress Canvas/UnlockPanel/HelpWithUnlock");
            Assert.Contains("Your unlock code came with your purchase.", play.Screen);
            // Each panel is closed by its own button, a valid code is typed but never entered, and
            // 9 s pass, longer than the 8 s check, so no pending unlock can land late.
            play.Do("press Canvas/GetUnlockCode/HelpWithUnlock/Close\npress Canvas/UnlockPanel/WhichAirportDidYouBuy\npress Canvas/GetUnlockCode/WhichAirportDidYouBuy/Cancel\nset Canvas/UnlockPanel/InputField 3826\npress Canvas/UnlockPanel/Cancel\nwait 9");
            Assert.DoesNotContain("GetUnlockCode", play.Screen);
            Assert.DoesNotContain("UnlockPanel", play.Screen);
            Assert.Empty(Owned());
        }

        [Theory]
        [InlineData("1947", "TorontoIsland Castlegar Boston RockyMountain LaGuardia Vancouver LosAngeles Seattle")]
        [InlineData("3826", "TorontoIsland")]
        [InlineData("5701", "Castlegar")]
        [InlineData("8342", "Boston")]
        [InlineData("2195", "RockyMountain")]
        [InlineData("4678", "LaGuardia")]
        [InlineData("9034", "Vancouver")]
        [InlineData("6510", "LosAngeles")]
        [InlineData("7289", "Seattle")]
        public void UnlockCodesUnlockWhatTheCodeSaysAndCloseThePanel(string code, string unlocked)
        {
            using var play = Returning();
            // Return enters the code; 1947 opens eight airports, each other code one, and no code
            // here opens Gibraltar, SanDiego or Dallas.
            play.Do("press Canvas/Play\npress Canvas/Unlock\nset Canvas/UnlockPanel/InputField " + code + "\nkey return");
            // Both sides are sorted, since Owned follows the array's order and the expectation
            // follows the InlineData string.
            Assert.Equal(unlocked.Split(' ').OrderBy(a => a), Owned().OrderBy(a => a));
            Assert.DoesNotContain("UnlockPanel", play.Screen);
        }

        // ---------- the free and limited version screens ----------

        [Fact]
        public void FreeVersionKeyUnlocksTheFullVersion()
        {
            using var play = FreeVersion();
            Assert.Contains("text Canvas/header: UNLOCK THE FULL VERSION", play.Screen);
            Assert.Contains("text Canvas/price: USD $14.99", play.Screen);
            // 1947 is an airport code, not a full-version key, so it is refused; the key typed
            // with spaces around it is accepted, so input is trimmed before matching.
            play.Do("set Canvas/InputField 1947\npress Canvas/Unlock");
            Assert.Contains("Sorry, that key is not valid.", play.Screen);
            Assert.Equal("FreeVersion", play.Scene);
            play.Do("set Canvas/InputField \" UNLOCK_KEY_3 \"\nkey return");
            Assert.Equal("ChooseLevel", play.Scene);
            Assert.Equal(1, PlayerPrefs.GetInt("free_version_purchased"));
        }

        [Theory]
        [InlineData("UNLOCK_KEY_1", true)]
        [InlineData("UNLOCK_KEY_5", true)]
        [InlineData("unlock_key_1", false)]
        [InlineData("UNLOCK_KEY_6", false)]
        public void FreeVersionKeyMatchesOnlyTheKeysTheCodeHolds(string key, bool unlocks)
        {
            using var play = FreeVersion();
            // Case matters: the lower-case form of an accepted key is refused.
            play.Do("set Canvas/InputField \"" + key + "\"\npress Canvas/Unlock");
            Assert.Equal(unlocks ? "ChooseLevel" : "FreeVersion", play.Scene);
            Assert.Equal(unlocks ? 1 : 0, PlayerPrefs.GetInt("free_version_purchased"));
        }

        [Fact]
        public void FreeVersionBuyNowOpensTheStoreAndSaysSo()
        {
            using var play = FreeVersion();
            play.Do("press Canvas/BuyNow");
            // BuyNow logs the URL it opens and shows a notice that is gone 2.1 s later.
            Assert.Contains("Application.OpenURL https://sites.fastspring.com/examplestore/checkout/am3dfreeunlock100", play.Log.ToString());
            Assert.Contains("Opening a browser window...", play.Screen);
            play.Do("wait 2.1");
            Assert.DoesNotContain("Opening a browser window...", play.Screen);
        }

        // hours ago: first play, the 20% offer, the 33% offer (-1: not made)
        [Theory]
        [InlineData(-1, -1, -1, "UNLOCK THE FULL VERSION", "USD $14.99", "am3dfreeunlock100")]
        [InlineData(47, -1, -1, "UNLOCK THE FULL VERSION", "USD $14.99", "am3dfreeunlock100")]
        [InlineData(49, -1, -1, "SAVE 20% ON THE FULL VERSION", "USD $11.99", "am3dfreeunlock80")]
        [InlineData(100, 47, -1, "SAVE 20% ON THE FULL VERSION", "USD $11.99", "am3dfreeunlock80")]
        [InlineData(100, 49, -1, "TODAY ONLY! SAVE 33% ON THE FULL VERSION", "USD $9.99", "am3dfreeunlock67")]
        [InlineData(200, 100, 27, "TODAY ONLY! SAVE 33% ON THE FULL VERSION", "USD $9.99", "am3dfreeunlock67")]
        [InlineData(200, 100, 29, "SAVE 20% ON THE FULL VERSION", "USD $11.99", "am3dfreeunlock80")]
        public void PricePhaseFollowsTheDaysSinceFirstPlay(int firstPlayed, int offered20, int offered33, string header, string price, string checkout)
        {
            int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            using var play = FreeVersion(_ =>
            {
                // Times are Unix seconds counted back from now at 3600 per hour; each later offer
                // also raises buyPhase.
                if (firstPlayed >= 0) { PlayerPrefs.SetInt("firstPlayed", 1); PlayerPrefs.SetInt("timeFirstPlayed", now - firstPlayed * 3600); PlayerPrefs.SetInt("buyPhase", 1); }
                if (offered20 >= 0) { PlayerPrefs.SetInt("offered20", 1); PlayerPrefs.SetInt("time20PercentOffered", now - offered20 * 3600); PlayerPrefs.SetInt("buyPhase", 2); }
                if (offered33 >= 0) { PlayerPrefs.SetInt("offered33", 1); PlayerPrefs.SetInt("time33PercentOffered", now - offered33 * 3600); PlayerPrefs.SetInt("buyPhase", 3); }
            });
            // The cases give full price until 48 hours after first play (47 no, 49 yes), 33% once
            // the 20% offer is 48 hours old, and the 20% price again once the 33% offer is between
            // 27 and 29 hours old.
            Assert.Contains("text Canvas/header: " + header, play.Screen);
            Assert.Contains("text Canvas/price: " + price, play.Screen);
            // reg_price appears only with a discounted price.
            Assert.Equal(price != "USD $14.99", play.Screen.Contains("text Canvas/reg_price"));
            play.Do("press Canvas/BuyNow");
            // The NewLine makes the logged line end exactly at the checkout id.
            Assert.Contains("Application.OpenURL https://sites.fastspring.com/examplestore/checkout/" + checkout + Environment.NewLine, play.Log.ToString());
        }

        [Theory]
        [InlineData("KingstonJamaica", Airport.KingstonJamaica)]
        [InlineData("TorontoIsland", Airport.TorontoIsland)]
        public void LimitedVersionPlaysAFreeTimeTrialOrGoesToBuy(string button, Airport airport)
        {
            using var play = FreeVersion();
            // Both free airports go through PlayingLimitedVersion; BuyNow there returns to
            // FreeVersion, and PlayFree loads the airport as a pattern A time trial.
            play.Do("press Canvas/" + button);
            Assert.Equal("PlayingLimitedVersion", play.Scene);
            play.Do("press Canvas/BuyNow");
            Assert.Equal("FreeVersion", play.Scene);
            play.Do("press Canvas/" + button + "\npress Canvas/PlayFree\nwait 0.5");
            Assert.Equal(button, play.Scene);
            Assert.Equal(airport, GameManager.airport);
            Assert.Equal(GameMode.timeTrial, GameManager.gameMode);
            Assert.Equal(GameManager.TrafficPattern.PatternA, GameManager.trafficPattern);
        }

        // ---------- cross-promotion and update ----------

        [Theory]
        [InlineData(true, 640, 360)]
        [InlineData(false, 8, 8)]
        public void NewProductImageIsFetchedOrLeftAsThePlaceholder(bool served, int width, int height)
        {
            using var server = new HttpListener();
            string url = "http://127.0.0.1:" + FreePort();
            server.Prefixes.Add(url + "/");
            server.Start();
            // Answers only the image path, with a 200 and a minimal PNG when served, else a 404
            // with an empty body; the loop ends when Dispose stops the listener and
            // GetContextAsync throws.
            _ = Task.Run(async () =>
            {
                while (server.IsListening)
                {
                    HttpListenerContext c;
                    try { c = await server.GetContextAsync(); } catch (Exception) { return; }
                    bool image = served && c.Request.Url.AbsolutePath == "/tmp/am3d2_available/newGameImage.jpg";
                    c.Response.StatusCode = image ? 200 : 404;
                    byte[] body = image ? Png(width, height) : new byte[0];
                    c.Response.OutputStream.Write(body, 0, body.Length);
                    c.Response.Close();
                }
            });
            // Set before Play so the start uses this server; cleared in finally because the
            // variable is process-wide.
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", url);
            try
            {
                using var play = new Play();
                var image = GameObject.Find("Canvas/Image").GetComponent<UnityEngine.UI.Image>();
                // Polls for up to 10 s of waits until a sprite is set; when served its size comes
                // from the PNG header, otherwise it is the 8x8 already in place.
                for (int i = 0; i < 100 && image.sprite == null; i++) play.Do("wait 0.1");
                Assert.Equal((width, height), (image.sprite.texture.width, image.sprite.texture.height));
            }
            finally { Environment.SetEnvironmentVariable("GAME_SERVER_URL", null); }
        }

        static int FreePort()
        {
            // Port 0 lets the system pick an unused port, which is read and released for the
            // HttpListener to take.
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// A PNG's signature and header chunk: enough for its size to be read.
        static byte[] Png(int width, int height)
        {
            byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 0, 0, 0, 0, 0, 8, 6, 0, 0, 0, 0, 0, 0, 0 };
            // Width and height are written big-endian, as PNG stores them, into their slots at
            // offsets 16 and 20.
            BitConverter.GetBytes(IPAddress.HostToNetworkOrder(width)).CopyTo(png, 16);
            BitConverter.GetBytes(IPAddress.HostToNetworkOrder(height)).CopyTo(png, 20);
            return png;
        }

        [Fact]
        public void UpdateAndNewGameOpenTheirLinks()
        {
            using var play = new Play();
            // call runs the named methods on Canvas directly, and each logs the URL it opens.
            play.Do("call Canvas openDirectDownloadVersionUpdate\ncall Canvas buyNewGameInBrowser");
            Assert.Contains("Application.OpenURL http://www.gamestudio.example/airportmadness3dupdate.php", play.Log.ToString());
            Assert.Contains("Application.OpenURL " + Environment.NewLine, play.Log.ToString()); // am3d2_link: set only by checkForNewGame, never started
        }

        // ---------- the rules ----------

        [Theory]
        [InlineData("KingstonJamaica", null, true)]
        [InlineData("TorontoIsland", null, false)]
        [InlineData("TorontoIsland", "playerOwns_TorontoIsland", true)]
        [InlineData("Dallas", "playerOwns_Boston", false)]
        [InlineData("Dallas", "playerOwns_Dallas", true)]
        [InlineData("Gibraltar", "PlayerOwns_Gibraltar", true)] // IAPStoreManager carries the old spelling over
        public void EachAirportOpensOnlyWhenOwned(string airport, string owned, bool opens)
        {
            // The owned key is set before start and the full-version flags are cleared afterwards,
            // so only ownership decides whether the airport opens.
            using var play = StoreBuild(_ => { if (owned != null) PlayerPrefs.SetInt(owned, 1); });
            play.Do("press Canvas/" + airport);
            Assert.Equal(opens ? "ChooseTrafficPattern" : "ChooseLevel", play.Scene);
        }

        [Theory]
        [InlineData("press Canvas/RestorePurchasesButton")]
        [InlineData("press Canvas/KingstonJamaica\npress Canvas/Back\nwait 0.3\npress Canvas/Gibraltar_buy")]
        public void UnpaidStoreUnlocksNothing(string commands)
        {
            using var play = StoreBuild();
            // Entering a level and backing out reloads ChooseLevel, so the buy buttons are read as
            // a fresh load shows them.
            play.Do(commands + "\nwait 0.3\npress Canvas/KingstonJamaica\npress Canvas/Back\nwait 0.3");
            Assert.Empty(Owned());
            // All eleven buy buttons must still show their price.
            Assert.Equal(airports.Length, airports.Count(a => play.Screen.Contains("button Canvas/" + a + "_buy \"$3.99\"")));
        }
    }
}
