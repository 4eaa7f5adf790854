// Stand-in for DG.Tweening.Core.Easing.EaseManager (DOTween library): the easing formulas (Robert Penner's equations).
using System;

namespace DG.Tweening.Core.Easing
{
    /// <summary>Maps elapsed time to eased progress (0 at the start, 1 at the end).</summary>
    public static class EaseManager
    {
        private const float PiOver2 = (float)(Math.PI * 0.5);
        /// <summary>
        /// Fixed overshoot for InBack and OutBack here, while DOTween takes it per tween (default
        /// 1.70158) through its SetEase overload.
        /// </summary>
        private const float Overshoot = 1.70158f;

        public static float Evaluate(Ease easeType, float time, float duration)
        {
            if (duration <= 0f)
            {
                return 1f;
            }
            float t = time / duration;
            switch (easeType)
            {
                case Ease.InSine:
                    return 1f - (float)Math.Cos(t * PiOver2);
                case Ease.OutQuad:
                    return -t * (t - 2f);
                case Ease.OutQuint:
                    t -= 1f;
                    return t * t * t * t * t + 1f;
                case Ease.InBack:
                    return t * t * ((Overshoot + 1f) * t - Overshoot);
                case Ease.OutBack:
                    t -= 1f;
                    return t * t * ((Overshoot + 1f) * t + Overshoot) + 1f;
                default:
                    return t;
            }
        }
    }
}
