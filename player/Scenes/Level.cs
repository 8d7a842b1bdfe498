// The 12 airport scenes: one set of objects for every airport, driven by KingstonJamaica on TowerCam,
// with the waypoints of the airport's paths from Airfield; blank art.
using System;
using System.Linq;
using DigitalRuby.RainMaker;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using static Player.Kit;

namespace Player.Scenes
{
    /// <summary>
    /// Builds every airport scene from code. Each name in the Airport enum is registered to the
    /// same Build method, which reads the active scene's name back to learn which airport to lay
    /// out.
    /// </summary>
    static class Level
    {
        public static void Register()
        {
            // Enum.GetNames yields every Airport member's name, so each member's name becomes a
            // scene name, and all of them share Build.
            foreach (string airport in Enum.GetNames(typeof(Airport))) Runtime.RegisterScene(airport, Build);
        }

        /// <summary>
        /// Creates a plain GameObject with no RectTransform, for 3D scene objects. The parent is
        /// set with worldPositionStays false, so x, y and z are local to the parent, or world
        /// coordinates when there is no parent.
        /// </summary>
        static GameObject World(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = new Vector3(x, y, z);
            return go;
        }

        static void Build()
        {
            // Build takes no argument, so the airport comes from the active scene's name.
            // Enum.Parse throws ArgumentException for a name that is not an Airport member.
            var airport = (Airport)Enum.Parse(typeof(Airport), SceneManager.GetActiveScene().name);
            Main main = World("main").AddComponent<Main>();

            // cameras: the tower (cam1, carrying the level's scripts), the threshold/satellite view and the drone
            GameObject cameras = World("Cameras"), towerCam = World("TowerCam", cameras, 0, 60, -1500);
            towerCam.tag = "MainCamera";
            Camera cam1 = towerCam.AddComponent<Camera>();
            cam1.fieldOfView = 45;
            // This first LookAt aims at the origin. Once the airfield exists, the tower is moved
            // and aimed again at the centre of the gates.
            towerCam.transform.LookAt(Vector3.zero);
            // Five separate AudioSource components go on the tower camera.
            for (int i = 0; i < 5; i++) towerCam.AddComponent<AudioSource>();
            towerCam.AddComponent<clickScript>();
            towerCam.AddComponent<Voice1>(); towerCam.AddComponent<Voice2>(); towerCam.AddComponent<Voice3>();
            towerCam.AddComponent<Voice4>(); towerCam.AddComponent<Voice5>(); towerCam.AddComponent<Voice6>();
            Sounds sounds = towerCam.AddComponent<Sounds>();
            // Each string is both a public field of Sounds and a Resources path. For a name that
            // Sounds lacks, GetField returns null and SetValue then throws NullReferenceException,
            // so this list must match the field names exactly. A clip that cannot be found leaves
            // its field null.
            foreach (string clip in new[] { "sound_tweet", "sound_notification", "sound_achievement", "sound_success", "sound_failure", "explosion", "touchdown", "reverser", "gap" })
                typeof(Sounds).GetField(clip).SetValue(sounds, Resources.Load<AudioClip>(clip));
            towerCam.AddComponent<CameraScript>();
            Settings settings = towerCam.AddComponent<Settings>();
            // ForestFire is added only at Castlegar. Elsewhere fire stays null, and that later
            // decides whether the terrain and the fire points are built.
            ForestFire fire = airport == Airport.Castlegar ? towerCam.AddComponent<ForestFire>() : null;
            KingstonJamaica kj = towerCam.AddComponent<KingstonJamaica>();
            // kj receives its cameras and camera objects by direct assignment. The camera scripts
            // are pointed back at kj near the end of Build.
            kj.cam1 = cam1;
            kj.towerCam = towerCam;
            GameObject threshold = World("ThresholdCam", cameras, 0, 3000, 0);
            // A pitch of 90 turns the threshold camera to look straight down. With an orthographic
            // size of 2500 it shows 5000 units of field from top to bottom, since the size is half
            // the view's height.
            threshold.transform.eulerAngles = new Vector3(90, 0, 0);
            threshold.tag = "MainCamera";
            kj.cam2 = threshold.AddComponent<Camera>();
            kj.cam2.orthographic = true;
            kj.cam2.orthographicSize = 2500;
            threshold.AddComponent<CameraScript2D>();
            kj.thresholdCam = threshold;
            kj.skyCam = World("SkyCam", cameras, 0, 800, -3000);
            kj.skyCam.tag = "MainCamera";
            kj.cam3 = kj.skyCam.AddComponent<Camera>();
            kj.skyCam.AddComponent<CameraScriptSky>();
            // TowerCab is a child of the tower camera at its local origin, so it moves with that
            // camera.
            kj.towerCab = World("TowerCab", towerCam);
            GameObject radarCams = World("radarCams");
            // The radar and ASDE cameras sit 5000 and 3000 units above the origin. MiniMap and
            // MiniMapASDE both go on their shared parent.
            World("radarCam", radarCams, 0, 5000, 0).AddComponent<Camera>();
            World("ASDECam", radarCams, 0, 3000, 0).AddComponent<Camera>();
            radarCams.AddComponent<MiniMap>();
            radarCams.AddComponent<MiniMapASDE>();
            // The innermost call runs first, so the Airport and Tower objects exist before "radar"
            // is placed at the origin under Airport/Tower.
            World("radar", World("Tower", World("Airport")));

            // the field: sun, rain, wind, lightning, vehicles, gates and the paths' waypoints
            World("Sun", null, 0, 1000, 0).AddComponent<Light>();
            World("RainPrefab").AddComponent<RainScript>();
            World("windsock1", null, 300, 0, 300).AddComponent<Wind>();
            // Every airport except Vancouver gets a second windsock, mirrored through the origin
            // from the first.
            if (airport != Airport.Vancouver) World("windsock2", null, -300, 0, -300).AddComponent<Wind>(); // Vancouver's one sock
            GameObject lightning = World("Lightning", null, 0, 2000, 0);
            lightning.AddComponent<Light>();
            lightning.AddComponent<Lightning>();
            kj.aircraftParent = World("aircraftParent");
            kj.targetLight = World("targetLight").AddComponent<Light>();
            kj.tireSmoke = World("tireSmoke").AddComponent<ParticleSystem>();
            kj.passengerGroup1 = World("passengerGroup1");
            kj.passengerGroup2 = World("passengerGroup2");
            // Truck n sits at x -200n, so truck 1 is at -200 and truck 2 at -400. Each is stored
            // into the field fireTruck1 or fireTruck2, which is looked up on AirportScript and set
            // on kj.
            for (int n = 1; n <= 2; n++)
            {
                GameObject truck = World("fireTruck" + n, null, -200 * n, 0, 200);
                FireTruck ft = truck.AddComponent<FireTruck>();
                ft.spray = World("spray", truck).AddComponent<ParticleSystem>();
                ft.light_left = World("light_left", truck);
                ft.light_right = World("light_right", truck);
                ft.directionOfAttack = n == 1 ? 1 : -1; // the two trucks come in from either side of the aircraft
                typeof(AirportScript).GetField("fireTruck" + n).SetValue(kj, truck);
            }
            // Gate g sits at x = -1000 + 160g, z = -600, so gate 1 is at -840 and gate 12 at 920.
            // Its jeep is offset 40 units to +x+z, its tanker to -x+z and its cargo truck to -x-z.
            for (int g = 1; g <= 12; g++)
            {
                var at = new Vector3(-1000 + 160 * g, 0, -600);
                GameObject gate = World("gate" + g, null, at.x, 0, at.z);
                gate.AddComponent<GateHeightScript>();
                World("PivotArm", gate).AddComponent<DoorScript>();
                // The fields gate1..gate12, jeep1.., tanker1.. and cargoTruck1.. are found by name
                // on KingstonJamaica. A missing one makes GetField return null, and SetValue then
                // throws.
                typeof(KingstonJamaica).GetField("gate" + g).SetValue(kj, gate);
                typeof(KingstonJamaica).GetField("jeep" + g).SetValue(kj, Vehicle<JeepMotion>("jeep" + g, at + new Vector3(40, 0, 40)));
                typeof(KingstonJamaica).GetField("tanker" + g).SetValue(kj, Vehicle<VehicleMotion>("tanker" + g, at + new Vector3(-40, 0, 40)));
                typeof(KingstonJamaica).GetField("cargoTruck" + g).SetValue(kj, Vehicle<VehicleMotion>("cargoTruck" + g, at + new Vector3(-40, 0, -40)));
            }
            if (fire != null)
            {
                GameObject terrain = World("Terrain");
                // Castlegar gets a terrain with empty TerrainData and forty fire points on a grid
                // 60 units apart from (3000, 3000), with column f % 8 and row f / 8. For example,
                // f = 1 gives (3060, 3000), f = 8 wraps to (3000, 3060), and f = 40 gives (3000,
                // 3300).
                terrain.AddComponent<Terrain>().terrainData = new TerrainData();
                terrain.AddComponent<RemoveTreeColliders>();
                for (int f = 1; f <= 40; f++)
                    typeof(ForestFire).GetField("fire" + f).SetValue(fire, World("fire" + f, null, 3000 + 60 * (f % 8), 0, 3000 + 60 * (f / 8)));
            }
            // Airfield.Build and then Prefabs.Build run only after kj has every field set above.
            // The three camera scripts get their airportScript after both have run.
            Airfield.Build(airport);
            Prefabs.Build(kj);
            towerCam.GetComponent<CameraScript>().airportScript = kj;
            threshold.GetComponent<CameraScript2D>().airportScript = kj;
            kj.skyCam.GetComponent<CameraScriptSky>().airportScript = kj;

            // the tower stands back from the middle of the gates and looks over the field
            Vector3 middle = Vector3.zero;
            // The field's centre is the mean position of every Transform whose name starts with
            // "gateStop". If there are none, Count is 0, the loop body never runs, and middle
            // stays at the origin.
            var stops = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("gateStop")).ToList();
            foreach (Transform t in stops) middle += t.position / stops.Count;
            // The tower goes 150 up and 2500 back in -z from the centre and is aimed at it. The
            // threshold camera goes 3000 straight above the centre, and the drone 800 up and 3000
            // back.
            towerCam.transform.position = middle + new Vector3(0, 150, -2500);
            towerCam.transform.LookAt(middle);
            threshold.transform.position = middle + new Vector3(0, 3000, 0);
            kj.skyCam.transform.position = middle + new Vector3(0, 800, -3000);

            Interface(main, kj, settings);
        }

        /// <summary>
        /// Makes a world object at the given point carrying one component of type T. The caller
        /// keeps the GameObject, not the component.
        /// </summary>
        static GameObject Vehicle<T>(string name, Vector3 at) where T : Component
        {
            GameObject v = World(name, null, at.x, at.y, at.z);
            v.AddComponent<T>();
            return v;
        }

        /// <summary>
        /// Names of the 13 aircraft panels, in the order AircraftPanels builds them. Its switch
        /// matches on these strings, and Panel_Loading, which has no case, gets only its header.
        /// </summary>
        static readonly string[] panels =
        {
            "Panel_Inbound", "Panel_FinalApproach", "Panel_GoAround", "Panel_RunwayChange", "Panel_LandingRoll", "Panel_TaxiIn", "Panel_Loading",
            "Panel_RequestingTaxi", "Panel_TaxiOut", "Panel_TaxiShort", "Panel_PastHoldLine", "Panel_Takeoff", "Panel_Climbout",
        };

        /// <summary>
        /// Builds the in-level UI canvas: toolbar and HUD, achievement notice, radar overlays,
        /// popups, the settings popup, aircraft panels, high scores, tips and keyboard help.
        /// Buttons call methods on kj, settings or main directly.
        /// </summary>
        static void Interface(Main main, KingstonJamaica kj, Settings settings)
        {
            GameObject ui = Canvas("UI");
            ui.AddComponent<mobile_scenes_UI>();
            GameObject p = Node(ui, "Panels", 0, 0, 1920, 1080);

            // toolbar and heads-up display
            GameObject bar = Node(p, "Panel_Toolbar", 0, -500, 1920, 80);
            Slider sanity = Slider(bar, "sanitySlider", 0, 1, 0.5f, false, 700, 0);
            kj.sanityImage = Image(sanity.gameObject, "Fill", 0, 0, 200, 20);
            // The Pause and Play buttons share one position, so they overlap, and kj keeps both
            // objects.
            kj.pauseButton = Button(bar, "Pause", "PAUSE", kj.pauseFunction, -900, 0).gameObject;
            kj.playButton = Button(bar, "Play", "PLAY", kj.playFunction, -900, 0).gameObject;
            Button(bar, "Settings", "SETTINGS", kj.openSettings, -780, 0);
            Button(bar, "Quit", "QUIT", kj.openQuitPopup, -660, 0);
            Button(bar, "Tower", "TOWER", () => kj.toggleCameras(1), -540, 0);
            Button(bar, "Threshold", "SATELLITE", () => kj.toggleCameras(2), -420, 0);
            Button(bar, "Sky", "DRONE", () => kj.toggleCameras(3), -300, 0);
            kj.droneCamJoystick = Node(p, "DroneJoystick", -800, -300, 200, 200);
            string[] hud = { "ScoreText", "LandingsText", "TakeoffsText", "MishapsText", "TimeElapsedText" };
            // The five HUD texts start empty at y 500, placed 300 apart from x -840 to 360.
            for (int i = 0; i < hud.Length; i++) Text(p, hud[i], "", -840 + i * 300, 500);
            Text(p, "Counter", "", 0, 460);
            Text(p, "Traffic Rate", "", 600, 460);
            Text(p, "madTweets", "", 0, 420);
            Text(ui, "trafficRateValueText", "", 800, 500);

            GameObject notice = Node(p, "achievementNotification", 0, 300, 600, 100);
            GameObject bg = Panel(notice, "bg", 0, 0, 600, 100);
            // The notice's CanvasGroup sits on bg, the same object as AchievementNotification.
            bg.AddComponent<CanvasGroup>();
            AchievementNotification an = bg.AddComponent<AchievementNotification>();
            an.messageText = Text(bg, "Text", "");
            an.awardImage = Image(bg, "Award", -250, 0, 80, 80).gameObject;

            GameObject radar = Node(p, "Panel_Radar", 0, 0, 1920, 1080);
            GameObject overlays = Node(radar, "Radar", 0, 0, 1920, 1080);
            AdjustRadar adjustRadar = Image(overlays, "radarImage", -780, -280, 300, 300).gameObject.AddComponent<AdjustRadar>();
            // Each overlay image gets its own down, drag and up handlers from its component
            // through PointerTrigger.On.
            PointerTrigger.On(adjustRadar.gameObject, adjustRadar.pointerDown, adjustRadar.OnDrag, adjustRadar.pointerUp);
            AdjustASDE adjustAsde = Image(overlays, "asdeImage", -450, -280, 300, 300).gameObject.AddComponent<AdjustASDE>();
            PointerTrigger.On(adjustAsde.gameObject, adjustAsde.pointerDown, adjustAsde.OnDrag, adjustAsde.pointerUp);
            GameObject screens = Node(radar, "newRadarScreens", 0, 0, 1920, 1080);
            NewRadarDisplay nrd = Panel(screens, "NewRadarPanel", 700, 200, 350, 350).AddComponent<NewRadarDisplay>();
            nrd.bg = Image(nrd.gameObject, "bg", 0, 0, 350, 350).gameObject;
            // Each radar screen has two sets of handlers: the panel's _radar set, and the _tl set
            // on a small dragger at (-165, 165), near the top-left corner of the 350-unit panel.
            nrd.dragger = Image(nrd.gameObject, "dragger", -165, 165, 20, 20).gameObject;
            PointerTrigger.On(nrd.gameObject, nrd.down_radar, nrd.drag_radar, nrd.up_radar);
            PointerTrigger.On(nrd.dragger, nrd.down_tl, nrd.drag_tl, nrd.up_tl);
            NewAsdeDisplay nad = Panel(screens, "NewAsdePanel", 700, -200, 350, 350).AddComponent<NewAsdeDisplay>();
            nad.bg = Image(nad.gameObject, "bg", 0, 0, 350, 350).gameObject;
            nad.dragger = Image(nad.gameObject, "dragger", -165, 165, 20, 20).gameObject;
            PointerTrigger.On(nad.gameObject, nad.down_radar, nad.drag_radar, nad.up_radar);
            PointerTrigger.On(nad.dragger, nad.down_tl, nad.drag_tl, nad.up_tl);

            // popups
            GameObject quit = Panel(p, "PopupQuit", 0, 0, 700, 400);
            GameObject qp = Node(quit, "Panel", 0, 0, 700, 400);
            Text(qp, "Text", "QUIT THIS GAME?", 0, 120);
            Button(qp, "submitButton", "SUBMIT SCORE", kj.quitSceneAndSubmit, 0, 40);
            Button(qp, "quitButton", "QUIT", kj.quitSceneFunction, -200, -100);
            Button(qp, "cancelButton", "CANCEL", kj.closeQuitPopup, 200, -100);
            Button(qp, "exitButton", "EXIT GAME", kj.quitGame, 0, -170);
            Text(qp, "CannotSubmitText", "The fire must be out to submit a score.", 0, -220);
            GameObject pause = Panel(p, "PopupPause", 0, 0, 500, 300);
            Button(Node(pause, "Panel", 0, 0, 500, 300), "resume", "RESUME", kj.closePausePopup);
            // The button that opens the pause popup lives on the toolbar at x -180, not inside the
            // popup.
            Button(bar, "PausePopup", "II", kj.openPausePopup, -180, 0);
            GameObject over = Panel(p, "PopupGameOver", 0, 0, 800, 500);
            over.AddComponent<CanvasGroup>();
            GameObject op = Node(over, "Panel", 0, 0, 800, 500);
            op.AddComponent<CanvasGroup>();
            Text(op, "title", "", 0, 180);
            Text(op, "feedback", "", 0, 80);
            Button(op, "submitButton", "SUBMIT SCORE", kj.quitSceneAndSubmit, 0, -40);
            Button(op, "ReplayButton", "REPLAY", kj.replay, -200, -150);
            Button(op, "quitButton", "QUIT", kj.quitSceneFunction, 200, -150);

            // settings popup, its sliders wired to Settings as the inspector would
            GameObject sp = Node(Panel(p, "Settings", 0, 0, 900, 700), "Panel", 0, 0, 900, 700);
            GameObject rate = Node(sp, "TrafficRate", 0, 280, 800, 60);
            // The in-game Settings component gets its sliders by assignment. Traffic rate is wired
            // apart from the loops below because it also has a text field.
            settings.trafficRateSlider = Slider(rate, "Slider", 1, 10, 5, true, 200, 0);
            settings.trafficRateText = Text(rate, "Text", "", -200, 0);
            settings.trafficRateSlider.onValueChanged.AddListener(_ => settings.trafficRate());
            (string name, UnityAction call)[] sliders =
            {
                ("controlRoom", settings.controlRoom), ("aircraftTags", settings.aircraftTags), ("swipeDirection", settings.swipeDirection),
                ("weather", settings.weather), ("comments", settings.comments),
            };
            // Each slider is stored into the Settings field named name + "Slider"
            // (controlRoomSlider and so on), found by reflection; a name without such a field
            // throws. The sliders stack from y 200 downward in steps of 60.
            for (int i = 0; i < sliders.Length; i++)
            {
                Slider s = Slider(sp, sliders[i].name, 0, 1, 0, true, 200, 200 - i * 60);
                typeof(Settings).GetField(sliders[i].name + "Slider").SetValue(settings, s);
                // The call is copied into a local because the lambda would otherwise capture the
                // shared loop variable i. It would then read sliders[i] at click time, when i
                // equals the array length, and throw.
                UnityAction call = sliders[i].call;
                s.onValueChanged.AddListener(_ => call());
            }
            (string name, UnityAction call)[] volumes = { ("musicVolume", settings.musicVolume), ("soundsVolume", settings.soundsVolume), ("voicesVolume", settings.voicesVolume) };
            for (int i = 0; i < volumes.Length; i++)
            {
                // The volume sliders continue the stack below, from y -100 downward in steps of
                // 60. The same local copy keeps each listener on its own call.
                Slider s = Slider(sp, volumes[i].name, 0, 1, 0.5f, false, 200, -100 - i * 60);
                typeof(Settings).GetField(volumes[i].name + "Slider").SetValue(settings, s);
                UnityAction call = volumes[i].call;
                s.onValueChanged.AddListener(_ => call());
            }
            // close() on settings runs before closeSettings() on kj.
            Button(sp, "close", "CLOSE", () => { settings.close(); kj.closeSettings(); }, 0, -300);
            // Fullscreen is created with no handler. WindowModeToggle is then added to the
            // button's own object, and its ToggleFullscreen becomes the click listener.
            Button fullscreen = Button(sp, "Fullscreen", "FULLSCREEN", null, 300, -300);
            fullscreen.onClick.AddListener(fullscreen.gameObject.AddComponent<WindowModeToggle>().ToggleFullscreen);

            // The aircraft panels go under Panels after the popups, so as later siblings they draw
            // over them.
            AircraftPanels(p, main);

            // leaderboard, tips and the keyboard help
            GameObject scores = Panel(ui, "PopupHighScores", -750, 200, 380, 420);
            HighScoreManager hsm = scores.AddComponent<HighScoreManager>();
            hsm.headerImage = Image(scores, "header", 0, 190, 380, 40);
            scores.transform.Find("header").gameObject.AddComponent<Button>();
            hsm.tierText = Node(scores, "tier", 0, 150).AddComponent<TMPro.TextMeshProUGUI>();
            // Six rows, 50 apart from y 100 to -150, each a background image with name and score
            // texts. The three arrays are filled by index, so they must already hold at least six
            // slots.
            for (int i = 0; i < 6; i++)
            {
                hsm.nameBackgroundImages[i] = Image(scores, "row" + i, 0, 100 - i * 50, 360, 44);
                hsm.nameTextFields[i] = Node(hsm.nameBackgroundImages[i].gameObject, "name", -80, 0).AddComponent<TMPro.TextMeshProUGUI>();
                hsm.scoreTextFields[i] = Node(hsm.nameBackgroundImages[i].gameObject, "score", 120, 0).AddComponent<TMPro.TextMeshProUGUI>();
            }
            Button(ui, "MinimizedHighScores", "HIGH SCORES", null, -750, 200);
            GameObject info = Node(ui, "PopupInfo", 0, 100, 600, 200);
            info.AddComponent<CanvasGroup>();
            PopupMessage pm = info.AddComponent<PopupMessage>();
            pm.backgroundPanel = Image(info, "Background", 0, 0, 600, 200).gameObject;
            pm.messageText = Node(pm.backgroundPanel, "Message", 0, 0, 560, 160).AddComponent<TMPro.TextMeshProUGUI>();
            pm.backgroundPanel.AddComponent<Button>().onClick.AddListener(pm.HidePopup); // a tap dismisses the tip
            pm.backgroundPanel.SetActive(false);
            Panel(ui, "KeyboardPopup", 0, 0, 700, 500);
            Button(ui, "KeyboardButton", "KEYS", null, 900, -440);
            // KeyboardPopup is found again by name, so the close button becomes its child.
            // KeyboardShortcutsPopup is added only after the popup and both of its buttons exist.
            Button(ui.transform.Find("KeyboardPopup").gameObject, "KeyboardCloseButton", "CLOSE", null, 0, -200);
            ui.AddComponent<KeyboardShortcutsPopup>();
        }

        /// The 13 aircraft panels; their buttons command the aircraft whose panel is open, as the keys in Main.Update do.
        static void AircraftPanels(GameObject parent, Main main)
        {
            // Wraps an aircraft command so that it acts on main.aircraftWithOpenPanel and then
            // closes the panel. The target is read at click time, and nothing happens when no
            // panel is open.
            UnityAction Do(Action<Aircraft> command) => () =>
            {
                if (main.aircraftWithOpenPanel == null) return;
                command(main.aircraftWithOpenPanel);
                main.closeAircraftPanel();
            };
            foreach (string name in panels)
            {
                // Each named panel holds an inner object called "Panel", and every header and
                // button goes on that inner object.
                GameObject panel = Node(Node(parent, name, 0, 0, 500, 400), "Panel", 0, 0, 500, 400);
                // Every panel gets a header Image with an empty Text child before its buttons.
                Text(Image(panel, "Image", 0, 150, 460, 80).gameObject, "Text", "");
                switch (name)
                {
                    case "Panel_Inbound":
                        Button(panel, "Faster", "FASTER", Do(a => a.assignedFaster()), -150, 50);
                        Button(panel, "Slower", "SLOWER", Do(a => a.assignedSlower()), 150, 50);
                        Button(panel, "Extend", "EXTEND APPROACH", Do(a => a.extendApproach()), -150, -50);
                        // Unlike the other buttons, this one bypasses Do. It sets the aircraft's
                        // phase to runwayChange and calls refreshPanel on it, instead of closing
                        // the panel.
                        Button(panel, "Change Runway", "CHANGE RUNWAY", () =>
                        {
                            main.aircraftWithOpenPanel.flightPhase = FlightPhase.runwayChange;
                            main.refreshPanel(main.aircraftWithOpenPanel.gameObject);
                        }, 150, -50);
                        break;
                    case "Panel_FinalApproach":
                        Button(panel, "Faster", "FASTER", Do(a => a.assignedFaster()), -150, 50);
                        Button(panel, "Slower", "SLOWER", Do(a => a.assignedSlower()), 150, 50);
                        Button(panel, "GoAround", "GO AROUND", Do(a => a.assignedGoAround()), 0, -50);
                        break;
                    case "Panel_GoAround":
                    case "Panel_Climbout":
                        Button(panel, "Faster", "FASTER", Do(a => a.assignedFaster()), -150, 50);
                        Button(panel, "Slower", "SLOWER", Do(a => a.assignedSlower()), 150, 50);
                        break;
                    case "Panel_RunwayChange":
                    case "Panel_RequestingTaxi":
                        string[] letters = { "A", "B", "C", "D" };
                        for (int r = 0; r < 4; r++)
                        {
                            // runway is declared inside the loop, so each lambda captures its own
                            // value. Buttons runwayA to runwayD, at x -225 to 225, pass 1 to 4: to
                            // assignTaxi on Panel_RequestingTaxi and to assignArrivalRunway on
                            // Panel_RunwayChange.
                            int runway = r + 1;
                            Action<Aircraft> command = name == "Panel_RequestingTaxi" ? a => a.assignTaxi(runway) : a => a.assignArrivalRunway(runway);
                            Button(panel, "runway" + letters[r], "", Do(command), -225 + r * 150, 0);
                        }
                        // The pilot-view button gets no click handler here.
                        Button(panel, "pilotCam", "PILOT VIEW", null, 0, -100);
                        break;
                    case "Panel_LandingRoll":
                        Button(panel, "ExpediteOff", "EXPEDITE OFF", Do(a => a.expediteOff()), 0, 0);
                        break;
                    case "Panel_TaxiIn":
                        Button(panel, "trafficJam", "TAXI ANYWAY", Do(a => a.trafficJam()), 0, 0);
                        break;
                    case "Panel_TaxiOut":
                        Button(panel, "HoldShort", "HOLD SHORT", Do(a => a.holdShortRunway()), -225, 0);
                        Button(panel, "LineUp", "LINE UP", Do(a => a.lineUp()), -75, 0);
                        Button(panel, "TakeOff", "TAKE OFF", Do(a => a.takeoff()), 75, 0);
                        Button(panel, "iTakeOff", "IMMEDIATE TAKE OFF", Do(a => a.immediateTakeoff()), 225, 0);
                        break;
                    case "Panel_TaxiShort":
                        Button(panel, "Cross", "CROSS", Do(a => a.crossRunway()), -150, 0);
                        Button(panel, "HoldForOther", "HOLD SHORT", Do(a => a.holdForOtherRunway()), 150, 0);
                        break;
                    case "Panel_PastHoldLine":
                        Button(panel, "LineUp", "LINE UP", Do(a => a.lineUp()), -150, 0);
                        Button(panel, "TakeOff", "TAKE OFF", Do(a => a.takeoff()), 150, 0);
                        break;
                    case "Panel_Takeoff":
                        Button(panel, "Abort", "ABORT", Do(a => a.abortTakeoff()), 0, 0);
                        break;
                }
            }
        }
    }
}
