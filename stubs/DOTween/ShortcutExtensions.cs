// Stand-in for DG.Tweening.ShortcutExtensions (DOTween library): the Transform tween shortcuts (DOMove, DOLocalMoveY, DORotate, DOScale).
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Each shortcut reads its start value when the tween starts and tweens to the end value.</summary>
    public static class ShortcutExtensions
    {
        /// <summary>Tweens the world position.</summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return new Tweener(target, duration, () => start = target.position, e => target.position = start + (endValue - start) * e);
        }

        /// <summary>Tweens only the local y; x and z stay as they are.</summary>
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float start = 0f;
            return new Tweener(target, duration, () => start = target.localPosition.y, e =>
            {
                Vector3 position = target.localPosition;
                position.y = start + (endValue - start) * e;
                target.localPosition = position;
            });
        }

        /// <summary>Tweens the world rotation to the euler angles endValue (see RotateMode).</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion startRotation = Quaternion.identity;
            Vector3 startEuler = Vector3.zero;
            Vector3 change = Vector3.zero;
            return new Tweener(target, duration, () =>
            {
                startRotation = target.rotation;
                startEuler = startRotation.eulerAngles;
                change = mode == RotateMode.Fast
                    ? new Vector3(
                        Mathf.DeltaAngle(startEuler.x, endValue.x),
                        Mathf.DeltaAngle(startEuler.y, endValue.y),
                        Mathf.DeltaAngle(startEuler.z, endValue.z))
                    : endValue;
            }, e =>
            {
                target.rotation = mode == RotateMode.LocalAxisAdd
                    ? startRotation * Quaternion.Euler(change * e)
                    : Quaternion.Euler(startEuler + change * e);
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return new Tweener(target, duration, () => start = target.localScale, e => target.localScale = start + (endValue - start) * e);
        }
    }
}
