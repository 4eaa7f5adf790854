// Stand-in for the TuoKe ad SDK (outside service): callbacks are ignored.
namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// TuoKe ad callbacks. No SDK is present.
    /// </summary>
    public static class TuoKeADManager
    {
        public static void callbackHandler(string key, string value)
        {
        }
    }
}
