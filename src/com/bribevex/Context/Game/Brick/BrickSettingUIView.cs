/*
 * View for the settings panel. On show it places a native ad at offset -120 and syncs the sound
 * and vibration indicators with the saved system record; its mediator keeps them in step on each
 * toggle. Restart resets the model and restarts the game, then closes the panel when a rewarded
 * video succeeds, and debug builds skip the video. Hiding re-arms the red package check and swaps
 * out any native ad that is showing.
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
    public class BrickSettingUIView : BrickBaseUIView
    {
        [AutoUIInject("Panel/close")] public EventTriggerListener Quit;
        [AutoUIInject("Bg")] public EventTriggerListener Bg;
        [AutoUIInject("Panel/ZhenDong")] public EventTriggerListener ZhenDong;
        [AutoUIInject("Panel/ZhenDong/Open")] public GameObject ZhenDongOpen;
        [AutoUIInject("Panel/ZhenDong/Close")] public GameObject ZhenDongClose;
        [AutoUIInject("Panel/Music")] public EventTriggerListener Music;
        [AutoUIInject("Panel/Music/Close")] public GameObject MusicClose;
        [AutoUIInject("Panel/Music/Open")] public GameObject MusicOpen;
        [AutoUIInject("Panel/Line/Player")] public EventTriggerListener Player;
        [AutoUIInject("Panel/Line/Private")] public EventTriggerListener Private;
        [AutoUIInject("Panel/Restart")] public EventTriggerListener Restart;
        private string _url = "http://cdn.notice-host.example/notice/notice.html";

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Model.ShowNative(-120);
            // Exactly one of each open/closed pair is active, set from the saved flags.
            MusicClose.SetActiveSilent(!ManagerMediator.GameRecord.System.IsSoundEffectOn);
            MusicOpen.SetActiveSilent(ManagerMediator.GameRecord.System.IsSoundEffectOn);
            ZhenDongClose.SetActiveSilent(!ManagerMediator.GameRecord.System.IsShakeEffectOn);
            ZhenDongOpen.SetActiveSilent(ManagerMediator.GameRecord.System.IsShakeEffectOn);
        }

        protected override void OnHide()
        {
            base.OnHide();
            Model.RestartCheckRedPackageTime();
            Model.IsNeedShowNative = false;
            // A native ad still on screen is cleared and a new one loaded, so the next panel
            // starts with a new ad.
            if (IdiomSDKManager.isShowNative)
            {
                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
            }
        }

        public void RestartVideoEvent()
        {
            // Reset and restart happen before the video, so they take effect even if the video
            // fails or is not ready.
            Model.ResetData();
            SingletonMonoBehaviour<BrickManager>.Instance.GameRestart();
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            if (Debug.isDebugBuild)
            {
                ShowVideoSuccess();
                return;
            }

            // Without a ready video the panel stays open and only a reload is requested.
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

        public void OpenUrl()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            Application.OpenURL(_url);
        }
    }
}
