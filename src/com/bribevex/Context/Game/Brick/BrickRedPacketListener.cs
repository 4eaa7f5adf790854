/*
 * Handles red packet callbacks. On init it fires BrickRedPackGainSignal for the main UI. On open
 * it stamps the click time, then opens the packet at once in debug builds, or otherwise only after
 * a rewarded video.
 */
using com.bribevex.Common;
using com.bribevex.ChannelSDK;
using com.bribevex.Context.UI;
using com.bribevex.SDK.RedPacket;
using UnityEngine;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// 红包回调：初始化后刷新主界面余额；开红包前先看激励视频（调试包直接开）。
    /// </summary>
    public class BrickRedPacketListener : RedPacketListener
    {
        public override void onInitSuccess()
        {
            LogManager.Log("RedPacket init success, money:", RedPacketManager.Instance.playerMoney);
            Singleton<BrickSignalManager>.Instance.ViewSignalManager.BrickRedPackGainSignal.Dispatch();
        }

        public override void onOpen()
        {
            // 记下点击时间：视频没看完时，15 秒后可再次点击（RedPacketManager.WaitOpenHandler）。
            Singleton<BrickModel>.Instance.LastClickRedOpenTime = ManagerMediator.SystemTimeManager.ServerTime;
            if (Debug.isDebugBuild)
            {
                RedPacketManager.Instance.OpenRedPacket();
                return;
            }
            if (IdiomSDKManager.isVideoReady())
            {
                // OpenRedPacket is the success callback, so the packet opens only when the video
                // reports success; a failure goes to ShowVideoFail.
                IdiomSDKManager.showVideo(RedPacketManager.Instance.OpenRedPacket, ShowVideoFail);
            }
            else
            {
                ShowVideoFail();
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("视频加载中，请稍后再试");
            }
        }

        void ShowVideoFail()
        {
            // Resets IsClickOpen and asks the SDK to reload the video. It serves both as the
            // video's fail callback and as the path taken when no video is ready.
            RedPacketManager.Instance.IsClickOpen = false;
            IdiomSDKManager.reloadVideo();
        }
    }
}
