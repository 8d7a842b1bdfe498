// Stand-in for UnityEngine.EventSystems.EventSystem, BaseEventData, PointerEventData and RaycastResult (Unity UI),
// written from the game's calls. The EventSystem also does the work of Unity's StandaloneInputModule for the
// left mouse button: each frame it raycasts Input.mousePosition into the UI and clicks or drags the Selectable
// that was pressed (see UnityEngine.StandIn.UIGeometry for how UI maps to the screen).
using System.Collections.Generic;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> systems = new List<EventSystem>();
        GameObject selected;
        Selectable pressed;

        /// The first enabled EventSystem.
        public static EventSystem current => systems.Count > 0 ? systems[0] : null;

        public GameObject currentSelectedGameObject => selected;

        void OnEnable() { if (!systems.Contains(this)) systems.Add(this); }
        void OnDisable() => systems.Remove(this);
        void OnDestroy() => systems.Remove(this);

        internal void SetSelected(GameObject go) => selected = go;

        /// Every UI graphic under eventData.position that takes raycasts, topmost first.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (Graphic g in UIGeometry.GraphicsAt(eventData.position))
                raycastResults.Add(new RaycastResult { gameObject = g.gameObject, screenPosition = eventData.position });
        }

        /// Whether the mouse pointer is over a UI graphic that takes raycasts.
        public bool IsPointerOverGameObject() => UIGeometry.GraphicsAt(Input.mousePosition).Count > 0;

        /// The Selectable that takes the pointer: the first one up from the topmost graphic hit.
        static Selectable Target(Vector2 point)
        {
            List<Graphic> hits = UIGeometry.GraphicsAt(point);
            if (hits.Count == 0) return null;
            for (Transform t = hits[0].transform; t != null; t = t.parent)
                foreach (Selectable s in t.gameObject.GetComponents<Selectable>())
                    if (s.enabled) return s;
            return null;
        }

        static bool Usable(Selectable s) => s != null && s.isActiveAndEnabled && s.IsInteractable();

        /// The frame's pointer input, handled by the current EventSystem only (as in Unity), before the scripts' Update.
        void TakeInput()
        {
            Vector2 point = Input.mousePosition;
            if (Input.GetMouseButtonDown(0))
            {
                pressed = Target(point);
                selected = pressed != null ? pressed.gameObject : null;
                if (Usable(pressed)) pressed.Drag(point);
            }
            else if (Input.GetMouseButton(0) && Usable(pressed)) pressed.Drag(point);
            if (Input.GetMouseButtonUp(0))
            {
                Selectable released = pressed;
                pressed = null;
                if (released != null && Target(point) == released && Usable(released)) released.Click();
            }
        }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public Vector2 screenPosition;
    }
}
