// Stand-in for DG.Tweening.Tween and DG.Tweening.Tweener (DOTween library): a tween that really progresses with frame time.
using System;
using DG.Tweening.Core.Easing;

namespace DG.Tweening
{
    /// <summary>
    /// Base of tweeners and sequences. A tween created outside a sequence plays at once and is
    /// advanced by DOTween.Tick; it is killed when it completes, when its target
    /// (a UnityEngine.Object) is destroyed, or when its getter/setter throws (DOTween's safe mode).
    /// </summary>
    public abstract class Tween
    {
        internal object target;
        internal float delay;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease easeType;
        internal TweenCallback onComplete;
        internal bool isPlaying = true;
        internal bool active = true;
        internal bool isSequenced;
        internal bool isComplete;
        internal bool startupDone;
        internal float elapsed;

        /// <summary>Delay plus every loop; infinite when the loops are infinite.</summary>
        internal float FullDuration => loops < 0 ? float.PositiveInfinity : delay + duration * loops;

        /// <summary>Captures the start values; called once, when the tween first runs after its delay.</summary>
        protected virtual void Startup()
        {
        }

        /// <summary>Shows the tween at position pos (0..duration) of loop number loop.</summary>
        protected abstract void Render(float pos, int loop);

        /// <summary>Moves the tween to time (its delay included); returns true when that is its end.</summary>
        internal bool Goto(float time)
        {
            if (time < delay)
            {
                // Rewound before its start (a sequence going back): show the start values again.
                isComplete = false;
                if (startupDone)
                {
                    Render(0f, 0);
                }
                return false;
            }
            if (!startupDone)
            {
                startupDone = true;
                Startup();
            }
            float t = time - delay;
            int loop;
            float pos;
            bool done = false;
            if (duration <= 0f)
            {
                loop = loops < 0 ? 0 : loops - 1;
                pos = 0f;
                done = loops >= 0;
            }
            else
            {
                loop = (int)(t / duration);
                pos = t - loop * duration;
                if (loops >= 0 && loop >= loops)
                {
                    loop = loops - 1;
                    pos = duration;
                    done = true;
                }
            }
            if (!done)
            {
                isComplete = false;
            }
            if (active)
            {
                Render(pos, loop);
            }
            return done;
        }

        /// <summary>Advances a playing root tween by dt; returns false once it is dead.</summary>
        internal bool Update(float dt)
        {
            if (!active)
            {
                return false;
            }
            if (!isPlaying)
            {
                return true;
            }
            elapsed += dt;
            bool done;
            try
            {
                done = Goto(elapsed);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning("DOTween: a tween was killed because it failed to update: " + e.Message);
                Kill();
                return false;
            }
            if (!active)
            {
                return false;
            }
            if (done)
            {
                Finish();
                return false;
            }
            return true;
        }

        private void Finish()
        {
            isComplete = true;
            isPlaying = false;
            Invoke(onComplete);
            Kill();
        }

        /// <summary>True when the target is a destroyed UnityEngine.Object.</summary>
        internal bool TargetDestroyed()
        {
            return target is UnityEngine.Object obj && obj == null;
        }

        /// <summary>Child of a sequence: moves to time and fires OnComplete when it reaches its end.</summary>
        internal void GotoNested(float time)
        {
            if (!active)
            {
                return;
            }
            bool wasComplete = isComplete;
            bool done = Goto(time);
            if (done && !wasComplete)
            {
                isComplete = true;
                Invoke(onComplete);
            }
        }

        /// <summary>Stops the tween for good.</summary>
        internal void Kill()
        {
            active = false;
            isPlaying = false;
        }

        internal static void Invoke(TweenCallback callback)
        {
            if (callback == null)
            {
                return;
            }
            try
            {
                callback();
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
            }
        }
    }

    /// <summary>A tween of one value from its start (read when it starts) to an end value.</summary>
    public class Tweener : Tween
    {
        private readonly Action _startup;
        private readonly Action<float> _apply;

        /// <summary>startup reads the start value; apply sets the value for an eased progress (0 start, 1 end, beyond for overshoot).</summary>
        internal Tweener(object target, float duration, Action startup, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            easeType = DOTween.defaultEaseType;
            _startup = startup;
            _apply = apply;
            DOTween.Add(this);
        }

        protected override void Startup()
        {
            if (TargetDestroyed())
            {
                return;
            }
            _startup();
        }

        protected override void Render(float pos, int loop)
        {
            if (TargetDestroyed())
            {
                Kill();
                return;
            }
            bool backwards = loopType == LoopType.Yoyo && loop % 2 == 1;
            _apply(EaseManager.Evaluate(easeType, backwards ? duration - pos : pos, duration));
        }
    }
}
