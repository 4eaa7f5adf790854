/*
 * Drives every TweenBase on this object and its descendants, inactive ones included, as one unit:
 * forward, backward or stopped.
 */
using System;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 动效组：一起播放自身及子节点上的所有 TweenBase。
    /// </summary>
    public class TweenGroup : MonoBehaviour
    {
        public UIActorGroupType UiActorGroupType;

        /// <summary>
        /// 组内最长的动效时长
        /// </summary>
        public float TimeInSeconds
        {
            get
            {
                var result = 0f;
                foreach (var tween in GetComponentsInChildren<TweenBase>(true))
                {
                    // Takes the largest Delay + Duration rather than the sum, because all tweens
                    // start together: tweens of 0.2 + 0.5 and 0 + 0.6 give 0.7, and a group with
                    // none gives 0.
                    result = Math.Max(result, tween.TotalTime);
                }
                return result;
            }
        }

        public void Play(bool isReverse)
        {
            foreach (var tween in GetComponentsInChildren<TweenBase>(true))
            {
                if (isReverse)
                {
                    tween.PerformReverseActing();
                }
                else
                {
                    tween.PerformActing();
                }
            }
        }

        public void StopPlay()
        {
            foreach (var tween in GetComponentsInChildren<TweenBase>(true))
            {
                // Stop skips OnStop, so callers of the group receive no completion.
                tween.Stop();
            }
        }
    }
}
