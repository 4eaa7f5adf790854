// Stand-in for UnityEngine audio (Unity engine): AudioClip, AudioSource; calls recorded, no sound
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; internal set; } = 1f;
    }

    /// <summary>A non-looping clip counts as playing for its length (unscaled time) after Play.</summary>
    public class AudioSource : Behaviour
    {
        bool m_Playing;
        float m_Started;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;
        public float time { get; set; }
        public int priority { get; set; } = 128;

        /// <summary>The last clip started by Play or PlayOneShot, and how many were started (for tests).</summary>
        public AudioClip LastPlayedClip { get; private set; }
        public int PlayCount { get; private set; }

        public bool isPlaying =>
            m_Playing && clip != null && (loop || Time.unscaledTime - m_Started < clip.length);

        public void Play()
        {
            m_Playing = true;
            m_Started = Time.unscaledTime;
            LastPlayedClip = clip;
            PlayCount++;
        }

        public void Play(ulong delay) => Play();

        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            LastPlayedClip = clip;
            PlayCount++;
        }

        public void Stop() => m_Playing = false;
        public void Pause() => m_Playing = false;
    }
}
