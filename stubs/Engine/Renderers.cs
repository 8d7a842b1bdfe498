// Stand-in for UnityEngine.Renderer, MeshRenderer, TrailRenderer, LineRenderer and SpriteRenderer (Unity
// engine rendering), written from the game's calls: what each would draw is held and readable back, nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        /// Whether the object is drawn.
        public bool enabled = true;
    }

    public sealed class MeshRenderer : Renderer
    {
        MeshRenderer() { }
    }

    public sealed class TrailRenderer : Renderer
    {
        /// How long the trail's points last, in seconds.
        public float time = 5f;

        TrailRenderer() { }
    }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] positions = { Vector3.zero, Vector3.forward };
        public float startWidth = 1f, endWidth = 1f;

        LineRenderer() { }

        public int positionCount
        {
            get => positions.Length;
            set => System.Array.Resize(ref positions, value < 0 ? 0 : value);
        }

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= positions.Length) Debug.LogError("LineRenderer.SetPosition index out of bounds!");
            else positions[index] = position;
        }

        public Vector3 GetPosition(int index) => positions[index];

        [System.Obsolete("Use startWidth and endWidth instead.")]
        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;

        SpriteRenderer() { }
    }
}
