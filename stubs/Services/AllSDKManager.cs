// Stand-in for the Android channel SDK (outside service): vibration prints a line; store review does nothing; analytics reports are only listed.
using System.Collections.Generic;

namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// Android SDK calls. No SDK is present: the device vibration is a printed line, other calls are no-ops and the login state stays unset.
    /// </summary>
    public static class AllSDKManager
    {
        public static Platform PlatformId = Platform.NONE;
        public static bool haveLogin = false;

        /// <summary>
        /// Host/test API: the reports sent so far, as "Method key value".
        /// </summary>
        public static readonly List<string> Reports = new List<string>();

        public static void InitSDK()
        {
        }

        public static void Vibrate()
        {
            UnityEngine.Debug.Log("AllSDKManager.Vibrate");
        }

        public static void RequestStoreReview()
        {
        }

        public static void RewardReport(string key, string value)
        {
            Reports.Add("RewardReport " + key + " " + value);
        }

        public static void FullScreenReport(string key, string value)
        {
            Reports.Add("FullScreenReport " + key + " " + value);
        }

        public static void RewardHudongReport(string key, string value)
        {
            Reports.Add("RewardHudongReport " + key + " " + value);
        }

        public static void CloseRedReport()
        {
        }

        public static void SetInputField(string text)
        {
        }
    }
}
