using System.Collections;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.Audio;

namespace com.bribevex.Common
{
    /// <summary>
    /// 公共服务：创建 ManagerMediator 的各个管理器，读取配置和表格，并每帧驱动计时类管理器。
    /// </summary>
    public class CommonManager : Singleton<CommonManager>
    {
        public HttpManager HttpManager { get; } = new HttpManager();

        public IEnumerator InitAsync()
        {
            ManagerMediator.GuidGenerator = new GuidGenerator();
            ManagerMediator.SystemTimeManager = new SystemTimeManager();
            ManagerMediator.CentreServerSystemTimeManager = new CentreServerSystemTimeManager();
            ManagerMediator.TaskQueueManager = new TaskQueueManager();
            ManagerMediator.DailyRefreshTimeManager = new DailyRefreshTimeManager();
            ManagerMediator.CentreServerDailyRefreshTimeManager = new CentreServerDailyRefreshTimeManager();
            ManagerMediator.GameRecord = new GameRecord();
            ManagerMediator.TextDict = new TextDict();
            ManagerMediator.ConfigManager = new ConfigManager();
            ManagerMediator.DataManager = new DataManager(ManagerMediator.ConfigManager);
            ManagerMediator.ScreenDevice = new ScreenDevice();
            ManagerMediator.AudioManager = new AudioManager();
            ManagerMediator.UIDynamicEffectManager = new UIDynamicEffectManager();
            ManagerMediator.ActorObjectManager = new ActorObjectManager();
            ManagerMediator.UIModelPreloadedPrefabPoolManager = new UIModelPreloadedPrefabPoolManager();

            ManagerMediator.ConfigManager.LoadConfigs();
            ConfigManager.AppInfoConfig.Init();
            yield return null;

            // 表格全部导入后才执行 PostImportData 与多语言、音效等依赖表格的初始化
            ManagerMediator.DataManager.LoadTables();
            yield return ManagerMediator.DataManager.PostImportDataAsync();
        }

        public void Tick(float deltaTimeInSecond)
        {
            ManagerMediator.TaskQueueManager.Tick(deltaTimeInSecond);
            ManagerMediator.SystemTimeManager.Tick(deltaTimeInSecond);
            ManagerMediator.CentreServerSystemTimeManager.Tick(deltaTimeInSecond);
            CountDownTimeManager.Instance.Tick(deltaTimeInSecond);
            ManagerMediator.DailyRefreshTimeManager.Tick();
            ManagerMediator.CentreServerDailyRefreshTimeManager.Tick();
        }
    }
}
