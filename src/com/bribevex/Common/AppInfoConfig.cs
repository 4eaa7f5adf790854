/*
 * Keeps per-package app settings, all stored as strings, and answers queries for the running
 * package. Init builds a static BundleID lookup from the list once. Every getter then asks the
 * native layer for the package name, trims it, finds the matching record, and trims or converts
 * the field it needs. Init must run before any lookup, because ExistBundleID reads the static
 * dictionary directly. The version checks compare the Android app version against the configured
 * next-version fields.
 */
using com.bribevex.SDK.RedPacket;
using System;
using System.Collections.Generic;
using UnityEngine;
using com.bribevex.nativecode;

namespace com.bribevex.Common
{
    [Serializable]
    public class AppInfoConfig : JsonData
    {
        [Serializable]
        public class AppInfo
        {
            public string BundleID;
            public string FValue;
            public string ForceUpdate;
            public string ID;
            public string Version;
            public string DebugVersion;
            public string NextVersion;
            public string NextVersions;
            public string DownloadUrl;
            public string DownloadInfo;
            public string IsQuick;
            public string List;
            public string ShowRate;
            public string TiliTime;
            public string RedTime;
            public string MaxTiLiCount;
            public string Turn;
            public string IOSScore;

            /// <summary>
            /// Fills fallback values for most fields; NextVersions, MaxTiLiCount, Turn and IOSScore
            /// are left as they were.
            /// </summary>
            public void initDefaultData()
            {
                BundleID = "cn.word.idiom";
                FValue = "1";
                ForceUpdate = "0";
                ID = "5692";
                Version = "1.0.0";
                DebugVersion = "1.0.0";
                NextVersion = "1.0.1";
                DownloadUrl = "";
                DownloadInfo = "";
                IsQuick = "0";
                List = "";
                ShowRate = "3";
                TiliTime = "120";
                RedTime = "60";
            }
        }

        [SerializeField]
        private List<AppInfo> _appMap;
        /// <summary>
        /// Static, so every instance shares it: whichever instance first runs Init with a non-null
        /// list fills it, and later Init calls on any instance return at once.
        /// </summary>
        private static IDictionary<string, AppInfo> _bundleIDInfoDict;
        public string CDNServerBaseURL;
        public string DownloadServerBaseURL;
        public string DownloadServerTrueURL;
        public string ServerBaseURL;



        public void Init()
        {
            TouchDict();
        }

        private void TouchDict()
        {
            if (_bundleIDInfoDict != null || _appMap == null)
            {
                return;
            }

            // Capacity is the list length; when two records share a BundleID, only the first is
            // kept and later ones are skipped, so no duplicate-key exception is raised.
            _bundleIDInfoDict = new Dictionary<string, AppInfo>(_appMap.Count);
            foreach (var appInfo in _appMap)
            {
                if (ExistBundleID(appInfo.BundleID))
                {
                    continue;
                }

                _bundleIDInfoDict.Add(appInfo.BundleID, appInfo);
            }
        }

        public bool ExistBundleID(string bundleID)
        {
            return _bundleIDInfoDict.ContainsKey(bundleID);
        }

        /// <summary>
        /// An unknown package logs an error and yields null rather than throwing.
        /// </summary>
        public AppInfo GetAppByBundleID(string bundleID)
        {
            if (!ExistBundleID(bundleID))
            {
                LogManager.LogError("bundleID is not found, ", bundleID);
                return null;
            }

            return _bundleIDInfoDict[bundleID];
        }

        //获取f值
        public string GetAppFValue()
        {
            // The native package name is trimmed before lookup, so surrounding whitespace in it
            // does not stop a match against the stored BundleID keys.
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(bundleID.Trim()).FValue.Trim();
        }

        //获取app版本
        public int GetAppVersion()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            AppInfo appInfo = GetAppByBundleID(bundleID.Trim());
            // With no record for this package, null is passed on to Version.GetVersionNum in place
            // of a version string.
            if (appInfo == null)
            {
                return Version.GetVersionNum(null);
            }
            return Version.GetVersionNum(appInfo.Version);
        }

        //获取下载app的Url
        public string GetAppDownloadUrl()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(bundleID.Trim()).DownloadUrl;
        }

        //获取下载app的信息
        public string GetAppDownloadInfo()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(bundleID.Trim()).DownloadInfo;
        }

        //获取服务器列表
        public string GetAppServerList()
        {
            // Returns the same fixed key for every package, without any lookup.
            return "serverlist";
        }

        /// <summary>
        /// 获取广告比例
        /// </summary>
        public int GetAppAdRate()
        {
            // Logs the package name, the record found and its raw ShowRate, then converts that
            // string with StringUtils.ToInt; the fallback data sets ShowRate to "3".
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            UnityEngine.Debug.Log("GetAppAdRate:packageName:" + bundleID);
            AppInfo appInfo = GetAppByBundleID(bundleID.Trim());
            UnityEngine.Debug.Log(appInfo);
            UnityEngine.Debug.Log(appInfo.ShowRate);
            return StringUtils.ToInt(appInfo.ShowRate);
        }

        //获取青兵体力恢复时间
        public int GetAppTiliTime()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            UnityEngine.Debug.Log("GetAppAdRate:packageName:" + bundleID);
            AppInfo appInfo = GetAppByBundleID(bundleID.Trim());
            UnityEngine.Debug.Log(appInfo);
            UnityEngine.Debug.Log(appInfo.TiliTime);
            return StringUtils.ToInt(appInfo.TiliTime);
        }

        //获取最大体力
        public int GetAppMaxTiliCount()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            UnityEngine.Debug.Log("GetAppAdRate:packageName:" + bundleID);
            AppInfo appInfo = GetAppByBundleID(bundleID.Trim());
            UnityEngine.Debug.Log(appInfo);
            UnityEngine.Debug.Log(appInfo.MaxTiLiCount);
            return StringUtils.ToInt(appInfo.MaxTiLiCount);
        }
        //领取红包体力时间（红包数量少于3个时为30分钟）
        public int GetAppRedTime()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            UnityEngine.Debug.Log("GetAppAdRate:packageName:" + bundleID);
            AppInfo appInfo = GetAppByBundleID(bundleID.Trim());
            UnityEngine.Debug.Log(appInfo);
            UnityEngine.Debug.Log(appInfo.RedTime);
            // Example: RedTime "60" gives 60, but while RedPacketManager.RedPacketCount is 0, 1 or
            // 2 the result is replaced by 30; from 3 packets up, the configured value stands.
            int redTime = StringUtils.ToInt(appInfo.RedTime);
            if (RedPacketManager.RedPacketCount < 3)
            {
                redTime = 30;
            }
            return redTime;
        }
        //获取安装包存在的debug版本
        public string GetAppDebugVersion()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            UnityEngine.Debug.Log("GetAppDebugVersion:packageName:" + bundleID);
            return GetAppByBundleID(bundleID.Trim()).DebugVersion.Trim();
        }

        public string GetAppNextVersion()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(bundleID.Trim()).NextVersion.Trim();
        }

        public string GetAppNextVersions()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(bundleID.Trim()).NextVersions.Trim();
        }

        public bool GetAppIsTurn()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();

            // Only "1" after trimming counts as true, here and in the two flag getters below; any
            // other text, including "true", is false.
            return GetAppByBundleID(bundleID.Trim()).Turn.Trim() == "1";
        }

        public bool GetAppIsIOSScore()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();

            return GetAppByBundleID(bundleID.Trim()).IOSScore.Trim() == "1";
        }

        public bool GetAppIsQuick()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            return GetAppByBundleID(bundleID.Trim()).IsQuick.Trim() == "1";
        }

        public bool IsForceUpdate()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            AppInfo appInfo = GetAppByBundleID(bundleID.Trim());
            // A missing record means no forced update; otherwise any trimmed value except "0",
            // such as "1" or "2", forces one.
            if (appInfo == null)
                return false;
            return GetAppByBundleID(bundleID.Trim()).ForceUpdate.Trim() != "0";
        }

        public bool IsNextVersion()
        {
            // The Android version string is compared against values read through
            // ConfigManager.AppInfoConfig rather than through this instance, so the result follows
            // whichever config that manager holds.
            string appVersion = Version.GetAndroidAppVersion();

            string nextVersion = ConfigManager.AppInfoConfig.GetAppNextVersion();
            string nextVersions = ConfigManager.AppInfoConfig.GetAppNextVersions();
            bool isNextVersion = false;
            // A match with NextVersion comes first. After that, NextVersions is split on commas
            // and only a whole entry matches, so "1.0.1" does not match "1.0.10".
            if (appVersion.Equals(nextVersion))
            {
                isNextVersion = true;
            }
            else if (Array.Exists(nextVersions.Split(StringUtils.CommaChar), v => v.Trim() == appVersion))
            {
                isNextVersion = true;
            }

            // Logs both configured values and the outcome as a warning on every call.
            LogManager.LogWarning("next version : " + nextVersion + ", nexts : " + nextVersions + ", f : " + isNextVersion);
            return isNextVersion;
        }

        public bool IsAndroidNextVersion()
        {
            return IsNextVersion();
        }

        /// <summary>
        /// Static check of the untrimmed package name against three fixed package IDs; it needs no
        /// loaded config.
        /// </summary>
        public static bool isLBWan()
        {
            string bundleID = NativeCodeGlobalInterface.GetPackageName();
            if ("com.garnerix.youcheng".Equals(bundleID) || "com.garnerix.xuanzang".Equals(bundleID) || "com.garnerix.lbw".Equals(bundleID))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the package is one of those fixed IDs or the current record's IsQuick is "1";
        /// the fixed-ID check runs first and, when true, skips the lookup.
        /// </summary>
        public bool IsUpdateByBrowser()
        {
            return isLBWan() || GetAppIsQuick();
        }
    }
}
