// Stand-in for UnityEngine.Canvas, CanvasGroup, CanvasRenderer and RectTransformUtility (Unity UI), written
// from the game's calls. Canvases are Screen Space - Overlay: see UIGeometry for the screen mapping.

namespace UnityEngine
{
    /// A root Canvas (none above it) covers the screen: it keeps its RectTransform at the screen centre, unrotated,
    /// as Unity's overlay canvas does (so Instantiate's position is ignored), scaled with the screen's height against
    /// 1080 as the game's canvas scaler does, so that its UI stays on a smaller screen.
    /// A disabled Canvas hides its graphics from raycasts.
    public sealed class Canvas : Behaviour
    {
        void Awake() => Place();
        void OnEnable() => Place();
        void Update() => Place();

        void Place()
        {
            Transform parent = transform.parent;
            if (!(transform is RectTransform rt) || (parent != null && parent.GetComponentInParent<Canvas>() != null)) return;
            rt.rotation = Quaternion.identity;
            Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
            float k = Screen.height / 1080f;
            rt.localScale = new Vector3(ps.x == 0 ? k : k / ps.x, ps.y == 0 ? k : k / ps.y, ps.z == 0 ? k : k / ps.z);
            rt.pivot = new Vector2(0.5f, 0.5f);
            rt.sizeDelta = new Vector2(Screen.width, Screen.height) / k;
            rt.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        }
    }

    /// Alpha, interactable and blocksRaycasts for a group of UI elements. blocksRaycasts off takes the group's
    /// graphics out of raycasts; interactable off makes the Selectables below it not interactable.
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    /// The per-graphic renderer; it holds the alpha the game sets on it.
    public sealed class CanvasRenderer : Component
    {
        float alpha = 1f;
        public void SetAlpha(float alpha) => this.alpha = alpha;
        public float GetAlpha() => alpha;
    }

    public static class RectTransformUtility
    {
        /// A screen point in the rectangle's local space (relative to its pivot). Every canvas is an overlay, so
        /// the camera is not used; always succeeds.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z));
            return true;
        }
    }
}
