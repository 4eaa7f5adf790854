// Stand-in for DG.Tweening.Sequence (DOTween library): a timeline of tweens and intervals that plays as one tween.
using System.Collections.Generic;

namespace DG.Tweening
{
    /// <summary>
    /// Holds tweens at positions on its own timeline (Append, Join, AppendInterval). The
    /// nested tweens are driven by the sequence only; they read their start values when the
    /// sequence first reaches them, so a yoyo loop plays them back between the same
    /// values.
    /// </summary>
    public sealed class Sequence : Tween
    {
        private readonly List<Tween> _children = new List<Tween>();
        private readonly List<float> _starts = new List<float>();
        private float _lastStart;
        private float _lastPos;
        private int _lastLoop;

        internal Sequence()
        {
            DOTween.Add(this);
        }

        internal void InsertChild(float atPosition, Tween tween)
        {
            tween.isSequenced = true;
            tween.isPlaying = false;
            _children.Add(tween);
            _starts.Add(atPosition);
            _lastStart = atPosition;
            float end = atPosition + tween.FullDuration;
            if (end > duration)
            {
                duration = end;
            }
        }

        internal void AppendChild(Tween tween) => InsertChild(duration, tween);

        internal void JoinChild(Tween tween) => InsertChild(_lastStart, tween);

        internal void AddInterval(float interval) => duration += interval;

        protected override void Render(float pos, int loop)
        {
            bool backwards = loopType == LoopType.Yoyo && loop % 2 == 1;
            if (loop != _lastLoop)
            {
                // A yoyo loop turns back at the end the previous loop reached.
                Sweep(_lastLoop % 2 == 0 ? duration : 0f);
                _lastLoop = loop;
            }
            Sweep(backwards ? duration - pos : pos);
        }

        /// <summary>Moves the timeline from its last position to `to`, updating the tweens on the way in play order.</summary>
        private void Sweep(float to)
        {
            float from = _lastPos;
            if (to >= from)
            {
                for (int i = 0; i < _children.Count && active; i++)
                {
                    float start = _starts[i];
                    float end = start + _children[i].FullDuration;
                    if (start <= to && end >= from)
                    {
                        _children[i].GotoNested(to - start < end - start ? to - start : end - start);
                    }
                }
            }
            else
            {
                for (int i = _children.Count - 1; i >= 0 && active; i--)
                {
                    float start = _starts[i];
                    float end = start + _children[i].FullDuration;
                    if (start <= from && end >= to)
                    {
                        _children[i].GotoNested(to - start < end - start ? to - start : end - start);
                    }
                }
            }
            _lastPos = to;
        }
    }
}
