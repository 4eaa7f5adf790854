/*
 * Persistent singleton that exposes the device identifier, operating system and model straight
 * from SystemInfo, plus a quit call.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 设备平台信息与退出应用
    /// </summary>
    public class PlatformDevice : UnitySingletonPersistent<PlatformDevice>
    {
        /// <summary>
        /// 设备唯一标识
        /// </summary>
        public string Udid
        {
            get { return SystemInfo.deviceUniqueIdentifier; }
        }

        public string OperatingSystem
        {
            get { return SystemInfo.operatingSystem; }
        }

        public string DeviceModel
        {
            get { return SystemInfo.deviceModel; }
        }

        public void QuitApp()
        {
            // Application.Quit has no effect when running in the Unity Editor.
            Application.Quit();
        }
    }
}
