/*
 * Init only calls SDKConfig.InitID, and GameRecord reads through to ManagerMediator on every
 * access instead of keeping its own copy. Tick and FixedTick are empty, so calling them each frame
 * has no effect.
 */
using com.bribevex.ChannelSDK;
using com.bribevex.Common;

namespace com.bribevex.SDK
{
    /// <summary>
    /// SDK 入口：初始化渠道和广告 SDK 的参数，并提供存档入口。
    /// </summary>
    public class UnitySDKManager : UnitySingletonPersistent<UnitySDKManager>
    {
        /// <summary>
        /// 与 ManagerMediator.GameRecord 是同一份存档
        /// </summary>
        public GameRecord GameRecord => ManagerMediator.GameRecord;

        public void Init()
        {
            SDKConfig.InitID();
        }

        public void Tick(float deltaTimeInSeconds)
        {
        }

        public void FixedTick(float fixedDeltaTimeInSeconds)
        {
        }
    }
}
