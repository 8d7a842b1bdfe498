// Building blocks for the scenes the player builds in code: canvases, panels, texts, buttons, sliders,
// toggles and input fields, with blank placeholders for art.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// Each helper creates a GameObject with a RectTransform, places and sizes it under a parent
    /// and adds the components asked for, returning the object or its main component.
    /// </summary>
    static class Kit
    {
        public static GameObject Canvas(string name = "Canvas")
        {
            // Every call also makes its own EventSystem, so building two canvases leaves two
            // EventSystems in the scene.
            new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
            var go = new GameObject(name, typeof(RectTransform));
            go.AddComponent<Canvas>();
            // The size is the screen's at this moment; a later change of resolution does not
            // resize the canvas.
            Rect(go).sizeDelta = new Vector2(Screen.width, Screen.height);
            return go;
        }

        /// <summary>
        /// The cast throws for a plain Transform; every object built in this class has a
        /// RectTransform because it is created with typeof(RectTransform).
        /// </summary>
        public static RectTransform Rect(GameObject go) => (RectTransform)go.transform;

        public static GameObject Node(GameObject parent, string name, float x = 0, float y = 0, float w = 200, float h = 60)
        {
            var go = new GameObject(name, typeof(RectTransform));
            // Passing false keeps the local values set below, so x, y, w and h are taken relative
            // to the parent; a null parent leaves the node a root object.
            if (parent != null) go.transform.SetParent(parent.transform, false);
            RectTransform rt = Rect(go);
            rt.anchoredPosition = new Vector2(x, y);
            rt.sizeDelta = new Vector2(w, h);
            return go;
        }

        public static GameObject Panel(GameObject parent, string name, float x = 0, float y = 0, float w = 800, float h = 500)
        {
            GameObject go = Node(parent, name, x, y, w, h);
            go.AddComponent<Image>();
            return go;
        }

        public static Text Text(GameObject parent, string name, string text, float x = 0, float y = 0)
        {
            Text t = Node(parent, name, x, y).AddComponent<Text>();
            t.text = text;
            return t;
        }

        public static Image Image(GameObject parent, string name, float x = 0, float y = 0, float w = 200, float h = 60) =>
            Node(parent, name, x, y, w, h).AddComponent<Image>();

        public static Button Button(GameObject parent, string name, string label, UnityEngine.Events.UnityAction onClick = null, float x = 0, float y = 0)
        {
            GameObject go = Node(parent, name, x, y);
            go.AddComponent<Image>();
            Button b = go.AddComponent<Button>();
            // The label child sits at the button's origin with the same default 200 by 60 size as
            // the button itself.
            Text(go, "Text", label);
            if (onClick != null) b.onClick.AddListener(onClick);
            return b;
        }

        public static Slider Slider(GameObject parent, string name, float min, float max, float value, bool whole = true, float x = 0, float y = 0)
        {
            Slider s = Node(parent, name, x, y).AddComponent<Slider>();
            s.minValue = min;
            s.maxValue = max;
            s.wholeNumbers = whole;
            // The value is set last so it is judged against the range and rounding given above;
            // set first, a value of 5 would meet the slider's default maximum of 1.
            s.value = value;
            return s;
        }

        public static Toggle Toggle(GameObject parent, string name, string label, bool on, float x = 0, float y = 0)
        {
            GameObject go = Node(parent, name, x, y);
            Toggle t = go.AddComponent<Toggle>();
            t.isOn = on;
            Text(go, "Label", label);
            return t;
        }

        public static InputField Input(GameObject parent, string name, float x = 0, float y = 0)
        {
            // Input fields are 300 wide, against 200 for other nodes.
            GameObject go = Node(parent, name, x, y, 300, 60);
            go.AddComponent<Image>();
            Text(go, "Placeholder", "");
            return go.AddComponent<InputField>();
        }
    }
}
