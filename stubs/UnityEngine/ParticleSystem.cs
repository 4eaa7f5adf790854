// Stand-in for UnityEngine.ParticleSystem (Unity engine): play state and main-module settings, no particles
namespace UnityEngine
{
    /// <summary>Play/Stop/Clear are recorded; main (a struct like Unity's) writes its settings back to the system.</summary>
    public class ParticleSystem : Component
    {
        internal MinMaxGradient m_StartColor = new MinMaxGradient(Color.white);
        internal float m_Duration = 5f;
        internal bool m_Loop = true;
        internal bool m_PlayOnAwake = true;
        bool m_Playing;
        bool m_Paused;

        /// <summary>Number of Play() calls (for tests).</summary>
        public int PlayCount { get; private set; }

        public MainModule main => new MainModule(this);
        public bool isPlaying => m_Playing && !m_Paused;
        public float time { get; set; }

        public void Play() => Play(true);

        public void Play(bool withChildren)
        {
            m_Playing = true;
            m_Paused = false;
            PlayCount++;
            if (withChildren) ForChildren(p => p.Play(false));
        }

        public void Stop() => Stop(true);

        public void Stop(bool withChildren)
        {
            m_Playing = false;
            m_Paused = false;
            if (withChildren) ForChildren(p => p.Stop(false));
        }

        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) => Stop(withChildren);

        public void Pause() => m_Paused = true;
        public void Pause(bool withChildren) => m_Paused = true;

        public void Clear()
        {
        }

        public void Clear(bool withChildren)
        {
        }

        void ForChildren(System.Action<ParticleSystem> action)
        {
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
            {
                if (!ReferenceEquals(p, this)) action(p);
            }
        }

        public struct MainModule
        {
            readonly ParticleSystem m_System;

            internal MainModule(ParticleSystem system)
            {
                m_System = system;
            }

            public MinMaxGradient startColor { get { return m_System.m_StartColor; } set { m_System.m_StartColor = value; } }
            public float duration { get { return m_System.m_Duration; } set { m_System.m_Duration = value; } }
            public bool loop { get { return m_System.m_Loop; } set { m_System.m_Loop = value; } }
            public bool playOnAwake { get { return m_System.m_PlayOnAwake; } set { m_System.m_PlayOnAwake = value; } }
        }

        public struct MinMaxGradient
        {
            public MinMaxGradient(Color color)
            {
                mode = ParticleSystemGradientMode.Color;
                this.color = color;
                colorMin = color;
                colorMax = color;
            }

            public MinMaxGradient(Color min, Color max)
            {
                mode = ParticleSystemGradientMode.TwoColors;
                color = max;
                colorMin = min;
                colorMax = max;
            }

            public ParticleSystemGradientMode mode { get; set; }
            public Color color { get; set; }
            public Color colorMin { get; set; }
            public Color colorMax { get; set; }

            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }

        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant)
            {
                this.constant = constant;
                constantMin = constant;
                constantMax = constant;
            }

            public MinMaxCurve(float min, float max)
            {
                constant = max;
                constantMin = min;
                constantMax = max;
            }

            public float constant { get; set; }
            public float constantMin { get; set; }
            public float constantMax { get; set; }

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }
    }

    public enum ParticleSystemStopBehavior
    {
        StopEmitting = 1
    }

    public enum ParticleSystemGradientMode
    {
        Color = 0,
        TwoColors = 2,
        RandomColor = 4
    }
}
