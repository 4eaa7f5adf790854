// Stand-in for the Android channel SDK (outside service): vibration, store review and analytics reports do nothing.
namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// Android SDK calls. No SDK is present, so calls are no-ops and the login state stays unset.
    /// </summary>
    public static class AllSDKManager
    {
        public static Platform PlatformId = Platform.NONE;
        public static bool haveLogin = false;

        public static void InitSDK()
        {
        }

        public static void Vibrate()
        {
        }

        public static void RequestStoreReview()
        {
        }

        public static void RewardReport(string key, string value)
        {
        }

        public static void FullScreenReport(string key, string value)
        {
        }

        public static void RewardHudongReport(string key, string value)
        {
        }

        public static void CloseRedReport()
        {
        }

        public static void SetInputField(string text)
        {
        }
    }
}
