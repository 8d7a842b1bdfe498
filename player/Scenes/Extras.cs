// The menu scenes with no controller of their own in Intro's list: Instructions (SlideManager's 12 slides),
// Settings (SettingsAtStart, named as mobile_settings_start finds its parts) and HighScores.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using static Player.Kit;

namespace Player.Scenes
{
    static class Extras
    {
        /// <summary>
        /// Hands each menu scene name to Runtime.RegisterScene together with the static method that
        /// builds it; the builders take no arguments and create all of their objects from scratch.
        /// </summary>
        public static void Register()
        {
            Runtime.RegisterScene("Instructions", Instructions);
            Runtime.RegisterScene("Settings", Settings);
            Runtime.RegisterScene("HighScores", HighScores);
        }

        // SlideManager writes the labels of its buttons and the texts of its slides into TextMeshPro texts
        static GameObject Tmp(GameObject parent, string name, float x = 0, float y = 0, float w = 200, float h = 60)
        {
            GameObject go = Node(parent, name, x, y, w, h);
            go.AddComponent<TextMeshProUGUI>();
            return go;
        }

        /// <summary>
        /// Builds a button in the shape SlideManager expects: an Image on the same object as the
        /// Button, and a child named "Text (TMP)" holding its TextMeshPro label. The Button
        /// component is returned so the caller can store it straight into a SlideManager field.
        /// </summary>
        static Button TmpButton(GameObject parent, string name, float x, float y)
        {
            GameObject go = Node(parent, name, x, y);
            go.AddComponent<Image>();
            Tmp(go, "Text (TMP)");
            return go.AddComponent<Button>();
        }

        /// <summary>
        /// Builds the tutorial: a full-screen panel, twelve slides each with an image and a
        /// caption, the phone-layout scripts and nodes on the first four, a click animation on the
        /// fifth, and the Back, Skip and Next buttons.
        /// </summary>
        static void Instructions()
        {
            GameObject canvas = Canvas();
            var ui = canvas.AddComponent<SlideManager>();
            Panel(canvas, "Panel", 0, 0, 1920, 1080);
            // The array length fixes the slide count at 12, and slide i is named "Slide" + (i +
            // 1), so index 0 is Slide1 and index 11 is Slide12.
            ui.slides = new GameObject[12];
            for (int i = 0; i < ui.slides.Length; i++)
            {
                // Each slide is parented to the canvas, not to the panel, and is stored in
                // ui.slides in the same statement, so the array order always matches the names.
                GameObject slide = ui.slides[i] = Node(canvas, "Slide" + (i + 1), 0, 50, 1600, 900);
                Image(slide, "Image", 0, 100, 1200, 600);
                Tmp(slide, "Text (TMP)", 0, -330, 1400, 150);
            }
            // the first four slides are the four pages mobile_instructions1..4 lay out again on phones (blank parts)
            GameObject[] s = ui.slides;
            s[0].AddComponent<mobile_instructions1>();
            // The first slide also gets three empty Text children with exactly these names, beside
            // its TextMeshPro caption.
            foreach (string t in new[] { "Text", "Text (1)", "Text (3)" }) Text(s[0], t, "");
            s[1].AddComponent<mobile_instructions2>();
            s[2].AddComponent<mobile_instructions3>();
            s[3].AddComponent<mobile_instructions4>();
            // The fourth slide gets two bare child nodes named "General" and "keyboard stuff".
            Node(s[3], "General");
            Node(s[3], "keyboard stuff");
            // Slides 1 to 4 each get a "mainMenu" node at the lower left. Only slides 1 to 3 get a
            // "next" node at the lower right, because i < 3 leaves out index 3.
            for (int i = 0; i < 4; i++)
            {
                Node(s[i], "mainMenu", -700, -400);
                if (i < 3) Node(s[i], "next", 700, -400);
            }
            // "select a parked aircraft": a click, frame by frame
            var click = Image(s[4], "ClickAnimation", 0, 100, 200, 200).gameObject.AddComponent<SimpleFrameAnimator>();
            // Loads click1 to click4 from Resources, in that order, into the animator on the fifth
            // slide (index 4). A sprite that cannot be found comes back from Resources.Load as
            // null, leaving a null entry in frames.
            click.frames = Enumerable.Range(1, 4).Select(i => Resources.Load<Sprite>("Images/tutorial/new/ClickAnimation/click" + i)).ToArray();
            // The three navigation buttons sit on the canvas itself, below the slides, 300 units
            // apart along one row.
            ui.backButton = TmpButton(canvas, "Back", -300, -470);
            ui.skipButton = TmpButton(canvas, "Skip", 0, -470);
            ui.nextButton = TmpButton(canvas, "Next", 300, -470);
        }

        // a two-way setting: its title, the words at either end of its slider, and the slider (0 or 1)
        static Slider Choice(GameObject canvas, string group, float y, string slider, params (string name, string text)[] labels)
        {
            // The group node holds the labels and the slider. Labels take x positions -500, -100
            // and 500 in the order passed, so the title comes first, then the left and right end
            // words. At most three labels may be passed, because a fourth would index past the
            // three positions.
            GameObject g = Node(canvas, group, 0, y, 1400, 80);
            for (int i = 0; i < labels.Length; i++) Text(g, labels[i].name, labels[i].text, new[] { -500, -100, 500 }[i], 0);
            // Every Choice slider gets the same bounds, start value and flag, and sits at x 200 in
            // its group, so only its name and group differ.
            return Slider(g, slider, 0, 1, 0, true, 200, 0);
        }

        /// <summary>
        /// Builds the start-menu settings page. SettingsAtStart gets its text and sliders by direct
        /// assignment, mobile_settings_start is added alongside it, and the Back and Play buttons
        /// call SettingsAtStart's selectIntro and selectChooseLevel.
        /// </summary>
        static void Settings()
        {
            GameObject canvas = Canvas();
            var ui = canvas.AddComponent<SettingsAtStart>();
            canvas.AddComponent<mobile_settings_start>();
            Panel(canvas, "Panel", 0, 0, 1920, 1080);
            Text(canvas, "settingsText", "SETTINGS", 0, 460);
            GameObject rate = Node(canvas, "TrafficRate", 0, 360, 1400, 80);
            ui.trafficRateText = Text(rate, "trafficRateText", "", -500, 0);
            Text(rate, "lightText", "LIGHT", -100, 0);
            Text(rate, "madnessText", "MADNESS", 500, 0);
            ui.trafficRateSlider = Slider(rate, "slider_trafficRate", 1, 10, 5, true, 200, 0);
            // The listener throws away the slider's new value and just calls trafficRate(). Only
            // the traffic-rate and music sliders get change listeners on this page.
            ui.trafficRateSlider.onValueChanged.AddListener(_ => ui.trafficRate());
            // The five two-way settings stack downward 100 units apart, from y 260 to -140. Each
            // has its own group name, slider name and three labels.
            ui.controlRoomSlider = Choice(canvas, "ControlRoom", 260, "slider_Radar", ("radarText", "CONTROL ROOM RADAR"), ("showRadarText", "SHOW"), ("hideRadarText", "HIDE"));
            ui.aircraftTagsSlider = Choice(canvas, "AircraftTags", 160, "slider_Tags", ("aircraftTagsText", "AIRCRAFT TAGS"), ("tagsMinimal", "ON CLICK"), ("tagsOn", "ALWAYS ON"));
            ui.swipeDirectionSlider = Choice(canvas, "SwipeDirection", 60, "slider_swipeDirection", ("swipeDirectionText", "DRAG DIRECTION"), ("swipeNormalText", "NORMAL"), ("swipeReverseText", "REVERSE"));
            ui.weatherSlider = Choice(canvas, "Weather", -40, "slider_weather", ("weatherText", "WEATHER"), ("sunnyText", "SUN"), ("rainText", "RAIN"));
            ui.commentsSlider = Choice(canvas, "comments", -140, "slider_comments", ("commentsText", "MAD TWEETS"), ("commentsOnText", "ON"), ("commentsOffText", "OFF"));
            GameObject levels = Node(canvas, "SoundLevels", 0, -290, 1400, 220);
            Text(levels, "musicText", "MUSIC", -500, 70);
            // Music, sounds and voices sit 70 units apart inside SoundLevels. Of the three, only
            // music gets a change listener here.
            ui.musicVolumeSlider = Slider(levels, "slider_music", 0, 1, 0.15f, false, 200, 70);
            ui.musicVolumeSlider.onValueChanged.AddListener(_ => ui.musicVolume());
            Text(levels, "soundsText", "SOUNDS", -500, 0);
            ui.soundsVolumeSlider = Slider(levels, "slider_sounds", 0, 1, 0.5f, false, 200, 0);
            Text(levels, "voicesText", "VOICES", -500, -70);
            ui.voicesVolumeSlider = Slider(levels, "slider_voices", 0, 1, 0.5f, false, 200, -70);
            Button(canvas, "Back", "BACK", ui.selectIntro, -800, -470);
            Button(canvas, "Play", "PLAY", ui.selectChooseLevel, 800, -470);
        }

        /// <summary>
        /// Builds the high-scores page with mobile_highScores as its only script; its two buttons
        /// load scenes directly through SceneManager.
        /// </summary>
        static void HighScores()
        {
            GameObject canvas = Canvas();
            canvas.AddComponent<mobile_highScores>();
            Panel(canvas, "Panel", 0, 0, 1920, 1080);
            Text(canvas, "title", "HIGH SCORES", 0, 450);
            // no script of the game serves this scene's buttons: they load the scenes their names say
            Button(canvas, "MainMenu", "MAIN MENU", () => SceneManager.LoadScene("Intro"), -300, -450);
            Button(canvas, "LocalScores", "LOCAL SCORES", () => SceneManager.LoadScene("LocalHighScores"), 300, -450);
        }
    }
}
