/*
 * Keeps the daily online-time counter in GameRecord.System. It turns the saved StopTime into a
 * local date, clears the counter when the day has changed, then stores the current time and saves.
 */
using System;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Player
{
    /// <summary>
    /// 防沉迷：每次切换前后台时调用 Init。跨天（按本地日期）时把当日在线时长清零，并记下本次的时间（毫秒，UTC 1970 起）。
    /// </summary>
    public class AntiAddictionManager : Singleton<AntiAddictionManager>
    {
        public void Init()
        {
            var system = ManagerMediator.GameRecord.System;
            var now = DateTimeOffset.UtcNow;
            var lastDay = DateTimeOffset.FromUnixTimeMilliseconds(system.StopTime).LocalDateTime.Date;
            // Example: a StopTime saved late yesterday, local time, has a different Date from now,
            // so TodayOnlineTime becomes 0. A StopTime of 0 falls in 1970 and also resets.
            if (lastDay != now.LocalDateTime.Date)
            {
                system.TodayOnlineTime = 0;
            }
            system.StopTime = now.ToUnixTimeMilliseconds();
            ManagerMediator.GameRecord.SaveSystem();
        }
    }
}
