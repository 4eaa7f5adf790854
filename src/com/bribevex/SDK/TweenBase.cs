/*
 * Component that uses DOTween to interpolate one property of its own object between From and To.
 * DOTween drives a progress value from 0 to 1, and Apply writes the mapped vector. Every Play or
 * Stop increments _playId, and each tween's callbacks compare their captured id to it, so a newer
 * play or a Stop silences older tweens without killing them. OnStop fires only for a play that
 * completes while it is still current.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 动效基类：在 Delay 秒后用 Duration 秒把 ActingType 指定的属性从 From 变到 To（反向则从 To 到 From），
    /// 结束时调用 OnStop。
    /// </summary>
    public class TweenBase : MonoBehaviour
    {
        public ActingType ActingType;
        public Vector3 From;
        public Vector3 To;
        public float Duration;
        public float Delay;
        public Ease Ease = Ease.Linear;

        /// <summary>
        /// 播放结束回调
        /// </summary>
        public Action OnStop { private get; set; }

        /// <summary>
        /// 总时长（延迟 + 播放）
        /// </summary>
        public float TotalTime
        {
            get { return Delay + Duration; }
        }

        /// <summary>
        /// 每次播放或停止加一，旧的播放据此失效
        /// </summary>
        private int _playId;

        public void PerformActing()
        {
            Play(From, To);
        }

        public void PerformReverseActing()
        {
            Play(To, From);
        }

        /// <summary>
        /// 停止当前播放，不调用 OnStop
        /// </summary>
        public void Stop()
        {
            ++_playId;
        }

        private void Play(Vector3 from, Vector3 to)
        {
            var playId = ++_playId;
            var progress = 0f;
            // Applied at once, before Delay elapses, so the object snaps to the start value for
            // the length of the delay.
            Apply(from);
            DOTween.To(() => progress, value =>
                {
                    progress = value;
                    // this != null uses Unity's check, so the tween of a destroyed component stops
                    // writing.
                    if (playId == _playId && this != null)
                    {
                        // Maps the eased value linearly: from (0,0,0) to (100,0,0), a value of
                        // 0.25 gives (25,0,0); eases that overshoot push the value past the end.
                        Apply(from + (to - from) * value);
                    }
                }, 1f, Duration).SetEase(Ease).SetDelay(Delay).OnComplete(() =>
                {
                    if (playId != _playId || this == null)
                    {
                        return;
                    }
                    Apply(to);
                    if (null != OnStop)
                    {
                        OnStop();
                    }
                });
        }

        private void Apply(Vector3 value)
        {
            switch (ActingType)
            {
                case ActingType.Position:
                    transform.position = value;
                    break;
                case ActingType.RectPosition:
                    transform.localPosition = value;
                    break;
                case ActingType.Scale:
                    transform.localScale = value;
                    break;
                case ActingType.Rotation:
                    // Euler angles interpolate per component, so 350 to 10 passes through 180
                    // rather than taking the short way.
                    transform.localEulerAngles = value;
                    break;
                case ActingType.Alpha:
                    // Adds a CanvasGroup on first use; only x of the vector is used, as for
                    // ImageFill.
                    GameObjectHelper.TouchComponent<CanvasGroup>(gameObject).alpha = value.x;
                    break;
                case ActingType.ImageFill:
                    GetComponent<Image>().fillAmount = value.x;
                    break;
            }
        }

        /// <summary>
        /// 把物体从 from 移到 to（世界坐标），结束时调用 onComplete；onStart 在开始移动前调用。
        /// </summary>
        public static void DoPositionActing(GameObject go, Vector3 from, Vector3 to, float duration, Ease ease, float delay, Action onComplete, Action onStart = null)
        {
            go.transform.position = from;
            if (null != onStart)
            {
                onStart();
            }
            // Not tied to _playId, so Stop does not affect it; onComplete must be non-null because
            // the lambda calls it directly.
            go.transform.DOMove(to, duration).SetEase(ease).SetDelay(delay).OnComplete(() => onComplete());
        }
    }
}
