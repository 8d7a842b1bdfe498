// Stands in for the EventTrigger a Unity scene puts on a UI object with PointerDown, Drag and PointerUp entries: the
// left button going down over the object (the topmost graphic hit is it, or a child with no trigger of its own), the
// pointer moving while it is held, and its release, each call the methods wired to them.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.StandIn;

namespace Player
{
    public class PointerTrigger : MonoBehaviour
    {
        public UnityEvent down = new UnityEvent(), drag = new UnityEvent(), up = new UnityEvent();
        bool pressed;
        Vector3 last;

        public static PointerTrigger On(GameObject go, UnityAction onDown, UnityAction onDrag, UnityAction onUp)
        {
            PointerTrigger t = go.AddComponent<PointerTrigger>();
            if (onDown != null) t.down.AddListener(onDown);
            if (onDrag != null) t.drag.AddListener(onDrag);
            if (onUp != null) t.up.AddListener(onUp);
            return t;
        }

        void Update()
        {
            Vector3 at = Input.mousePosition;
            if (Input.GetMouseButtonDown(0))
            {
                var hits = UIGeometry.GraphicsAt(at);
                pressed = hits.Count > 0 && hits[0].GetComponentInParent<PointerTrigger>() == this;
                if (pressed) down.Invoke();
            }
            else if (pressed && Input.GetMouseButton(0) && at != last) drag.Invoke();
            if (pressed && Input.GetMouseButtonUp(0))
            {
                pressed = false;
                up.Invoke();
            }
            last = at;
        }
    }
}
