// The menu scenes before a level: Intro, Tutorial, ChooseLevel, ChooseTrafficPattern and ChooseGameMode,
// each holding the objects and inspector references its scripts look up.
using UnityEngine;
using UnityEngine.StandIn;
using static Player.Kit;

namespace Player.Scenes
{
    /// <summary>
    /// Builds the five menu scenes in code and registers each builder with Runtime under its scene
    /// name. Each builder makes a canvas, adds the scene's UIControl_ script and usually a mobile_
    /// companion, then creates panels, texts and buttons whose click actions are methods of that
    /// script. Objects the script reads are handed to it through its fields. Some are assigned
    /// directly. Others go through reflection, where the field name is built from an airport or
    /// diagram name, so those strings must match the script's field names exactly. Intro also
    /// creates the GameManager object, and ChooseLevel creates the Purchaser and IAPStoreManager
    /// objects.
    /// </summary>
    static class Menus
    {
        public static void Register()
        {
            // The string passed here is the key Runtime stores the builder under, so a scene
            // change that names "Intro" has to use exactly this spelling.
            Runtime.RegisterScene("Intro", Intro);
            Runtime.RegisterScene("Tutorial", Tutorial);
            Runtime.RegisterScene("ChooseLevel", ChooseLevel);
            Runtime.RegisterScene("ChooseTrafficPattern", ChooseTrafficPattern);
            Runtime.RegisterScene("ChooseGameMode", ChooseGameMode);
        }

        static void Intro()
        {
            // GameManager, DevicePerformanceManager and DeviceCrashMitigator are added together on
            // one object, and among these menus only Intro creates it.
            new GameObject("GameManager", typeof(GameManager), typeof(DevicePerformanceManager), typeof(DeviceCrashMitigator));
            GameObject canvas = Canvas();
            var ui = canvas.AddComponent<UIControl_Intro>();
            canvas.AddComponent<mobile_intro>();
            Panel(canvas, "Panel", 0, 0, 1920, 1080);
            Text(canvas, "title", "AIRPORT MADNESS 3D", 0, 400);
            Image(canvas, "Image", 0, 250, 600, 200).gameObject.AddComponent<DownloadNewProductImage>();
            Button(canvas, "Play", "PLAY", ui.selectChooseLevel, 0, 100);
            Button(canvas, "Instructions", "INSTRUCTIONS", ui.selectInstructions, 0, 20);
            Button(canvas, "Scores", "SCORES", ui.selectLocalHighScores, 0, -60);
            Button(canvas, "settings", "SETTINGS", ui.selectSettings, 0, -140);
            Button(canvas, "Quit", "QUIT", ui.quitGame, 0, -220);
            // The button has an empty label and sits at (900, -500), near the corner of the 1920
            // by 1080 panel, with secretPlayerPrefDeleteButton as its action.
            Button(canvas, "secretDelete", "", ui.secretPlayerPrefDeleteButton, 900, -500);
            // Only the button's GameObject is stored, so the script works with the whole object
            // rather than its Button component; its label starts empty.
            ui.newVersionNotification = Button(canvas, "newVersionNotification", "", ui.openDirectDownloadVersionUpdate, -600, 300).gameObject;
            ui.newGameNotification = Button(canvas, "newGameNotification", "NEW GAME AVAILABLE", ui.buyNewGameInBrowser, 600, 300).gameObject;
            // The notice's GameObject, not its Text, goes to CrashConsequencesOn.
            ui.CrashConsequencesOn = Text(canvas, "CrashConsequencesOn", "Crash consequences are on", 0, -320).gameObject;
            // versionText starts empty; the script receives the Text component itself.
            ui.versionText = Text(canvas, "versionText", "", -850, -500);
        }

        static void Tutorial()
        {
            GameObject canvas = Canvas();
            var ui = canvas.AddComponent<UIControl_tutorial>();
            canvas.AddComponent<mobile_tutorial>();
            Text(canvas, "Text", "Click an aircraft to give it instructions. Keep them apart!", 0, 100);
            Button(canvas, "GotIt", "GOT IT", ui.GotIt, 0, -200);
        }

        /// <summary>
        /// Both arrays are indexed together by ChooseLevel. Entry i of airportTexts is the name of
        /// the caption under airports[i]'s button, so the two arrays must keep the same length and
        /// order.
        /// </summary>
        static readonly string[] airports = { "KingstonJamaica", "TorontoIsland", "Castlegar", "Boston", "RockyMountain", "LaGuardia", "Vancouver", "LosAngeles", "Seattle", "Gibraltar", "SanDiego", "Dallas" };
        static readonly string[] airportTexts = { "kj_text", "to_text", "cg_text", "bo_text", "rm_text", "lg_text", "vancouver_text", "LosAngeles_text", "Seattle_text", "Gibraltar_text", "SanDiego_text", "Dallas_text" };

        static void ChooseLevel()
        {
            GameObject canvas = Canvas();
            var ui = canvas.AddComponent<UIControl_ChooseLevel>();
            canvas.AddComponent<mobile_ChooseLevel>();
            Panel(canvas, "Panel", 0, 0, 1920, 1080);
            Text(canvas, "header", "CHOOSE AN AIRPORT", 0, 450);
            // The handlers are listed in button order, not in numeric order. Button i gets
            // select[i], so Castlegar at index 2 calls selectLevel6 and Boston at index 3 calls
            // selectLevel8. This array must stay the same length as airports.
            UnityEngine.Events.UnityAction[] select =
            {
                ui.selectLevel1, ui.selectLevel2, ui.selectLevel6, ui.selectLevel8, ui.selectLevel3, ui.selectLevel4,
                ui.selectLevel5, ui.selectLevel7, ui.selectLevel9, ui.selectLevel10, ui.selectLevel11, ui.selectLevel12
            };
            for (int i = 0; i < airports.Length; i++)
            {
                // The twelve airports form two rows of six, 300 apart. For example, i = 7 gives x
                // = -750 + 1*300 = -450 and y = -100. The caption sits 60 below each button and
                // the buy button 120 below.
                float x = -750 + (i % 6) * 300, y = i < 6 ? 200 : -100;
                Button(canvas, airports[i], airports[i], select[i], x, y);
                Text(canvas, airportTexts[i], airports[i], x, y - 60);
                // KingstonJamaica, at index 0, gets no buy button. Every other airport needs a
                // field named like "TorontoIsland_buy" on UIControl_ChooseLevel. GetField returns
                // null for a missing name, and SetValue then throws.
                if (i == 0) continue;
                GameObject buy = Button(canvas, airports[i] + "_buy", "BUY", null, x, y - 120).gameObject;
                typeof(UIControl_ChooseLevel).GetField(airports[i] + "_buy").SetValue(ui, buy);
            }
            Text(canvas, "pleaseWait", "Please wait...", 0, -300);
            var purchaser = new GameObject("Purchaser").AddComponent<Purchaser>(); // persistent, as is IAPStoreManager
            // RestorePurchasesButton and HelpButton are created with no click action here; the
            // Purchaser receives them as GameObjects.
            purchaser.RestorePurchasesButton = Button(canvas, "RestorePurchasesButton", "RESTORE PURCHASES", null, 500, -450).gameObject;
            purchaser.HelpButton = Button(canvas, "Help", "HELP", null, 200, -450).gameObject;
            GameObject store = new GameObject("IAPStoreManager");
            store.AddComponent<IAPStoreManager>();
            store.AddComponent<IAPStoreManagerAutoBind>();
            Button(canvas, "Back", "BACK", ui.selectIntro, -800, -450);
            Button(canvas, "Quit", "QUIT", ui.quitGame, -500, -450);
            Button(canvas, "Unlock", "ENTER UNLOCK CODE", ui.showUnlockPanel, -150, -450);

            // The unlock panel is both returned as a local for its children and kept in
            // ui.UnlockPanel. It is 800 by 500 and placed at y -900.
            GameObject unlock = ui.UnlockPanel = Panel(canvas, "UnlockPanel", 0, -900, 800, 500);
            ui.inputField = Input(unlock, "InputField", 0, 80);
            // This relies on Input having created a child called "Placeholder" with a UI.Text.
            // Without it, Find returns null and GetComponent throws.
            ui.placeholderText = ui.inputField.transform.Find("Placeholder").GetComponent<UnityEngine.UI.Text>();
            ui.placeholderText.text = "Enter your unlock code";
            Button(unlock, "Submit", "SUBMIT", ui.submitButton, -150, -100);
            Button(unlock, "Cancel", "CANCEL", ui.cancelButton, 150, -100);
            Button(unlock, "WhichAirportDidYouBuy", "WHICH AIRPORT DID YOU BUY?", ui.showWhichAirportDidYouBuyPopup, 0, -180);
            Button(unlock, "HelpWithUnlock", "HELP", ui.showHelpWithUnlockPopup, 300, 180);

            // The four popup panels are grouped under one full-screen node called GetUnlockCode.
            // Unlike UnlockPanel, none of them is assigned to a field, so they are identified only
            // by their names in this hierarchy.
            GameObject popups = Node(canvas, "GetUnlockCode", 0, 0, 1920, 1080);
            GameObject help = Panel(popups, "HelpWithUnlock", 0, -900);
            Text(help, "Text", "Your unlock code came with your purchase.");
            Button(help, "Close", "CLOSE", ui.hideHelpWithUnlockPopup, 0, -180);
            GameObject which = Panel(popups, "WhichAirportDidYouBuy", 0, -900);
            // The list holds eleven handlers because it skips KingstonJamaica. Entry i pairs with
            // airports[i + 1], so it follows airports from TorontoIsland on, and the two must keep
            // the same order.
            UnityEngine.Events.UnityAction[] chosen =
            {
                ui.torontoisland_selected, ui.castlegar_selected, ui.boston_selected, ui.rockymountain_selected, ui.laguardia_selected,
                ui.vancouver_selected, ui.losangeles_selected, ui.seattle_selected, ui.gibraltar_selected, ui.sandiego_selected, ui.dallas_selected
            };
            // The buttons form a grid four wide, 200 apart across and 80 down. For example, i = 5
            // (Vancouver) lands at x = -300 + 1*200 = -100 and y = 150 - 1*80 = 70.
            for (int i = 0; i < chosen.Length; i++) Button(which, airports[i + 1], airports[i + 1], chosen[i], -300 + (i % 4) * 200, 150 - (i / 4) * 80);
            Button(which, "Cancel", "CANCEL", ui.cancelWhichAirportDidYouBuyPopup, 0, -200);
            // The waiting panel holds only text and no button, so no action of its own closes it.
            Text(Panel(popups, "WaitWhileWeCheck", 0, -900), "Text", "Please wait while we check...");
            GameObject done = Panel(popups, "WeHaveUnlocked", 0, -900);
            Text(done, "Text", "We have unlocked your airport.");
            Button(done, "OK", "OK", ui.unlockTheAirport, 0, -180);

            // The advertisement panel at y -2415 is kept in ui.Advertisement. It holds one image
            // for each purchasable airport plus the name, description and buy or decline buttons.
            GameObject ad = ui.Advertisement = Panel(canvas, "Advertisement", 0, -2415);
            // KingstonJamaica is skipped here too, so eleven fields named like
            // "Airport_Boston_Image" must exist on UIControl_ChooseLevel, each receiving a
            // GameObject.
            foreach (string a in airports)
                if (a != "KingstonJamaica")
                    typeof(UIControl_ChooseLevel).GetField("Airport_" + a + "_Image").SetValue(ui, Image(ad, "Airport_" + a + "_Image", 0, -2000).gameObject);
            // AirportName and AirportDescription are TextMeshPro components on plain nodes, not
            // UI.Text from the Text helper.
            ui.AirportName = Node(ad, "AirportName", 0, 200).AddComponent<TMPro.TextMeshProUGUI>();
            ui.AirportDescription = Node(ad, "AirportDescription", 0, 100).AddComponent<TMPro.TextMeshProUGUI>();
            Button(ad, "Buy", "BUY", ui.makePurchaseThroughAdvertisement, -150, -200);
            Button(ad, "NoThanks", "NO THANKS", ui.noThanksToAd, 150, -200);

            // The loading overlay and its bar are built last and then deactivated, so the scene
            // opens with them hidden. ChooseTrafficPattern and ChooseGameMode repeat the same
            // three steps.
            ui.LoadingScene = Panel(canvas, "LoadingScene", 0, 0, 1920, 1080);
            ui.LoadingBar = Image(ui.LoadingScene, "LoadingBar", 0, -300, 800, 40);
            ui.LoadingScene.SetActive(false);
        }

        // Each pair's first diagram holds the runways trafficPatternA flies and stands by its button, the second by
        // trafficPatternB's; Castlegar's runways are named as runwayUsing names them.
        static readonly (string name, string[] runways)[] diagrams =
        {
            ("kj30", new[] { "30" }), ("kj12", new[] { "12" }),
            ("to15", new[] { "06", "08", "15" }), ("to33", new[] { "24", "26", "33" }),
            ("rm21", new[] { "21", "12L", "12R" }), ("rm03", new[] { "03", "30L", "30R" }),
            ("lg22", new[] { "22", "31" }), ("lg04", new[] { "04", "13" }),
            ("vh27", new[] { "27", "35" }), ("vh09", new[] { "09", "17" }),
            ("cg34", new[] { "33" }), ("cg16", new[] { "15" }),
            ("la2425", new[] { "24L", "24R", "25L", "25R" }), ("la0607", new[] { "06L", "06R", "07L", "07R" }),
            ("bo3233", new[] { "32", "33L", "27" }), ("bo0409", new[] { "04L", "04R", "09" }),
            ("se34", new[] { "34L", "34C", "34R" }), ("se16", new[] { "16L", "16C", "16R" }),
            ("gi09", new string[0]), ("gi27", new string[0]), ("sa09", new string[0]), ("sa27", new string[0]), ("da36", new string[0]), ("da18", new string[0]),
        };

        /// <summary>
        /// Builds the runway chooser, with two pattern buttons and one hidden diagram for each
        /// entry of diagrams.
        /// </summary>
        static void ChooseTrafficPattern()
        {
            GameObject canvas = Canvas("Canvas");
            var ui = canvas.AddComponent<UIControl_ChooseTrafficPattern>();
            canvas.AddComponent<mobile_choose_traffic_pattern>();
            Panel(canvas, "Panel", 0, 0, 1920, 1080);
            Text(canvas, "header", "CHOOSE YOUR RUNWAYS", 0, 450);
            // ButtonA's text names the runways trafficPatternB flies (selectLevelN, updateRunwayButtons, getDeniedRunways)
            ui.ButtonB = Button(canvas, "Pattern A", "", ui.trafficPatternA, -400, -300).GetComponentInChildren<UnityEngine.UI.Text>();
            ui.ButtonA = Button(canvas, "Pattern B", "", ui.trafficPatternB, 400, -300).GetComponentInChildren<UnityEngine.UI.Text>();
            Button(canvas, "Back", "BACK", ui.selectChooseLevel, -800, -450);
            ui.select_runway_description = Text(canvas, "select_runway_description", "Click a runway to close it", 0, 350).gameObject;
            // Even indexes are A diagrams and go at x -400; odd ones are B diagrams and go at x
            // 400. For example, d = 1 ("kj12") lands on the right.
            for (int d = 0; d < diagrams.Length; d++)
            {
                GameObject diagram = Node(canvas, diagrams[d].name, d % 2 == 0 ? -400 : 400, 0, 600, 500);
                // Runways stack 100 apart from y 150 down, so a four-runway diagram uses 150, 50,
                // -50 and -150. The Gibraltar, San Diego and Dallas diagrams have empty arrays and
                // get no runway buttons.
                for (int r = 0; r < diagrams[d].runways.Length; r++)
                {
                    GameObject runway = Image(diagram, diagrams[d].runways[r], 0, 150 - r * 100, 500, 40).gameObject;
                    runway.AddComponent<EnableAlphaHitTest>();
                    // Each runway image gets its own Button. A click calls ToggleAlpha on the
                    // EnableAlphaHitTest of the same object, which must therefore be added first,
                    // as the previous line does.
                    runway.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(runway.GetComponent<EnableAlphaHitTest>().ToggleAlpha);
                }
                // The diagram name doubles as the field name on UIControl_ChooseTrafficPattern, so
                // every entry such as "la2425" needs a matching field. Each diagram is then
                // deactivated so that all start hidden.
                typeof(UIControl_ChooseTrafficPattern).GetField(diagrams[d].name).SetValue(ui, diagram);
                diagram.SetActive(false);
            }
            ui.LoadingScene = Panel(canvas, "LoadingScene", 0, 0, 1920, 1080);
            ui.LoadingBar = Image(ui.LoadingScene, "LoadingBar", 0, -300, 800, 40);
            ui.LoadingScene.SetActive(false);
        }

        /// <summary>
        /// Builds the game-mode menu, with six mode buttons, the emergency-rate toggles handled by
        /// EmergencyRateSelector, and an explosion object for the UIControl_ChooseGameMode script.
        /// </summary>
        static void ChooseGameMode()
        {
            GameObject canvas = Canvas();
            var ui = canvas.AddComponent<UIControl_ChooseGameMode>();
            var rates = canvas.AddComponent<EmergencyRateSelector>();
            canvas.AddComponent<mobile_choose_game_mode>();
            Panel(canvas, "Panel", 0, 0, 1920, 1080);
            Text(canvas, "header", "CHOOSE A GAME MODE", 0, 450);
            Button(canvas, "ContinuousPlay", "CONTINUOUS PLAY", ui.selectContinuousPlay, -600, 200);
            Button(canvas, "BuildingTraffic", "BUILDING TRAFFIC", ui.selectBuildingTraffic, -200, 200);
            // Four of the mode buttons are kept as GameObjects in ttButton, m100Button, fireButton
            // and largeFireButton. Continuous play and building traffic are not kept.
            ui.ttButton = Button(canvas, "TimeTrial", "TIME TRIAL", ui.selectTimeTrial, 200, 200).gameObject;
            ui.m100Button = Button(canvas, "Move100", "MOVE 100", ui.selectMove100, 600, 200).gameObject;
            ui.fireButton = Button(canvas, "Fire", "FIRE", ui.selectFire, 200, 50).gameObject;
            ui.largeFireButton = Button(canvas, "LargeFire", "LARGE FIRE", ui.selectLargeFire, 600, 50).gameObject;
            ui.fireInstructions = Text(canvas, "fireInstructions", "Put out the forest fire with the water bombers.", 0, -50).gameObject;
            Button(canvas, "Back", "BACK", ui.selectChooseTrafficPattern, -800, -450);

            // The emergencies row is both the toggles' parent and ui.emergenciesOption, so work on
            // that field covers all four toggles.
            GameObject emergencies = ui.emergenciesOption = Node(canvas, "emergencies", 0, -200, 1200, 100);
            Text(emergencies, "Text", "EMERGENCIES", -500, 0);
            // NONE is the only toggle created on, which makes it the starting emergency rate.
            rates.toggleNone = Toggle(emergencies, "None", "NONE", true, -300, 0);
            rates.toggleFew = Toggle(emergencies, "Few", "FEW", false, -100, 0);
            rates.toggleFrequent = Toggle(emergencies, "Frequent", "FREQUENT", false, 100, 0);
            rates.toggleInsanity = Toggle(emergencies, "Insanity", "INSANITY", false, 300, 0);
            // Putting all four toggles in one Unity ToggleGroup lets only one of them be on at a
            // time.
            var rateGroup = emergencies.AddComponent<UnityEngine.UI.ToggleGroup>();
            foreach (var t in new[] { rates.toggleNone, rates.toggleFew, rates.toggleFrequent, rates.toggleInsanity }) t.group = rateGroup;
            ui.noEmergenciesGameObject = Node(canvas, "noEmergencies", 0, -300, 1200, 100);
            ui.noEmergenciesText = Text(ui.noEmergenciesGameObject, "Text", "");

            // The flag is raised only while the explosion object and its ParticleSystem are
            // created, so that object is built as an asset outside the scene. It is lowered
            // straight after, before the loading overlay is made.
            Runtime.buildingAsset = true;
            ui.explosion = new GameObject("explosion");
            ui.explosion.AddComponent<ParticleSystem>();
            Runtime.buildingAsset = false;

            ui.LoadingScene = Panel(canvas, "LoadingScene", 0, 0, 1920, 1080);
            ui.LoadingBar = Image(ui.LoadingScene, "LoadingBar", 0, -300, 800, 40);
            ui.LoadingScene.SetActive(false);
        }
    }
}
