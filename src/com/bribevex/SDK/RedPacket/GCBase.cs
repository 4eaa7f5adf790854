using System;

namespace com.bribevex.SDK.RedPacket
{
    /// <summary>
    /// 红包服务器回包基类（JsonUtility 解析）。
    /// </summary>
    [Serializable]
    public class GCBase
    {
    }
}
