// Stand-in for the iOS channel SDK (outside service): never initialised, no login.
namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// iOS SDK state. No SDK is present, so it keeps its defaults.
    /// </summary>
    public static class AllIOSSDKManager
    {
        public static IOSPlatform PlatformId;
        public static bool haveLogin = false;
        public static bool IsInit = false;
    }
}
