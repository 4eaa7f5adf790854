/*
 * Fires registered callbacks once a configured daily time, or weekday and time, has passed since
 * each callback last ran, using the SystemTimeManager clock. AddObserver or AddZeroObserver parses
 * a time string into a one-element schedule and stores it under a new generated name. Tick, called
 * repeatedly, checks every callback of every valid entry and runs the due ones.
 * GetNextRefreshIntervalTime reports the wait until the next reset, and OnHumanLogout drops all
 * callbacks while keeping the schedules.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.bribevex.Common
{
    public class DailyRefreshTimeManager
    {
        public void OnLoadTable()
        {
            
        }
        public class RefreshData
        {
            public WeekTimeSpanOfDayArray TimeSpans;
            public List<RefreshAction> ActionPairs;
            public bool IsDaily = false;

            /// <summary>
            /// Entries with a null schedule or callback list are skipped by Tick and answer
            /// Int32.MaxValue from GetNextRefreshIntervalTime.
            /// </summary>
            public bool Valid => TimeSpans != null && ActionPairs != null;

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
        private readonly Dictionary<string, RefreshData> _observers = new Dictionary<string, RefreshData>();
        public void OnHumanLogout()
        {
            foreach (var observer in _observers)
            {
                observer.Value.OnHumanLogout();
            }
        }
        /// <summary>
        /// A new observer name is made and returned on every call, and a Int32.MaxValue last refresh
        /// time means the current server time.
        /// </summary>
        public string AddObserver(string timeString, Action refreshAction, long initialLastRefreshTime = Int32.MaxValue)
        {
            string observerName = ManagerMediator.GuidGenerator.GenerateGUID(ObjectType.Observer).ToString();
            // Registration needs a set server clock. While ServerTime is still Int32.MaxValue, the
            // call logs an error and returns null instead of a name.
            if (Int32.MaxValue == ManagerMediator.SystemTimeManager.ServerTime)
            {
                LogManager.LogError("服务器时间未初始化，说明还未登陆，那你不能在这个时刻注册，改到OnHumanLogin去注册");
                return null;
            }

            // Any value other than Int32.MaxValue is kept as given, so a caller can set an earlier
            // reference time for Tick to compare against.
            long lastRefreshTime = initialLastRefreshTime != Int32.MaxValue ? initialLastRefreshTime : ManagerMediator.SystemTimeManager.ServerTime;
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
            return AddObserver(SystemTimeManager.ZeroTime, refreshAction, initialLastRefreshTime);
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
                        // Each callback is tested against each schedule element, using the weekday
                        // form of NeedReset for weekly elements.
                        if (timeSpan.IsWeek && !ManagerMediator.SystemTimeManager.NeedReset(timeSpan.WeekDay, timeSpan.TimeSpan,refreshAction.LastRefreshTime)) 
                            continue;
                        if (!timeSpan.IsWeek && !ManagerMediator.SystemTimeManager.NeedReset(timeSpan.TimeSpan, refreshAction.LastRefreshTime))
                            continue;
                        refreshAction.Action();
                        // Later NeedReset checks for this callback start from this stamp; an
                        // exception from Action leaves the old stamp and aborts the Tick.
                        refreshAction.LastRefreshTime = ManagerMediator.SystemTimeManager.ServerTime;
                    }
                }
            }
        }

        public long GetNextRefreshIntervalTime(string observerName)
        {
            // A null name makes TryGetValue throw ArgumentNullException; an unknown name or
            // invalid entry returns Int32.MaxValue.
            if (!_observers.TryGetValue(observerName, out var refreshData) || !refreshData.Valid)
            {
                return Int32.MaxValue;
            }

            foreach (var timeSpan in refreshData.TimeSpans.Elements)
            {
                // Only elements whose reset falls today, as TryGetTodayResetTime reports, are
                // considered here.
                if(ManagerMediator.SystemTimeManager.TryGetTodayResetTime(timeSpan.TimeSpan, out var todayResetServerTime))
                {
                    foreach (var refreshAction in refreshData.ActionPairs)
                    {
                        // Seconds until today's reset, which is still ahead.
                        if (todayResetServerTime > refreshAction.LastRefreshTime && todayResetServerTime > ManagerMediator.SystemTimeManager.ServerTime)
                            return (todayResetServerTime - ManagerMediator.SystemTimeManager.ServerTime) / SystemTimeManager.MilliSecondsPerSecond;
                    }
                }
            }
            // When no reset is pending today, the first element's time of day goes to
            // GetCurrentTimeToTargerTime, and its return value is passed on unchanged.
            return ManagerMediator.SystemTimeManager.GetCurrentTimeToTargerTime(refreshData.TimeSpans.Elements.First().TimeSpan);
        }
    }
}
