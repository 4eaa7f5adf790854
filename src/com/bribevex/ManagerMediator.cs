/*
 * Static registry of shared manager instances. Every property has a public setter and stays null
 * until it is assigned, so a read before that fails. Examples are GuangBoInfo.Content reaching
 * DataManager or QiPaoCommand reaching UIDynamicEffectManager.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.Audio;

namespace com.bribevex
{
    /// <summary>
    /// 全局服务入口：每个管理器一个实例，由 CommonManager.InitAsync 创建并赋值。
    /// </summary>
    public static class ManagerMediator
    {
        public static AudioManager AudioManager { get; set; }

        /// <summary>
        /// Holds the System record that AntiAddictionManager edits and saves.
        /// </summary>
        public static GameRecord GameRecord { get; set; }

        public static TextDict TextDict { get; set; }

        /// <summary>
        /// Supplies ServerTime, which the open-UI commands store in UIModel.OpenUIStartTime.
        /// </summary>
        public static SystemTimeManager SystemTimeManager { get; set; }

        public static CentreServerSystemTimeManager CentreServerSystemTimeManager { get; set; }

        public static DataManager DataManager { get; set; }

        /// <summary>
        /// Runs the delayed end-of-effect callbacks for UIDynamicEffectManager.
        /// </summary>
        public static TaskQueueManager TaskQueueManager { get; set; }

        public static GuidGenerator GuidGenerator { get; set; }

        public static ConfigManager ConfigManager { get; set; }

        public static ScreenDevice ScreenDevice { get; set; }

        public static UIDynamicEffectManager UIDynamicEffectManager { get; set; }

        public static ActorObjectManager ActorObjectManager { get; set; }

        public static UIModelPreloadedPrefabPoolManager UIModelPreloadedPrefabPoolManager { get; set; }

        public static DailyRefreshTimeManager DailyRefreshTimeManager { get; set; }

        public static CentreServerDailyRefreshTimeManager CentreServerDailyRefreshTimeManager { get; set; }
    }
}
