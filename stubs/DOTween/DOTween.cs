// Stand-in for DG.Tweening.DOTween (DOTween library): creates tweens and runs every live tween once a frame.
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// The tween runner. As in DOTween, the first tween creates a "[DOTween]" GameObject
    /// (DontDestroyOnLoad) whose DOTweenComponent.Update calls Tick(Time.deltaTime) every frame,
    /// so tweens follow scaled time (Time.timeScale 0 freezes them). When that object is gone
    /// (PlayerLoop.Reset), the old tweens are dropped and the next tween makes a new one.
    /// </summary>
    public static class DOTween
    {
        /// <summary>Ease of new tweeners (sequences start Linear).</summary>
        public static Ease defaultEaseType = Ease.OutQuad;

        private static List<Tween> _tweens = new List<Tween>();
        private static bool _ticking;

        private static DOTweenComponent _runner;

        internal static void Add(Tween tween)
        {
            if (_runner == null)
            {
                if (!ReferenceEquals(_runner, null))
                {
                    // The scene was reset: its tweens go with it.
                    _tweens = new List<Tween>();
                }
                GameObject go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                _runner = go.AddComponent<DOTweenComponent>();
            }
            _tweens.Add(tween);
        }

        /// <summary>An empty sequence, playing; fill it with Append/Join/AppendInterval.</summary>
        public static Sequence Sequence()
        {
            return new Sequence();
        }

        /// <summary>Tweens a float reached through getter/setter from its value at start to endValue.</summary>
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = 0f;
            return new Tweener(null, duration, () => start = getter(), e => setter(start + (endValue - start) * e));
        }

        /// <summary>Advances every playing tween by dt seconds; completed and killed tweens are dropped. Called by the runner each frame.</summary>
        public static void Tick(float dt)
        {
            if (_ticking)
            {
                return;
            }
            _ticking = true;
            List<Tween> current = _tweens;
            _tweens = new List<Tween>(current.Count);
            int i = 0;
            try
            {
                for (; i < current.Count; i++)
                {
                    Tween tween = current[i];
                    if (!tween.isSequenced && tween.Update(dt))
                    {
                        _tweens.Add(tween);
                    }
                }
            }
            finally
            {
                for (i++; i < current.Count; i++)
                {
                    _tweens.Add(current[i]);
                }
                _ticking = false;
            }
        }
    }
}
