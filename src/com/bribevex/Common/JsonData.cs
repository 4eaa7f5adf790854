using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 以 JSON 保存或读取的设置与配置的基类。
    /// </summary>
    [Serializable]
    public class JsonData
    {
    }
}
