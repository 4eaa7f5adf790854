// Stand-in for the FeiDou channel/login SDK (outside service): every call ends at once; registration fails.
using System;
using System.Collections;

namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// FeiDou channel calls. No channel server is reachable, so they finish at once and registration
    /// reports failure.
    /// </summary>
    public static class ChannelSDKInterfaceGlobal
    {
        public static IEnumerator FeiDouGetData()
        {
            yield break;
        }

        public static IEnumerator FeiDouStartClientReport()
        {
            yield break;
        }

        public static IEnumerator RegisterFeiDouBeforeLogin(string id, Action<string, string> ok, Action fail)
        {
            fail?.Invoke();
            yield break;
        }

        public static IEnumerator FeiDouLoginReport(string user, string pass)
        {
            yield break;
        }
    }
}
