// Stand-in for UnityEngine.EventSystems.UIBehaviour and UnityEngine.UI.Graphic, Text and Image (Unity UI),
// written from the game's calls: state held and readable back, nothing drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    /// A UI element that is drawn; with raycastTarget it takes pointer raycasts over its screen rectangle
    /// (see UnityEngine.StandIn.UIGeometry).
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        /// <summary>
        /// A plain field: unlike Unity's property, a new colour marks nothing for redraw.
        /// </summary>
        public Color color = Color.white;
        public bool raycastTarget = true;
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>();
    }

    public class Text : Graphic
    {
        string value = "";
        public string text { get => value; set => this.value = value ?? ""; }
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        float fill = 1f;
        public Sprite sprite;
        public Type type;
        public bool preserveAspect;
        /// Stored only: sprites carry no pixels here, so raycasts do not test alpha.
        public float alphaHitTestMinimumThreshold;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }
}
