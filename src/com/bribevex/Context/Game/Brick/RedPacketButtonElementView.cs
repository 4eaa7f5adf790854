/*
 * Drives the red packet button. Init binds the click and builds a looping shake tween once.
 * Refresh shows the Icon child only while RedPacketManager reports red cash, and plays the shake
 * only when the parameter allows animation.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK.UI;
using DG.Tweening;
using UnityEngine;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// 主界面红包按钮：有红包时显示图标（可摇晃），点击打开领取红包弹窗
    /// </summary>
    public class RedPacketButtonElementView : MonoBehaviour
    {
        private Transform _icon;
        private Sequence _shake;

        /// <summary>
        /// 只在第一次调用时绑定点击和创建摇晃动画
        /// </summary>
        public void Init()
        {
            // _shake doubles as the already-initialized flag, which lets Refresh call Init every
            // time.
            if (_shake != null)
            {
                return;
            }
            _icon = transform.Find("Icon");
            GetComponent<EventTriggerListener>().OnClickDelegate = (go, data) =>
            {
                if (RedPacketManager.Instance.isHaveRedCash)
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    RedPacketManager.Instance.GetADHandler(true);
                }
            };
            _shake = DOTween.Sequence();
            // One shake tilts to 15 degrees in 0.1 s, swings to -15 in 0.2 s, returns to 0 in 0.1
            // s and rests for 1 s. A loop count of -1 repeats forever in Yoyo mode, so every other
            // pass plays backward. The tween starts paused.
            _shake.Append(_icon.DORotate(new Vector3(0, 0, 15), 0.1f));
            _shake.Append(_icon.DORotate(new Vector3(0, 0, -15), 0.2f));
            _shake.Append(_icon.DORotate(Vector3.zero, 0.1f));
            _shake.AppendInterval(1);
            _shake.SetLoops(-1, LoopType.Yoyo);
            _shake.Pause();
        }

        public void Refresh(RedPacketButtonParameter param)
        {
            Init();
            bool isHave = RedPacketManager.Instance.isHaveRedCash;
            GameObjectHelper.SetActiveSilent(_icon.gameObject, isHave);
            if (isHave && param.IsCanPlayRedPacketAnimation)
            {
                _shake.Play();
            }
            else
            {
                _shake.Pause();
                // Pausing leaves the icon at whatever angle it had reached, so the rotation is
                // reset to upright.
                _icon.localEulerAngles = Vector3.zero;
            }
        }
    }
}
