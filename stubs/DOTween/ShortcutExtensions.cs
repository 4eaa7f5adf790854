// Stand-in for DG.Tweening.ShortcutExtensions (DOTween library): the Transform tween shortcuts (DOMove, DOLocalMoveY, DORotate, DOScale).
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Each shortcut reads its start value when the tween starts and tweens to the end value.</summary>
    public static class ShortcutExtensions
    {
        /// <summary>Tweens the world position.</summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = Vector3.zero;
            return new Tweener(target, duration, () => start = target.position, e => target.position = start + (endValue - start) * e);
        }

        /// <summary>Tweens only the local y; x and z stay as they are.</summary>
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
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
            return Rotate(target, endValue, duration, mode, false);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return new Tweener(target, duration, () => start = target.localScale, e => target.localScale = start + (endValue - start) * e);
        }

        private static Tweener Rotate(Transform target, Vector3 endValue, float duration, RotateMode mode, bool local)
        {
            Quaternion startRotation = Quaternion.identity;
            Vector3 startEuler = Vector3.zero;
            Vector3 change = Vector3.zero;
            return new Tweener(target, duration, () =>
            {
                startRotation = local ? target.localRotation : target.rotation;
                startEuler = startRotation.eulerAngles;
                switch (mode)
                {
                    case RotateMode.Fast:
                        change = new Vector3(
                            Mathf.DeltaAngle(startEuler.x, endValue.x),
                            Mathf.DeltaAngle(startEuler.y, endValue.y),
                            Mathf.DeltaAngle(startEuler.z, endValue.z));
                        break;
                    case RotateMode.FastBeyond360:
                        change = endValue - startEuler;
                        break;
                    default:
                        change = endValue;
                        break;
                }
            }, e =>
            {
                Quaternion rotation;
                switch (mode)
                {
                    case RotateMode.LocalAxisAdd:
                        rotation = startRotation * Quaternion.Euler(change * e);
                        break;
                    case RotateMode.WorldAxisAdd:
                        rotation = Quaternion.Euler(change * e) * startRotation;
                        break;
                    default:
                        rotation = Quaternion.Euler(startEuler + change * e);
                        break;
                }
                if (local)
                {
                    target.localRotation = rotation;
                }
                else
                {
                    target.rotation = rotation;
                }
            });
        }
    }
}
