using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 服务器 id 到该服玩家信息的可序列化字典。
    /// </summary>
    [Serializable]
    public class AccountServerDataSerializableDictionary : SerializableDictionary<int, SystemSetting.AccountServerData>
    {
    }
}
