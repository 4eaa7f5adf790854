// Stand-in for UnityEngine animation (Unity engine): Animation, AnimationCurve, Keyframe
using System;

namespace UnityEngine
{
    /// <summary>Legacy animation player: Play and Stop are recorded, nothing is animated.</summary>
    public class Animation : Behaviour
    {
        /// <summary>Number of Play calls (for tests).</summary>
        public int PlayCount { get; private set; }

        /// <summary>
        /// Only counts the call and always returns true. Unity's Play starts the default clip and
        /// returns false when there is none.
        /// </summary>
        public bool Play()
        {
            PlayCount++;
            return true;
        }

        /// <summary>
        /// The clip name is ignored here, whereas Unity plays the named clip and returns false if
        /// no such clip exists.
        /// </summary>
        public bool Play(string animation) => Play();

        /// <summary>
        /// Empty in this stub, whereas Unity's Stop stops every playing animation.
        /// </summary>
        public void Stop()
        {
        }
    }

    [Serializable]
    public struct Keyframe
    {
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

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd) =>
            new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
    }
}
