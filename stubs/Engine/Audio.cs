// Stand-in for UnityEngine.AudioClip and AudioSource (Unity audio), written from the game's calls: no sound is
// made, but playback is timed like Unity's so isPlaying ends when a clip has run its length, and the one-shot
// clips played are kept readable.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        // Clips here are blank placeholders with no samples; each is taken to last one second (about a spoken word).
        readonly float seconds = 1f;

        AudioClip() { }

        /// Length in seconds.
        public float length => seconds;
    }

    public sealed class AudioSource : Behaviour
    {
        const int HistoryLimit = 1000;

        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        /// Every clip given to PlayOneShot, oldest first (the last 1000), so the player and tests can see what played.
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        float volumeValue = 1f, pitchValue = 1f, position;
        bool playing;
        // One-shots still sounding: seconds of each clip left to play.
        readonly List<float> oneShotsLeft = new List<float>();

        AudioSource() { }

        /// 0..1, clamped like Unity.
        public float volume { get => volumeValue; set => volumeValue = Mathf.Clamp01(value); }
        /// -3..3, clamped like Unity; playback runs at |pitch| times real time.
        public float pitch { get => pitchValue; set => pitchValue = Mathf.Clamp(value, -3f, 3f); }
        /// Playback position in seconds within the clip.
        public float time { get => position; set => position = Mathf.Clamp(value, 0f, clip == null ? 0f : clip.length); }
        /// True while the clip or any one-shot is playing.
        public bool isPlaying => playing || oneShotsLeft.Count > 0;

        public AudioClip lastOneShot => oneShots.Count == 0 ? null : oneShots[oneShots.Count - 1];

        bool CanPlay()
        {
            if (isActiveAndEnabled) return true;
            Debug.LogWarning("Can not play a disabled audio source");
            return false;
        }

        /// Plays the clip; restarts it when already playing.
        public void Play()
        {
            if (clip == null || !CanPlay()) return;
            if (playing) position = 0f;
            playing = true;
        }

        /// Stops the clip and every one-shot.
        public void Stop()
        {
            playing = false;
            position = 0f;
            oneShotsLeft.Clear();
        }

        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);

        /// Plays a clip over whatever is playing, without touching the source's own clip; loop does not apply.
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null)
            {
                Debug.LogWarning("PlayOneShot was called with a null AudioClip.");
                return;
            }
            if (!CanPlay()) return;
            oneShots.Add(clip);
            if (oneShots.Count > HistoryLimit) oneShots.RemoveAt(0);
            if (clip.length > 0f) oneShotsLeft.Add(clip.length);
        }

        void OnEnable()
        {
            if (playOnAwake && clip != null) Play();
        }

        void OnDisable() => Stop();

        // Audio runs in real time, unaffected by Time.timeScale (as in Unity), at |pitch| speed.
        void Update()
        {
            float step = Time.unscaledDeltaTime * Math.Abs(pitchValue);
            if (playing)
            {
                float len = clip == null ? 0f : clip.length;
                position += step;
                if (position >= len)
                {
                    if (loop && len > 0f) position %= len;
                    else { playing = false; position = 0f; }
                }
            }
            for (int i = oneShotsLeft.Count - 1; i >= 0; i--)
                if ((oneShotsLeft[i] -= step) <= 0f) oneShotsLeft.RemoveAt(i);
        }
    }
}
