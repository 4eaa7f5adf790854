// Stand-in for UnityEngine animation (Unity engine): Animation, AnimationClip, AnimationState, AnimationCurve, Keyframe
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
        PingPong = 4,
        Default = 0,
        ClampForever = 8,
        Clamp = 1
    }

    public enum PlayMode
    {
        StopAll = 4
    }

    public class Motion : Object
    {
    }

    public sealed class AnimationClip : Motion
    {
        public float length { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
    }

    public sealed class AnimationState
    {
        public string name { get; internal set; }
        public AnimationClip clip { get; internal set; }
        public bool enabled { get; set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public float length => clip != null ? clip.length : 0f;
        public WrapMode wrapMode { get; set; }
    }

    /// <summary>
    /// Legacy animation player: clips are named (prefab field clipNames = "Down,Unlock" or clips = [...]); Play records the
    /// clip; a clip counts as playing for its length (scaled time, 1 s by default) unless it loops.
    /// </summary>
    public class Animation : Behaviour, IEnumerable
    {
        public AnimationClip clip;
        public WrapMode wrapMode;
        public AnimationClip[] clips = new AnimationClip[0];

        /// <summary>Comma-separated clip names (prefab convenience).</summary>
        public string clipNames;

        string m_Playing;
        float m_PlayStarted;

        /// <summary>Name of the last clip Play() started (for tests and the host).</summary>
        public string LastPlayed { get; private set; }

        /// <summary>Number of Play calls (for tests).</summary>
        public int PlayCount { get; private set; }

        AnimationClip FindClip(string name)
        {
            if (clip != null && clip.name == name) return clip;
            foreach (AnimationClip c in clips)
            {
                if (c != null && c.name == name) return c;
            }
            if (!string.IsNullOrEmpty(clipNames))
            {
                foreach (string n in clipNames.Split(','))
                {
                    if (n.Trim() == name) return new AnimationClip { name = name };
                }
            }
            return null;
        }

        public bool Play() => clip != null ? Play(clip.name) : Play(clipNames?.Split(',')[0].Trim() ?? "");

        public bool Play(PlayMode mode) => Play();

        public bool Play(string animation)
        {
            PlayCount++;
            LastPlayed = animation;
            m_Playing = animation;
            m_PlayStarted = Time.time;
            return FindClip(animation) != null || animation.Length == 0;
        }

        public bool Play(string animation, PlayMode mode) => Play(animation);

        public void Stop() => m_Playing = null;

        public void Stop(string name)
        {
            if (m_Playing == name) m_Playing = null;
        }

        public bool isPlaying => m_Playing != null && IsPlaying(m_Playing);

        public bool IsPlaying(string name)
        {
            if (m_Playing != name) return false;
            AnimationClip c = FindClip(name);
            WrapMode mode = c != null && c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode;
            if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever) return true;
            return Time.time - m_PlayStarted < (c != null ? c.length : 1f);
        }

        public AnimationState this[string name]
        {
            get
            {
                AnimationClip c = FindClip(name);
                return c == null ? null : new AnimationState { name = name, clip = c, enabled = m_Playing == name };
            }
        }

        public IEnumerator GetEnumerator()
        {
            List<AnimationState> states = new List<AnimationState>();
            foreach (AnimationClip c in clips)
            {
                if (c != null) states.Add(this[c.name]);
            }
            return states.GetEnumerator();
        }
    }

    [Serializable]
    public struct Keyframe
    {
        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
            inTangent = 0f;
            outTangent = 0f;
        }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }

        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
    }

    /// <summary>Evaluates by cubic Hermite between keys with their tangents (linear tangents give straight lines); clamps outside.</summary>
    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        public AnimationCurve()
            : this(new Keyframe[0])
        {
        }

        public int length => keys.Length;
        public Keyframe this[int index] => keys[index];

        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            Keyframe last = keys[keys.Length - 1];
            if (time >= last.time) return last.value;
            for (int i = 0; i < keys.Length - 1; i++)
            {
                Keyframe a = keys[i];
                Keyframe b = keys[i + 1];
                if (time > b.time) continue;
                float dt = b.time - a.time;
                if (dt <= 0f) return b.value;
                float t = (time - a.time) / dt;
                float t2 = t * t;
                float t3 = t2 * t;
                float h00 = 2f * t3 - 3f * t2 + 1f;
                float h10 = t3 - 2f * t2 + t;
                float h01 = -2f * t3 + 3f * t2;
                float h11 = t3 - t2;
                return h00 * a.value + h10 * dt * a.outTangent + h01 * b.value + h11 * dt * b.inTangent;
            }
            return last.value;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float tangent = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
        }

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd) =>
            new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
    }
}
