// Stand-in for UnityEngine.Rigidbody and Collider (Unity physics), written from the game's calls: a body
// moves with its velocity and falls with gravity each frame; there are no collisions.
namespace UnityEngine
{
    // A Behaviour here (a Component in Unity) so that the frame loop runs its Update.
    public sealed class Rigidbody : Behaviour
    {
        static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity = true;

        Rigidbody() { }

        void Update()
        {
            if (isKinematic) return;
            float dt = Time.deltaTime;
            if (useGravity) velocity += gravity * dt;
            transform.position += velocity * dt;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }
}
