using System;
using UnityEngine;

namespace com.bribevex.Common
{
    [Serializable]
    public class ClientConfig : JsonData
    {
        public string Channel;

        /// <summary>
        ///  Bugly 调试模式
        ///  The Bugly SDK initialization. If set to true, the SDK will output debug information.
        /// </summary>
        public bool BuglyDebugMode;

        public string AutoReportLogLevel;

        public string BuglyAppIDForAndroid;

        public string BuglyAppIDForIOS;

        // 微信登陆和分享的ID
        public string Wechatappid;
        public string WechatappSecretst;

        /// <summary>
        /// 开启打印调试
        /// </summary>
        public bool IsEnableDebug;
        /// <summary>
        /// 在release包是否开启打印调试
        /// </summary>
        public bool DebugLogInReleaseBuild;

        public string CDNServerBaseURL;
        public string DownloadServerBaseURL;
        public string UploadServerBaseURL;


        /// <summary>
        /// Reference resolution used for screen scaling.
        /// </summary>
        public Vector2 DatumResolution;
        public float ShowWaitServerUITime;

        public float LiuHaiScreenEdgeDistance;

        public float ShowWaitServerUITimeAfterCGLogin;

        /// <summary>
        /// 等待服务器返回的超时时间，超过此时间认为服务器出错
        /// </summary>
        public float WaitServerResponseTimeout;


        public bool ShowScreenBlur;
        /// <summary>
        /// Values for the blur effect. A higher down-sample number blurs more coarsely, and more
        /// iterations cost more time on each frame.
        /// </summary>
        public int ScreenBlurDownSampleNum;
        public float ScreenBlurSpreadSize;
        public int ScreenBlurIterations;

        /// <summary>
        /// 发送战报最小间隔时间
        /// </summary>
        public float MinSendMessageInterval;

        /// <summary>
        /// Minimum time between clicks. ClickSwipeTimeSensitivity and ClickSwipeDistanceSensitivity
        /// decide whether a touch counts as a click or a swipe.
        /// </summary>
        public float MinClickInterval;

        public float ClickSwipeTimeSensitivity;

        public float ClickSwipeDistanceSensitivity;

    }
}
