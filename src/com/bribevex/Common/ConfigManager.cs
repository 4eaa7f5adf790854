using com.bribevex.Context.UI;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 读取 Resources/Configs 下的 JSON 配置。AppInfoConfig 为静态（含私有序列化字段 _appMap，所以用 JsonUtility 读取），其余为实例成员。
    /// </summary>
    public class ConfigManager
    {
        public static AppInfoConfig AppInfoConfig { get; private set; }

        public UIConfig UIConfig { get; private set; }

        public ClientConfig ClientConfig { get; private set; }

        public ChannelConfig ChannelConfig { get; private set; }

        public ServerListConfig ServerListConfig { get; private set; }

        public void LoadConfigs()
        {
            AppInfoConfig = Load<AppInfoConfig>(PathUtils.CombinePath(PathUtils.ConfigsResourcePath, "AppInfoConfig.json"));
            ClientConfig = Load<ClientConfig>(PathUtils.CombinePath(PathUtils.ConfigsResourcePath, "ClientConfig.json"));
            ChannelConfig = Load<ChannelConfig>(PathUtils.CombinePath(PathUtils.ConfigsResourcePath, "ChannelConfig.json"));
            ServerListConfig = Load<ServerListConfig>(PathUtils.CombinePath(PathUtils.ConfigsResourcePath, "ServerListConfig.json"));
            UIConfig = Load<UIConfig>(PathUtils.UIConfigResourcePath);
        }

        /// <summary>
        /// 缺少文件时记录错误并返回 null。
        /// </summary>
        private static T Load<T>(string resourcePath) where T : class
        {
            var textAsset = Resources.Load<TextAsset>(PathUtils.GetPathWithoutExtension(resourcePath));
            if (textAsset == null)
            {
                LogManager.LogError("找不到配置文件 ", resourcePath);
                return null;
            }
            return JsonUtil.ImportFromJsonContent(textAsset.text, typeof(T)) as T;
        }
    }
}
