using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 账户设置：最近使用的渠道、密码和 SDK 登录数据。
    /// </summary>
    [Serializable]
    public class AccountSetting : JsonData
    {
        public string LastChannel;

        public string LastPassword;

        public SDKData SDKData;
    }
}
