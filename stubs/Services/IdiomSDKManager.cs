// Stand-in for the ad SDK (outside service): a rewarded video is always ready and counts as watched at once; no interstitial or banner is ready.
using System;

namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// Ad calls. No ad network is present: a rewarded video is ready and calls its ok action at once,
    /// as a watched video would; interstitials and banners are never ready, an interstitial calls its
    /// close action.
    /// </summary>
    public static class IdiomSDKManager
    {
        /// <summary>
        /// Switch: while true a rewarded video is ready and showVideo calls its ok action; a test of a
        /// no-video branch sets it false with its own call and puts it back.
        /// </summary>
        public static bool VideoReady = true;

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
