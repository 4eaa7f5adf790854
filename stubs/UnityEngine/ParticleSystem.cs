// Stand-in for UnityEngine.ParticleSystem (Unity engine): Play calls and the main module's start colour, no particles
namespace UnityEngine
{
    /// <summary>Play is counted; main (a struct like Unity's) writes its start colour back to the system.</summary>
    public class ParticleSystem : Component
    {
        internal MinMaxGradient m_StartColor = new MinMaxGradient(Color.white);

        /// <summary>Number of Play() calls (for tests).</summary>
        public int PlayCount { get; private set; }

        public MainModule main => new MainModule(this);

        public void Play() => Play(true);

        public void Play(bool withChildren)
        {
            PlayCount++;
            if (withChildren)
            {
                foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
                {
                    if (!ReferenceEquals(p, this)) p.Play(false);
                }
            }
        }

        public void Stop()
        {
        }

        public struct MainModule
        {
            readonly ParticleSystem m_System;

            internal MainModule(ParticleSystem system)
            {
                m_System = system;
            }

            public MinMaxGradient startColor { get { return m_System.m_StartColor; } set { m_System.m_StartColor = value; } }
        }

        public struct MinMaxGradient
        {
            public MinMaxGradient(Color color)
            {
                this.color = color;
            }

            public Color color { get; set; }

            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }
    }
}
