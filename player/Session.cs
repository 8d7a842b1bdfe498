// The player's commands, one per line (typed or piped), and the printout of what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// Drives the game one fixed step at a time through Runtime. Run turns each text command into
    /// input or a direct UI call and then steps frames so scripts react, while the read-out
    /// commands walk the visible canvases instead.
    /// </summary>
    public class Session
    {
        /// <summary>
        /// Every step advances the game by 1/30 s, so Wait turns seconds into frames at 30 per
        /// second.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        public const string Help = @"commands:
  wait <seconds>              let time pass
  frames <n>                  run n frames
  key <name>                  press and release a key: a..z, return, enter, escape, up, down, left, right, ""left shift""
  hold <name> <seconds>       hold a key down for a while
  click <x> <y>               left click at a screen point (pixels, 0 0 = bottom left)
  rclick <x> <y>              right click at a screen point
  drag <x1> <y1> <x2> <y2>    drag with the left button held from one screen point to another
  scroll <amount>             turn the mouse wheel (positive away from you)
  press <path>                press a button by its object path (its onClick runs)
  call <path> <method> [arg]  call a method of a component on that object, as a button, slider or toggle wired to it would
  set <path> <value>          set a slider's value, a toggle (on/off) or an input field's text
  screen                      print what the screen shows
  aircraft                    list the active aircraft: number, callsign, phase, altitude, speed and screen point
  panel                       print the open aircraft panel with its text and buttons
  hud                         print the heads-up display: score, landings, take-offs, mishaps, time
  quit                        leave the game
paths name objects from the root, e.g. Canvas/Play; quote a path with spaces: ""Canvas/Pattern A""";

        /// <summary>
        /// Command replies and read-outs are written here, and the constructor routes the game's
        /// Debug lines here too, so both appear in the order they happen.
        /// </summary>
        readonly TextWriter output;
        /// <summary>
        /// This is the scene name Frames last announced; it is null until the first step, so the
        /// first scene seen always gets announced.
        /// </summary>
        string shownScene;

        public Session(TextWriter output)
        {
            this.output = output;
            // Debug.output is static, so the most recently created Session receives all log lines.
            Debug.output = output.WriteLine;
        }

        public string Scene => SceneManager.GetActiveScene().name;

        /// The stand-in for the game's web servers, started afresh with each session unless GAME_SERVER_URL names
        /// another server; the game's hosts are pointed at it. It calls GAME_LATEST_VERSION the latest version, by
        /// default the version of this build (UIControl_Intro's installedGameVersion).
        public static GameServer.WebServer Server { get; private set; }

        public void Start()
        {
            // Any server from an earlier Start is disposed and dropped, including when
            // GAME_SERVER_URL now names an outside server.
            Server?.Dispose();
            Server = null;
            string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
            // With no GAME_SERVER_URL set, a local server is created; the assignment inside the
            // expression both stores it in Server and yields its Url.
            if (string.IsNullOrEmpty(url)) url = (Server = new GameServer.WebServer(Environment.GetEnvironmentVariable("GAME_LATEST_VERSION") ?? "16310")).Url;
            UnityEngine.Networking.UnityWebRequest.serverOverride = url;
            // Every scene builder is registered before LoadNow asks for Intro by name.
            Scenes.Menus.Register();
            Scenes.Level.Register();
            Scenes.Extras.Register();
            Scenes.Scores.Register();
            Scenes.Store.Register();
            Runtime.LoadNow("Intro");
            // A single step announces Intro and runs its first frame before the first command
            // arrives.
            Frames(1);
        }

        public void Frames(int n)
        {
            // The loop stops early once the game asks to quit, so a quit during a long wait ends
            // that wait at once.
            for (int i = 0; i < n && !Application.quitRequested; i++)
            {
                Runtime.Step(FrameTime);
                if (Scene == shownScene) continue;
                output.WriteLine("-- scene " + (shownScene = Scene) + " --");
                // For example, when a key press loads a scene in Frames(1), step i=0 sees the
                // change and n becomes 2, so one more step runs; if that step loads another scene,
                // n grows again.
                if (i == n - 1) n++; // a new scene starts its scripts on the frame after it loads
            }
        }

        /// <summary>
        /// The time is rounded to whole frames with at least one: wait 1 runs 30 frames, and wait
        /// 0.01 (0.3 frames, which rounds to 0) still runs 1.
        /// </summary>
        public void Wait(float seconds) => Frames(Mathf.Max(1, Mathf.RoundToInt(seconds / FrameTime)));

        /// Runs one command line; false once the game is to end.
        public bool Run(string line)
        {
            List<string> words = Tokens(line);
            // A blank or whitespace-only line gives no words and returns without stepping a frame.
            if (words.Count == 0) return true;
            try
            {
                // A missing argument throws ArgumentOutOfRangeException from the list index, and a
                // bad number throws FormatException; the filter below turns both into a printed
                // line.
                switch (words[0])
                {
                    case "help": output.WriteLine(Help); break;
                    case "wait": Wait(Number(words[1])); break;
                    case "frames": Frames((int)Number(words[1])); break;
                    case "key":
                        // Press and release get a frame each, so the game sees the key going down
                        // on one frame and coming up on the next.
                        Input.SetKey(words[1], true); Frames(1);
                        Input.SetKey(words[1], false); Frames(1);
                        break;
                    case "hold":
                        // The key stays held through the waited frames, then one more frame lets
                        // the release be seen.
                        Input.SetKey(words[1], true); Wait(Number(words[2]));
                        Input.SetKey(words[1], false); Frames(1);
                        break;
                    case "click": Click(0, Number(words[1]), Number(words[2])); break;
                    case "rclick": Click(1, Number(words[1]), Number(words[2])); break;
                    case "drag": Drag(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4])); break;
                    // Input.EndFrame resets the wheel to 0, so a scroll is meant to last for one
                    // frame.
                    case "scroll": Input.SetScroll(Number(words[1])); Frames(1); break;
                    // Press, call and set act on the UI directly, then one frame lets scripts
                    // react before the next command.
                    case "press": Press(words[1]); Frames(1); break;
                    case "call": Call(words[1], words[2], words.Count > 3 ? words[3] : null); Frames(1); break;
                    case "set": Set(words[1], words[2]); Frames(1); break;
                    case "screen": output.Write(Screen()); break;
                    case "aircraft": output.Write(Aircraft()); break;
                    // This keeps the screen lines whose paths show an open aircraft panel.
                    case "panel": output.Write(Part("/Panels/Panel_", "/Panel/")); break;
                    // HUD lines are picked out by text: a line such as text Canvas/ScoreText: 12
                    // contains Text:, and the sanity slider matches by its name.
                    case "hud": output.Write(Part("Text:", "sanitySlider")); break;
                    // Returns false at once without stepping a frame, so the caller's loop ends.
                    case "quit": Application.Quit(); return false;
                    default: output.WriteLine("unknown command '" + words[0] + "' (try help)"); break;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is InvalidOperationException || e is FormatException || e is ArgumentOutOfRangeException)
            {
                // Only these input and state errors become a line starting with !; any other
                // exception goes on to the caller.
                output.WriteLine("! " + e.Message);
            }
            // A quit the game asks for during the steps also ends the session.
            return !Application.quitRequested;
        }

        /// <summary>
        /// Splits on whitespace outside double quotes and drops the quote marks; press
        /// "Canvas/Pattern A" gives press and Canvas/Pattern A, and a bare pair of quotes gives an
        /// empty word because any is set.
        /// </summary>
        static List<string> Tokens(string line)
        {
            var tokens = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in line.Trim())
            {
                // A quote in the middle of a word only toggles quoting, so a"b c"d is one word, ab
                // cd; an unclosed quote runs to the end of the line.
                if (c == '"') { quoted = !quoted; any = true; continue; }
                if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (any) tokens.Add(sb.ToString());
                    sb.Clear(); any = false;
                    continue;
                }
                sb.Append(c); any = true;
            }
            if (any) tokens.Add(sb.ToString());
            return tokens;
        }

        /// <summary>
        /// Parsing uses the invariant culture, so a point as the decimal mark parses the same
        /// whatever the system locale.
        /// </summary>
        static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        /// <summary>
        /// The pointer moves first, then press and release happen on separate frames so each is
        /// seen; button 0 is left and 1 is right.
        /// </summary>
        void Click(int button, float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.SetMouseButton(button, true); Frames(1);
            Input.SetMouseButton(button, false); Frames(1);
        }

        /// <summary>
        /// Presses at the start, takes ten equal one-frame steps that end exactly on the end point,
        /// then releases there: drag 0 0 100 50 passes (10,5), (20,10) and on to (100,50), 12
        /// frames in all.
        /// </summary>
        void Drag(float x1, float y1, float x2, float y2)
        {
            Input.mousePosition = new Vector3(x1, y1, 0);
            Input.SetMouseButton(0, true); Frames(1);
            for (int i = 1; i <= 10; i++)
            {
                Input.mousePosition = new Vector3(x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10, 0);
                Frames(1);
            }
            Input.SetMouseButton(0, false); Frames(1);
        }

        /// <summary>
        /// A null from GameObject.Find becomes an ArgumentException, which Run prints.
        /// </summary>
        static GameObject Find(string path) =>
            GameObject.Find(path) ?? throw new ArgumentException("no active object at " + path);

        public void Press(string path)
        {
            // This acts like a click with no pointer or hit test: an object without a Button is
            // refused, and so is a non-interactable button, matching a disabled button that
            // ignores clicks.
            Button b = Find(path).GetComponent<Button>() ?? throw new ArgumentException(path + " is not a button");
            if (!b.interactable) throw new InvalidOperationException(path + " is not interactable");
            // onClick runs at once; Run then steps a frame afterwards.
            b.onClick.Invoke();
        }

        public void Call(string path, string method, string arg)
        {
            foreach (Component c in Find(path).GetComponents<Component>())
            {
                // Components are tried in the order GetComponents returns them, and the first
                // public method with this name and a parameter count of 0 or 1 (depending on arg)
                // is used; among overloads of the same count, the first one reflection lists wins.
                MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
                if (m == null) continue;
                // The one argument is converted to the parameter's type, so call X SetVolume 0.5
                // passes the float 0.5.
                object[] args = arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
                try { m.Invoke(c, args); }
                catch (TargetInvocationException e) { Runtime.Report(e.InnerException); }
                // Only the first match runs, even if later components have a method of the same
                // name.
                return;
            }
            throw new ArgumentException("no component at " + path + " has a public method " + method);
        }

        public void Set(string path, string value)
        {
            GameObject go = Find(path);
            // Slider is checked first, then toggle, then input field, so an object with more than
            // one gets only the first.
            if (go.GetComponent<Slider>() is Slider s) s.value = Number(value);
            else if (go.GetComponent<Toggle>() is Toggle t) t.isOn = value == "on" || value == "true" || value == "1";
            else if (go.GetComponent<InputField>() is InputField f) f.text = value;
            else throw new ArgumentException(path + " is not a slider, toggle or input field");
        }

        // ---------- the screen ----------
        public string Screen()
        {
            // The header names the active scene, each root carrying a Canvas is walked depth
            // first, and the aircraft tags come last.
            var sb = new StringBuilder("[" + Scene + "]\n");
            foreach (GameObject root in Runtime.Roots())
                if (root.GetComponent<Canvas>() != null) Describe(root, sb);
            Tags(sb);
            return sb.ToString();
        }

        /// The data tags of the active aircraft on the screen, each with its aircraft: its lines, the emergency mark, where it
        /// stands, and whether its image is hidden (a right-click on the aircraft toggles it).
        static void Tags(StringBuilder sb)
        {
            KingstonJamaica airport = UnityEngine.Object.FindObjectOfType<KingstonJamaica>();
            // With no KingstonJamaica object in the scene, no tags are added.
            if (airport == null) return;
            foreach (global::Aircraft a in airport.aircraftScriptList)
            {
                // Empty slots, inactive aircraft and aircraft without a label are skipped.
                if (a == null || !a.gameObject.activeInHierarchy || a.aircraftLabel == null) continue;
                Transform panel = a.aircraftLabel.transform.Find("DataTagPanel");
                // panel is used without a null check, so each label must have a DataTagPanel
                // child; both the label and that panel must pass Shown.
                if (!Shown(a.aircraftLabel) || !Shown(panel.gameObject)) continue;
                // The two texts are joined with " / " and empty ones are left out; line breaks
                // then become " / " too, so a SuperText of ABC and 050 on two lines plus an empty
                // EmrText gives ABC / 050.
                string text = string.Join(" / ", new[] { "SuperText", "EmrText" }.Select(n => panel.Find(n).GetComponent<Text>().text).Where(t => t != ""));
                sb.Append("tag ").Append(a.callsign).Append(": ").Append(text.Replace("\n", " / "))
                  .Append(FormattableString.Invariant($" at ({panel.position.x:0}, {panel.position.y:0})"))
                  .Append(panel.Find("Image").GetComponent<Image>().canvasRenderer.GetAlpha() > 0 ? "" : " (image hidden)").Append('\n');
            }
        }

        /// The lines of the screen that show one part of it, e.g. the open panel.
        public string Part(params string[] marks) =>
            string.Concat(Screen().Split('\n').Skip(1).Where(l => marks.Any(l.Contains)).Select(l => l + "\n"));

        /// The active aircraft as the tower sees them: where each is on the tower camera's screen.
        public string Aircraft()
        {
            var sb = new StringBuilder();
            KingstonJamaica airport = UnityEngine.Object.FindObjectOfType<KingstonJamaica>();
            // A fixed line is returned when there is no level object.
            if (airport == null) return "no level\n";
            for (int i = 0; i < airport.aircraftScriptList.Count; i++)
            {
                global::Aircraft a = airport.aircraftScriptList[i];
                if (a == null || !a.gameObject.activeInHierarchy) continue;
                // Without a main camera the screen point is all zero, z = 0 fails the test below,
                // and every aircraft reads as behind the camera.
                Vector3 p = a.transform.position, s = Camera.main != null ? Camera.main.WorldToScreenPoint(p) : Vector3.zero;
                // The leading number is the index in aircraftScriptList and counts skipped slots,
                // so it can have gaps; alt is world y, and the position shown is x and z.
                sb.Append(FormattableString.Invariant($"{i} {a.callsign} {a.flightPhase} alt {p.y:0} speed {a.speed:0} at ({p.x:0}, {p.z:0})"))
                  .Append(s.z > 0 ? FormattableString.Invariant($" screen ({s.x:0}, {s.y:0})") : " behind the camera").Append('\n');
            }
            return sb.ToString();
        }

        /// <summary>
        /// Recurses up to the root, so a child Play under the root Canvas gives Canvas/Play, the
        /// same form the commands take.
        /// </summary>
        static string PathOf(GameObject go) => go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;

        /// On screen: active, not under a disabled canvas or a transparent group and, for UI, inside the screen (panels
        /// are hidden by moving them off it).
        public static bool Shown(GameObject go)
        {
            Canvas canvas = go.GetComponent<Canvas>();
            // An inactive object, or one whose own Canvas is switched off, is hidden, and because
            // Describe stops there, so is everything under it.
            if (!go.activeInHierarchy || canvas != null && !canvas.enabled) return false;
            // An enabled CanvasGroup with alpha 0 or below hides the same way.
            if (go.GetComponent<CanvasGroup>() is CanvasGroup g && g.enabled && g.alpha <= 0) return false;
            // Canvases themselves and objects without a RectTransform skip the bounds test.
            if (!(go.transform is RectTransform rt) || canvas != null) return true;
            Rect r = UIGeometry.ScreenRect(rt);
            // Any overlap with the screen counts as shown: a panel moved to span x 1920 to 2120
            // has xMin 1920, which is not below Screen.width 1920, so it counts as off screen.
            return r.xMax > 0 && r.yMax > 0 && r.xMin < UnityEngine.Screen.width && r.yMin < UnityEngine.Screen.height;
        }

        static void Describe(GameObject go, StringBuilder sb)
        {
            // A hidden object ends the walk for its whole subtree.
            if (!Shown(go)) return;
            string path = PathOf(go);
            if (go.GetComponent<Button>() is Button b)
            {
                // A button takes one line labelled with every non-empty Text and TMP_Text under
                // it, joined by spaces.
                string label = string.Join(" ", go.GetComponentsInChildren<Graphic>().Select(g => (g as Text)?.text ?? (g as TMPro.TMP_Text)?.text).Where(t => !string.IsNullOrEmpty(t)));
                sb.Append("button ").Append(path).Append(label == "" ? "" : " \"" + label + "\"").Append(b.interactable ? "" : " (disabled)")
                    .Append(go.GetComponent<Image>() is Image i && i.color.a < 0.5f ? " (faded)" : "").Append('\n');
                // Returning here means the button's children are not walked, so its label text is
                // not printed a second time.
                return;
            }
            if (go.GetComponent<Slider>() is Slider s) sb.Append("slider ").Append(path).Append(" = ").Append(s.value.ToString(CultureInfo.InvariantCulture)).Append('\n');
            else if (go.GetComponent<Toggle>() is Toggle t) sb.Append("toggle ").Append(path).Append(t.isOn ? " on" : " off").Append('\n');
            else if (go.GetComponent<InputField>() is InputField f)
            {
                // The placeholder's hint is shown only while the field is empty, in brackets after
                // the empty quotes.
                string hint = f.text == "" ? go.transform.Find("Placeholder")?.GetComponent<Text>()?.text : null;
                sb.Append("input ").Append(path).Append(" \"").Append(f.text).Append('"').Append(string.IsNullOrEmpty(hint) ? "" : " (" + hint + ")").Append('\n');
                // Like a button, an input field does not walk its children, so its Placeholder and
                // Text are not listed on their own.
                return;
            }
            else if (go.GetComponent<Text>() is Text x && x.enabled && x.text != "") sb.Append("text ").Append(path).Append(": ").Append(x.text.Replace("\n", " / ")).Append('\n');
            else if (go.GetComponent<TMPro.TMP_Text>() is TMPro.TMP_Text m && m.text != "" && m.text != null) sb.Append("text ").Append(path).Append(": ").Append(m.text.Replace("\n", " / ")).Append('\n');
            // Sliders, toggles and texts are printed before their children, so the output follows
            // the object tree depth first.
            foreach (Transform child in go.transform) Describe(child.gameObject, sb);
        }
    }
}
