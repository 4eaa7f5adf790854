/*
 * Declares what an ad channel implementation must provide for rewarded video, banner, interstitial
 * and native ads. Each kind has load and show calls, a readiness query and a way to clear or
 * remove it. Video display reports its outcome through a success or a fail action, and the
 * interstitial and native loaders can take an action to run on success.
 */
using System;

namespace com.bribevex.ChannelSDK
{
    //此接口用于定义广告管理类
    public interface IADSDKManager
    {
        void InitSDK();
        void loadVideo();
        void showVideo(Action successfunc, Action failfunc);
        bool isVideoReady();
        void cleanVideoAD();

        void loadBannerAd();
        void showBannerAdRect();
        void showBannerAd();
        void removeBannerAd();
        void hideBannerAd();
        void reshowBannerAd();
        bool readyBannerAd();

        // Interstitial
        void loadInterstitialAd(Action loadsuccess);
        void showInterstitialAd(Action showsuccess);
        bool readyInterstitialAd();

        // Native
        void loadNative();
        void loadNative(Action loadsuccess);

        void showNative();
        /// <summary>
        /// Besides this int posy overload, native placement can also be chosen with the Down, Top
        /// and Middle variants.
        /// </summary>
        void showNative(int posy);
        void showNativeDown();
        void showNativeTop();
        void showNativeMiddle();
        bool readyNative();

        void cleanNative();
    }
}
