/*
 * Listens for GuangBoColumnSignal once Init has run. On each message it writes the text into the
 * first child Text and activates its own GameObject.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.GuangBo
{
    /// <summary>
    /// 滚动公告栏：挂在UIModel.GuangBoColumn上，收到GuangBoColumnSignal后显示公告文字
    /// </summary>
    public class GuangBoColumnView : MonoBehaviour
    {
        private Text _content;

        /// <summary>
        /// 公告栏平时是隐藏的，所以由GuangBoStartCommand调用而不是Awake
        /// </summary>
        public void Init()
        {
            // The true argument includes inactive children, which is needed because the column
            // stays hidden until a message arrives.
            _content = GetComponentInChildren<Text>(true);
            Singleton<GuangBoSignalManager>.Instance.CommandSignalManager.GuangBoColumnSignal.AddListener(OnGuangBoColumn);
        }

        private void OnDestroy()
        {
            // Unsubscribes on destroy, so the singleton's signal no longer calls into a destroyed
            // view.
            Singleton<GuangBoSignalManager>.Instance.CommandSignalManager.GuangBoColumnSignal.RemoveListener(OnGuangBoColumn);
        }

        private void OnGuangBoColumn(string content)
        {
            _content.text = content;
            GameObjectHelper.SetActiveSilent(gameObject, true);
        }
    }
}
