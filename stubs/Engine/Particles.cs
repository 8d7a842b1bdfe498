// Stand-in for UnityEngine.ParticleSystem (Unity effects), written from the game's calls: whether each system
// plays is held and readable back; no particles are simulated.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        bool playing;

        ParticleSystem() { }

        public bool isPlaying => playing;

        /// Starts this system and the ones below it, as Unity does by default.
        public void Play() => SetPlaying(true);

        /// Stops emitting in this system and the ones below it.
        public void Stop() => SetPlaying(false);

        void SetPlaying(bool value)
        {
            foreach (ParticleSystem ps in gameObject.GetComponentsInChildren<ParticleSystem>(true)) ps.playing = value;
        }
    }
}
