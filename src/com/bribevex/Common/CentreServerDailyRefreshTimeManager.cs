/*
 * Runs registered callbacks when a set time of day, or a weekday and time, has passed since each
 * callback last ran, measured against the centre server's clock. AddObserver needs that clock to
 * be set first. It parses a time string into a one-element schedule and stores the schedule and
 * callback under a freshly generated name. Tick must be called repeatedly: it fires each due
 * callback and stamps it with the server time. The query methods compare reset times against those
 * stamps. OnHumanLogout empties every observer's callbacks but keeps the entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.bribevex.Common
{
    public class CentreServerDailyRefreshTimeManager
    {
        public void OnLoadTable()
        {
            
        }
        /// <summary>
        /// Schedule and callbacks for one observer. Tick and the query methods skip it unless both
        /// are set.
        /// </summary>
        public class RefreshData
        {
            public WeekTimeSpanOfDayArray TimeSpans;
            public List<RefreshAction> ActionPairs;
            public bool IsDaily = false;

            public bool Valid => TimeSpans != null && ActionPairs != null;

            /// <summary>
            /// Clears only the callbacks, so the entry stays Valid and simply has nothing to fire
            /// or compare.
            /// </summary>
            public void OnHumanLogout()
            {
                ActionPairs.Clear();
            }

            public class RefreshAction
            {
                public long LastRefreshTime;
                public Action Action;
            }
        }
        /// <summary>
        /// Keyed by the name AddObserver returns; nothing in this class removes entries.
        /// </summary>
        private readonly Dictionary<string, RefreshData> _observers = new Dictionary<string, RefreshData>();
        public void OnHumanLogout()
        {
            foreach (var observer in _observers)
            {
                observer.Value.OnHumanLogout();
            }
        }

        /// <summary>
        /// Each call makes a fresh observer name and returns it, so the branch that adds to an
        /// existing entry is never reached. Passing Int32.MaxValue for the last refresh time means "now".
        /// </summary>
        public string AddObserver(string timeString, Action refreshAction, long initialLastRefreshTime = Int32.MaxValue)
        {
            string observerName = ManagerMediator.GuidGenerator.GenerateGUID(ObjectType.Observer).ToString();
            // A ServerTime equal to Int32.MaxValue is taken as not yet set; registration then logs
            // an error and returns null, so callers must check the result.
            if (Int32.MaxValue == ManagerMediator.CentreServerSystemTimeManager.ServerTime)
            {
                LogManager.LogError("服务器时间未初始化，说明还未登陆，那你不能在这个时刻注册，改到OnHumanLogin去注册");
                return null;
            }

            long lastRefreshTime = initialLastRefreshTime != Int32.MaxValue ? initialLastRefreshTime : ManagerMediator.CentreServerSystemTimeManager.ServerTime;
            // TimeSpan.Parse throws FormatException or OverflowException on a bad string.
            TimeSpan refreshTimeSpan = TimeSpan.Parse(timeString);
            var timeSpanArray = new TimeSpanOfDayArray(new List<TimeSpanOfDayArrayElement>
            {
                new TimeSpanOfDayArrayElement { TimeSpan = refreshTimeSpan, Valid = true }
            });
            var action = new RefreshData.RefreshAction { LastRefreshTime = lastRefreshTime, Action = refreshAction };
            if (!_observers.ContainsKey(observerName))
            {
                _observers.Add(observerName, new RefreshData
                {
                    TimeSpans = new WeekTimeSpanOfDayArray(timeSpanArray),
                    ActionPairs = new List<RefreshData.RefreshAction> { action }
                });
                return observerName;
            }

            _observers[observerName].TimeSpans = new WeekTimeSpanOfDayArray(timeSpanArray);
            _observers[observerName].ActionPairs.Add(action);
            return observerName;
        }

        public string AddZeroObserver(Action refreshAction, long initialLastRefreshTime = Int32.MaxValue)
        {
            return AddObserver(SystemTimeManager.ZeroRefreshTime, refreshAction, initialLastRefreshTime);
        }
        public void Tick()
        {
            foreach (var item in _observers)
            {
                var refreshData = item.Value;
                if (!refreshData.Valid)
                {
                    continue;
                }

                foreach (var timeSpan in refreshData.TimeSpans.Elements)
                {
                    foreach (var refreshAction in refreshData.ActionPairs)
                    {
                        // Weekly elements are tested with their weekday and time, the others with
                        // the time of day only; in both cases this callback's last refresh time is
                        // the reference.
                        if (timeSpan.IsWeek && !ManagerMediator.CentreServerSystemTimeManager.NeedReset(timeSpan.WeekDay, timeSpan.TimeSpan,refreshAction.LastRefreshTime)) 
                            continue;
                        if (!timeSpan.IsWeek && !ManagerMediator.CentreServerSystemTimeManager.NeedReset(timeSpan.TimeSpan, refreshAction.LastRefreshTime))
                            continue;
                        refreshAction.Action();
                        // Later checks are measured from this stamp. If Action throws, the stamp
                        // is skipped and the exception leaves Tick. A callback that adds an
                        // observer changes _observers while it is being enumerated, which
                        // Dictionary rejects with InvalidOperationException.
                        refreshAction.LastRefreshTime = ManagerMediator.CentreServerSystemTimeManager.ServerTime;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the time GetLastResetTime gives for an element's time of day when that time lies
        /// after a callback's last refresh and before now, meaning a reset already passed but not
        /// yet handled. Otherwise it returns Int32.MaxValue. An element's weekday is not used here.
        /// </summary>
        public long GetNextRefreshTime(string observerName)
        {
            if (!_observers.TryGetValue(observerName, out var refreshData) || !refreshData.Valid)
            {
                return Int32.MaxValue;
            }

            foreach (var timeSpan in refreshData.TimeSpans.Elements)
            {
                var lastResetServerTime = ManagerMediator.CentreServerSystemTimeManager.GetLastResetTime(timeSpan.TimeSpan);
                foreach (var refreshAction in refreshData.ActionPairs)
                {
                    if (lastResetServerTime > refreshAction.LastRefreshTime && lastResetServerTime < ManagerMediator.CentreServerSystemTimeManager.ServerTime)
                    {
                        return lastResetServerTime;
                    }
                }
            }

            return int.MaxValue;
        }

        public long GetNextRefreshIntervalTime(string observerName)
        {
            if (!_observers.TryGetValue(observerName, out var refreshData) || !refreshData.Valid)
            {
                return Int32.MaxValue;
            }

            foreach (var timeSpan in refreshData.TimeSpans.Elements)
            {
                if(ManagerMediator.CentreServerSystemTimeManager.TryGetTodayResetTime(timeSpan.TimeSpan, out var todayResetServerTime))
                {
                    foreach (var refreshAction in refreshData.ActionPairs)
                    {
                        // The first callback for which today's reset is still ahead decides. The
                        // ServerTime gap is divided by MilliSecondsPerSecond.
                        if (todayResetServerTime > refreshAction.LastRefreshTime && todayResetServerTime > ManagerMediator.CentreServerSystemTimeManager.ServerTime)
                            return (todayResetServerTime - ManagerMediator.CentreServerSystemTimeManager.ServerTime) / SystemTimeManager.MilliSecondsPerSecond;
                    }
                }
            }
            // With no upcoming reset found, the first element's time goes to
            // GetCurrentTimeToTargerTime; First throws InvalidOperationException when Elements is
            // empty.
            return ManagerMediator.CentreServerSystemTimeManager.GetCurrentTimeToTargerTime(refreshData.TimeSpans.Elements.First().TimeSpan);
        }
    }
}
