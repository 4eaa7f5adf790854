using com.bribevex.Common;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 设备信息（红包管理器取用，未读取任何成员）
    /// </summary>
    public class DeviceInfo : Singleton<DeviceInfo>
    {
    }
}
