// Stand-in for UnityEngine audio (Unity engine): AudioClip, AudioSource; calls recorded, no sound
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;

        /// <summary>The last clip started by Play or PlayOneShot, and how many were started (for tests).</summary>
        public AudioClip LastPlayedClip { get; private set; }
        public int PlayCount { get; private set; }

        public void Play()
        {
            LastPlayedClip = clip;
            PlayCount++;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            LastPlayedClip = clip;
            PlayCount++;
        }

        public void Stop()
        {
        }
    }
}
