// Stand-in for DG.Tweening.TweenSettingsExtensions and TweenExtensions (DOTween library): chained settings, sequence building, play and pause.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            return t;
        }

        /// <summary>Waits delay seconds before the tween starts (and before it reads its start value).</summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        /// <summary>Adds t at the end of the sequence.</summary>
        public static Sequence Append(this Sequence s, Tween t)
        {
            s.AppendChild(t);
            return s;
        }

        /// <summary>Adds t at the start position of the tween appended or inserted last.</summary>
        public static Sequence Join(this Sequence s, Tween t)
        {
            s.JoinChild(t);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.AddInterval(interval);
            return s;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Resumes a paused tween.</summary>
        public static T Play<T>(this T t) where T : Tween
        {
            if (t.active && !t.isSequenced)
            {
                t.isPlaying = true;
            }
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t.active && !t.isSequenced)
            {
                t.isPlaying = false;
            }
            return t;
        }
    }
}
