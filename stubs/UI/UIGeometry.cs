// Stand-in for the screen geometry of Unity's UI (Screen Space - Overlay canvases) and for the graphic raycast
// that Unity's GraphicRaycaster does; the one place where a RectTransform is mapped to screen pixels.
//
// The mapping, as in an overlay canvas, which the game relies on (it writes Input.mousePosition and
// Camera.WorldToScreenPoint results into UI transform.position and clamps it to 0..Screen.width/height):
//  - a RectTransform's world position (Transform.position) is its pivot in screen pixels, origin bottom-left, y up;
//  - a root Canvas (no Canvas above it) keeps itself at the screen centre, covering the screen, unrotated, scaled by
//    the screen's height / 1080;
//  - anchoredPosition is the local position (Core): the offset from the parent's pivot, scaled by the parent's scale;
//    anchors are not applied, sizeDelta is the size;
//  - the screen rectangle is the world position plus rect scaled by lossyScale (rotation is ignored).
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.StandIn
{
    public static class UIGeometry
    {
        /// The screen-pixel rectangle a RectTransform covers.
        public static Rect ScreenRect(RectTransform rt)
        {
            Vector3 p = rt.position, s = rt.lossyScale;
            Rect r = rt.rect;
            float x0 = p.x + r.xMin * s.x, x1 = p.x + r.xMax * s.x, y0 = p.y + r.yMin * s.y, y1 = p.y + r.yMax * s.y;
            return new Rect(System.Math.Min(x0, x1), System.Math.Min(y0, y1), System.Math.Abs(x1 - x0), System.Math.Abs(y1 - y0));
        }

        /// The graphics under a screen point that take raycasts, topmost (drawn last) first: active and enabled,
        /// raycastTarget set, under at least one Canvas and only enabled ones, no enabled CanvasGroup above them with
        /// blocksRaycasts off, and their screen rectangle holding the point. Draw order is the order of the
        /// scene's roots, then depth-first down the hierarchy, later drawn over earlier.
        public static List<Graphic> GraphicsAt(Vector2 point)
        {
            var hits = new List<Graphic>();
            foreach (GameObject root in Runtime.Roots()) Collect(root.transform, point, false, hits);
            hits.Reverse();
            return hits;
        }

        static void Collect(Transform t, Vector2 point, bool underCanvas, List<Graphic> hits)
        {
            GameObject go = t.gameObject;
            if (!go.activeSelf) return;
            foreach (Component c in go.GetComponents<Component>())
            {
                if (c is Canvas canvas) { if (!canvas.enabled) return; underCanvas = true; }
                if (c is CanvasGroup group && group.enabled && !group.blocksRaycasts) return;
            }
            if (underCanvas && t is RectTransform rt)
                foreach (Graphic g in go.GetComponents<Graphic>())
                    if (g.enabled && g.raycastTarget && ScreenRect(rt).Contains(point)) hits.Add(g);
            for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), point, underCanvas, hits);
        }
    }
}
