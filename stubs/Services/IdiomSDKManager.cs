// Stand-in for the ad SDK (outside service): no ad is ever ready; videos fail, interstitials close at once.
using System;

namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// Ad calls. No ad network is present: nothing is ready, a rewarded video calls its fail action,
    /// an interstitial calls its close action. Tests may set VideoReady to make videos succeed.
    /// </summary>
    public static class IdiomSDKManager
    {
        /// <summary>
        /// Test-only switch: when true a rewarded video is ready and showVideo calls its ok action.
        /// </summary>
        public static bool VideoReady = false;

        public static bool isShowNative { get; set; } = false;

        public static bool isVideoReady()
        {
            return VideoReady;
        }

        public static void showVideo(Action ok, Action fail)
        {
            if (VideoReady)
            {
                ok?.Invoke();
            }
            else
            {
                fail?.Invoke();
            }
        }

        public static void reloadVideo()
        {
        }

        public static bool readyInterstitialAd()
        {
            return false;
        }

        public static void showInterstitialAd(Action onClose)
        {
            onClose?.Invoke();
        }

        public static void showInterstitalAdNow()
        {
        }

        public static void loadInterstitialAd(Action loaded)
        {
        }

        public static bool readyBannerAd()
        {
            return false;
        }

        public static void reshowBannerAd()
        {
        }

        public static void loadBannerAd()
        {
        }

        public static void cleanNative()
        {
        }

        public static void loadNative()
        {
        }
    }
}
