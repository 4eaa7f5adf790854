/*
 * Shows a list built by BrickScrollView inside the List transform. The scroll view is built once,
 * on the first show, and then kept, so every later show only refreshes it.
 */
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// 个性化（球皮肤）界面：列表显示6种球，点击已拥有的球即切换
    /// </summary>
    public class BrickGeXingHuaUIView : BrickBaseUIView
    {
        [AutoUIInject("Panel/List")] public Transform List;
        [AutoUIInject("Panel/Close")] public EventTriggerListener Close;

        private BrickScrollView _scrollView;

        /// <summary>
        /// 第一次显示时创建列表，之后（缓存的界面再次显示）只刷新
        /// </summary>
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            if (_scrollView == null)
            {
                // The scroll view is created, registered and then initialized with this view, in
                // that order. It stays null until the first show, so RefreshBall only works once
                // the view has been shown at least once.
                _scrollView = new BrickScrollView(List, null);
                _scrollView.OnRegister();
                _scrollView.Init(this);
            }
            else
            {
                RefreshBall();
            }
        }

        public void RefreshBall()
        {
            _scrollView.RefreshAll();
        }
    }
}
