/*
 * Restart panel: on show it places a native ad at offset -240. Its restart action resets the model
 * and restarts the game, then closes the panel through a rewarded video. The video's success
 * callback closes the panel and reports the reward. Hiding re-arms the red package check and
 * replaces any native ad on screen.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.Http;
using com.bribevex.Context.UI;
using UnityEngine;
using com.bribevex.ChannelSDK;
using UnityEngine.UI;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Brick
{
    public class BrickRestartUIView : BrickBaseUIView
    {
        [AutoUIInject("Panel/Close")] public EventTriggerListener Quit;
        [AutoUIInject("Bg")] public EventTriggerListener Bg;
        [AutoUIInject("Panel/Start")] public EventTriggerListener StartGame;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Model.ShowNative(-240);
        }

        private void Update()
        {
        }

        public void RestartVideoEvent()
        {
            // Model and game are reset before the video runs, so the restart takes effect even
            // when the video fails or is not ready.
            Model.ResetData();
            SingletonMonoBehaviour<BrickManager>.Instance.GameRestart();
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            // Debug builds skip the ad and take the success path at once.
            if (Debug.isDebugBuild)
            {
                ShowVideoSuccess();
                return;
            }

            // With no ready video the panel stays open and only a reload is requested.
            if (IdiomSDKManager.isVideoReady())
                IdiomSDKManager.showVideo(ShowVideoSuccess, ShowVideoFail);
            else
                IdiomSDKManager.reloadVideo();
        }

        public void ShowVideoSuccess()
        {
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            AllSDKManager.RewardReport("rewardSuccess", "refresh");
        }

        public void ShowVideoFail()
        {
        
        }

        protected override void OnHide()
        {
            base.OnHide();
            Model.RestartCheckRedPackageTime();
            Model.IsNeedShowNative = false;
            if (IdiomSDKManager.isShowNative)
            {
                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
            }
        }
    }
}
