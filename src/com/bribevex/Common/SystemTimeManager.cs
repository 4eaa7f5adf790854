/*
 * Keeps the game's clock and converts between millisecond timestamps, calendar boundaries and
 * display strings. ServerTime is the core value: the last server timestamp given to the setter,
 * plus the local milliseconds that have passed since then. Day, week, month and year boundaries
 * are found by turning a timestamp into a local DateTime and subtracting its elapsed parts. Reset,
 * countdown and window checks compare those boundaries with ServerTime. Separately, frame deltas
 * passed to Tick build a run time, while _beginTime measures wall-clock time since construction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace com.bribevex.Common
{
    public class SystemTimeManager
    {
        public long StartTime { get; private set; }

        /// <summary>
        /// The epoch in the local time zone. Both conversion helpers use it, so timestamps are
        /// milliseconds from it, and DateTimes built from them show local hour, day and month
        /// fields.
        /// </summary>
        public static readonly DateTime EpochTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        /// <summary>
        /// The getter adds the local time passed since the last set, so the value keeps moving
        /// between server updates. For example, a server value of 1,000,000 set when the local
        /// clock read 500,000 gives 1,002,000 when the local clock reads 502,000. The setter must
        /// refresh _clientTime at the same time, or the elapsed part would be measured from the
        /// wrong point.
        /// </summary>
        public long ServerTime
        {
            get
            {
                return _serverTime + ConvertDateTimeToUTC(DateTime.Now) - _clientTime;
            }
            set
            {
                _serverTime = value;
                ResetClientTime();
            }
        }
        /// <summary>
        /// The constructor's ResetTime and its own assignment overwrite this initial value, so
        /// InvalidTime is never seen after construction.
        /// </summary>
        private long _serverTime = InvalidTime;
        public const string ZeroTime = "00:00:00";
        public const string ZeroRefreshTime = "00:00:03";
        public const long MaxDaysPerMonth = 31;
        public const long SecondsPerMinute = 60;
        public const long MinutesPerHour = 60;
        public const long HoursPerDay = 24;
        public const long DaysPerWeek = 7;
        /// <summary>
        /// A const may refer to constants declared later, so this order still compiles. The chain
        /// works out to 3,600,000 ms per hour, 86,400,000 per day and 604,800,000 per week.
        /// </summary>
        public const long MilliSecondsPerWeek = MilliSecondsPerDay * DaysPerWeek;	// Number of milliseconds in a week
        public const long MilliSecondsPerDay = MilliSecondsPerHour * HoursPerDay;		// Number of milliseconds in a day
        public const long MilliSecondsPerHour = 1000 * SecondsPerHour;	// Number of milliseconds in an hour
        public const long SecondsPerHour = SecondsPerMinute * MinutesPerHour;
        public const long SecondsPerDay = SecondsPerHour * HoursPerDay;
        public const long SecondsPerWeek = SecondsPerDay * DaysPerWeek;
        public const float MinutesPerSecond = 1.0f / SecondsPerMinute;
        public const float HoursPerMinute = 1.0f / SecondsPerMinute;
        public const float DaysPerHour = 1.0f / HoursPerDay;
        public const float WeeksPerDay = 1.0f / DaysPerWeek;
        /// <summary>
        /// HoursPerMinute is 1/60, and dividing it again by 60 gives 1/3600. GetRoughTime uses this
        /// to turn seconds into hours.
        /// </summary>
        public const float HoursPerSecond = HoursPerMinute / SecondsPerMinute;
        public const float HoursPerMilliSecond = HoursPerSecond / MilliSecondsPerSecond;
        public const float DaysPerSecond = 1.0f / SecondsPerDay;
        public const float WeeksPerSecond = 1.0f / SecondsPerWeek;
        public const long MilliSecondsPerSecond = 1000;
        public const long MilliSecondsPerMinute = 60 * 1000;
        public const long MicroSecondsPerSecond = 1000 * 1000;
        public const float SecondsPerMilliSecond = 1f / MilliSecondsPerSecond;
        public const float SecondsPerMicroSecond = 1f / MicroSecondsPerSecond;
        public const long TicksPerSecond = 1000 * 1000 * 10;
        public const float SecondsPerTicks = 1f / TicksPerSecond;
        public const long InvalidTime = int.MaxValue; // 初始化值为整形最大值
        public const float MaxRoughTimeAgo = 3 * SecondsPerDay;//模糊显示从1分钟到3天前
        public const float MinRoughTimeAgo = 1 * SecondsPerMinute;

        /// <summary>
        /// The local timestamp taken when ServerTime was last set. ServerTime subtracts it to get
        /// the time that has passed since then.
        /// </summary>
        private long _clientTime;
        /// <summary>
        /// Wall-clock start point for GetSeconds, GetMilliSeconds and GetMicroSeconds. It is
        /// independent of Tick.
        /// </summary>
        private DateTime _beginTime;
        /// <summary>
        /// Run time in milliseconds, built only from Tick deltas. Frames that are not ticked do not
        /// count.
        /// </summary>
        private long _currentRunTime;

        /// <summary>
        /// ResetTime zeroes the fields and stamps _beginTime first. Then server time, client time
        /// and StartTime all get the same local timestamp, so ServerTime follows the local clock
        /// until a server value is set.
        /// </summary>
        public SystemTimeManager()
        {
            ResetTime();
            _clientTime = ConvertDateTimeToUTC(DateTime.Now);
            _serverTime = _clientTime;
            StartTime = _clientTime;
        }
        /// <summary>
        /// Each delta is truncated to whole milliseconds on its own call. A 0.0166 s frame adds 16
        /// ms, so the sub-millisecond remainder is lost on every tick.
        /// </summary>
        public void Tick(float deltaTimeInSecond)
        {
            _currentRunTime = _currentRunTime + (long)(deltaTimeInSecond * MilliSecondsPerSecond);
        }

        private void ResetTime()
        {
            _serverTime = 0;
            _clientTime = 0;
            _beginTime = DateTime.Now;
            _currentRunTime = 0;
        }

        private void ResetClientTime()
        {
            _clientTime = ConvertDateTimeToUTC(DateTime.Now);
        }

        /// <summary> 返回毫秒 </summary> 
        public long GetCurrentRunTime()
        {
            return _currentRunTime;
        }

        /// <summary> 返回运行的秒数 </summary>
        public float GetCurrentRunTimeBySeconds()
        {
            // Turns the ticked milliseconds into float seconds, so 2,500 ms gives 2.5.
            return _currentRunTime * SecondsPerMilliSecond;
        }

        public float GetSeconds()
        {
            // DateTime ticks are 100 ns each. Multiplying the tick difference by 1e-7 gives
            // seconds as a float.
            return (DateTime.Now.Ticks - _beginTime.Ticks) * SecondsPerTicks;
        }

        public long GetMilliSeconds()
        {
            return (long)((DateTime.Now.Ticks - _beginTime.Ticks) * SecondsPerTicks * MilliSecondsPerSecond);
        }

        public long GetMicroSeconds()
        {
            return (long)((DateTime.Now.Ticks - _beginTime.Ticks) * SecondsPerTicks * MicroSecondsPerSecond);
        }

        /// <summary> 返回距离该时间戳过去的秒数 </summary>
        public static float GetTimeDistanceAfterTimestampBySeconds(long timeStamp)
        {
            // Static, so it reads the shared instance from ManagerMediator. The result is positive
            // for past timestamps and negative for future ones: a timestamp 1,500 ms behind
            // ServerTime gives 1.5.
            return (ManagerMediator.SystemTimeManager.ServerTime - timeStamp) * SecondsPerMilliSecond;
        }

        public static long GetTimeStampBeforeGetServerTime()
        {
            // Returns the local clock in whole seconds, not milliseconds, and takes no account of
            // the server offset.
            return ConvertDateTimeToUTC(DateTime.Now) / MilliSecondsPerSecond;
        }

        public long GetStartTimeOfToday()
        {
            // Local midnight of the current server day, in milliseconds.
            return GetStartTimeOfThisDay(ServerTime);
        }

        //UTC 时间转为每天的开始时间
        public long GetStartTimeOfThisDay(long utc)
        {
            // Strips the local time of day from the timestamp. For a time of 13:45:30.250 it
            // subtracts 49,530,250 ms, which leaves local midnight of that day.
            DateTime dateTime = ConvertUTCDateTime(utc);
            utc -= dateTime.Hour * SecondsPerHour * MilliSecondsPerSecond;
            utc -= dateTime.Minute * SecondsPerMinute * MilliSecondsPerSecond;
            utc -= dateTime.Second * MilliSecondsPerSecond;
            utc -= dateTime.Millisecond;
            return utc;
        }

        //UTC 时间转为每周的开始时间
        public long GetStartTimeOfThisWeek(long utc)
        {
            // GetDayOfWeek numbers Monday as 1 and Sunday as 7, so weeks start on Monday. A
            // Wednesday moves back 2 days, and then the time of day is stripped.
            DateTime dateTime = ConvertUTCDateTime(utc);
            utc -= (GetDayOfWeek(utc) - 1) * SecondsPerDay * MilliSecondsPerSecond;
            utc -= dateTime.Hour * SecondsPerHour * MilliSecondsPerSecond;
            utc -= dateTime.Minute * SecondsPerMinute * MilliSecondsPerSecond;
            utc -= dateTime.Second * MilliSecondsPerSecond;
            utc -= dateTime.Millisecond;
            return utc;
        }

        //UTC 时间转为每月的开始时间
        public long GetStartTimeOfThisMonth(long utc)
        {
            // Moves back Day minus 1 whole days, so the 15th goes back 14 days, and then strips
            // the time of day.
            DateTime dateTime = ConvertUTCDateTime(utc);
            utc -= (dateTime.Day - 1) * SecondsPerDay * MilliSecondsPerSecond;
            utc -= dateTime.Hour * SecondsPerHour * MilliSecondsPerSecond;
            utc -= dateTime.Minute * SecondsPerMinute * MilliSecondsPerSecond;
            utc -= dateTime.Second * MilliSecondsPerSecond;
            utc -= dateTime.Millisecond;
            return utc;
        }

        //UTC 时间转为每年的开始时间
        public long GetStartTimeOfThisYear(long utc)
        {
            // Moves back DayOfYear minus 1 whole days to January 1, then strips the time of day.
            DateTime dateTime = ConvertUTCDateTime(utc);
            utc -= (dateTime.DayOfYear - 1) * SecondsPerDay * MilliSecondsPerSecond;
            utc -= dateTime.Hour * SecondsPerHour * MilliSecondsPerSecond;
            utc -= dateTime.Minute * SecondsPerMinute * MilliSecondsPerSecond;
            utc -= dateTime.Second * MilliSecondsPerSecond;
            utc -= dateTime.Millisecond;
            return utc;
        }

        /// <summary>
        /// Compares the calendar days of two timestamps: -1, 0 or 1. The delay shifts both values
        /// before bucketing, which moves the day boundary. A delay of minus 5 hours makes 03:00
        /// count as part of the previous day.
        /// </summary>
        public int CompareToDay(long left, long right, long delay = 0)
        {
            return GetStartTimeOfThisDay(left + delay).CompareTo(GetStartTimeOfThisDay(right + delay));
        }

        public int CompareToWeek(long left, long right, long delay = 0)
        {
            return GetStartTimeOfThisWeek(left + delay).CompareTo(GetStartTimeOfThisWeek(right + delay));
        }

        public int CompareToMonth(long left, long right, long delay = 0)
        {
            return GetStartTimeOfThisMonth(left + delay).CompareTo(GetStartTimeOfThisMonth(right + delay));
        }

        public int CompareToYear(long left, long right, long delay = 0)
        {
            return GetStartTimeOfThisYear(left + delay).CompareTo(GetStartTimeOfThisYear(right + delay));
        }

        /// <summary>
        /// Today's start plus only the Hours, Minutes and Seconds parts of the span. The Days and
        /// Milliseconds parts are ignored, so a span of 1.02:00:00 adds just 2 hours.
        /// </summary>
        public long GetTodayTargerTime(TimeSpan timeSpan)
        {
            return (GetStartTimeOfThisDay(ServerTime) + timeSpan.Hours * SecondsPerHour * MilliSecondsPerSecond + timeSpan.Minutes * SecondsPerMinute * MilliSecondsPerSecond + timeSpan.Seconds * MilliSecondsPerSecond);
        }

        /// <summary> 本周几的timespan </summary>
        public long GetThisWeekTargerTime(int weekDay, TimeSpan timeSpan)
        {
            // weekDay follows the same numbering as GetDayOfWeek, with 1 for Monday and 7 for
            // Sunday. Each step past 1 adds one day to the Monday-midnight base.
            return (GetStartTimeOfThisWeek(ServerTime) + (weekDay - 1) * SecondsPerDay * MilliSecondsPerSecond + timeSpan.Hours * SecondsPerHour * MilliSecondsPerSecond + timeSpan.Minutes * SecondsPerMinute * MilliSecondsPerSecond + timeSpan.Seconds * MilliSecondsPerSecond);
        }

        /// <summary>
        /// An empty or null string returns -1 instead of a count. A string that is not in TimeSpan
        /// format makes TimeSpan.Parse throw.
        /// </summary>
        [IFix.Core.IDTagAttribute(2)]
        public int GetCurrentTimeToTargerTime(string timeSpanStr)
        {
            if (!string.IsNullOrEmpty(timeSpanStr))
            {
                return GetCurrentTimeToTargerTime(TimeSpan.Parse(timeSpanStr));
            }
            return -1;
        }

        //targetTime是timespan
        [IFix.Core.IDTagAttribute(1)]
        public int GetCurrentTimeToTargerTime(TimeSpan timeSpan)
        {
            // Seconds until the next time this time of day comes round. If today's time has
            // passed, a day is added. At 23:00 with a target of 01:00, the gap is -22 h plus 24 h,
            // which is 7,200 s. If the target equals now, the result is 0.
            long res = GetTodayTargerTime(timeSpan) - ServerTime;
            if (res < 0)
            {
                res += MilliSecondsPerDay;
            }
            return (int)(res / MilliSecondsPerSecond);
        }

        /// <summary> targetTime是此刻ms,单位秒 </summary>
        [IFix.Core.IDTagAttribute(0)]
        public int GetCurrentTimeToTargerTime(long targetTime)
        {
            // The target is an absolute millisecond timestamp. A past target clamps to 0, and a
            // future one is truncated to whole seconds.
            long res = targetTime - ServerTime;
            if (res < 0)
            {
                return 0;
            }
            return (int)(res / MilliSecondsPerSecond);
        }

        /// <summary> 获取配置时间距离现在过去的时间，单位毫秒 </summary>
        [IFix.Core.IDTagAttribute(0)]
        public long GetTargetTimeToCurrentTime(long targetTime)
        {
            // Milliseconds passed since the target timestamp, never negative. A target in the
            // future gives 0.
            long res = ServerTime - targetTime;
            if (res >= 0)
            {
                return res;
            }
            return 0;
        }

        /// <summary> 获取配置时间距离现在过去的时间，单位毫秒 </summary>
        [IFix.Core.IDTagAttribute(1)]
        public long GetTargetTimeToCurrentTime(TimeSpan timeSpan1, TimeSpan timeSpan2)
        {
            // Both values share today's base, which cancels out, so this is just the difference
            // between the two times of day in milliseconds. For 10:00 and 08:30 it gives
            // 5,400,000. If the first time is earlier than the second, the result is 0.
            var targetTime1 = GetTodayTargerTime(timeSpan1);
            var targetTime2 = GetTodayTargerTime(timeSpan2);
            long res = targetTime1 - targetTime2;
            if (res >= 0)
            {
                return res;
            }
            return 0;
        }

        /// <summary> 获取配置时间距离现在过去的时间，单位秒 </summary>
        [IFix.Core.IDTagAttribute(2)]
        public long GetTargetTimeToCurrentTime(int weekDay, TimeSpan timeSpan)
        {
            // The millisecond gap to this week's target is divided into seconds by
            // MathUtils.SafeDivideLong. If the target has already passed, one week's seconds are
            // added, which gives the gap to next week's time.
            var res = MathUtils.SafeDivideLong(GetThisWeekTargerTime(weekDay, timeSpan) - ServerTime, MilliSecondsPerSecond);
            if (res >= 0)
            {
                return res;
            }
            return res + SecondsPerWeek;
        }


        // 判断时间是否已经到了指定jetlag, destTimeSpan;
        [IFix.Core.IDTagAttribute(0)]
        public bool IsArriveTargerTime(int weekDay, TimeSpan timeSpan)
        {
            // True once this week's weekday and time is at or before ServerTime. It does not wrap:
            // a target earlier in the week stays arrived until the next Monday.
            return GetThisWeekTargerTime(weekDay, timeSpan) - ServerTime <= 0;
        }

        [IFix.Core.IDTagAttribute(1)]
        public bool IsArriveTargerTime(TimeSpan timeSpan)
        {
            long time = GetTodayTargerTime(timeSpan);
            // True from today's given time until local midnight, because the comparison always
            // uses today's date.
            return ServerTime >= time;
        }

        [IFix.Core.IDTagAttribute(2)]
        public bool IsArriveTargerTime(TimeSpan targetSpan, long assignTime)
        {
            long time = GetTodayTargerTime(targetSpan);
            // Like the overload above, but it tests the given timestamp against today's time
            // instead of ServerTime.
            return assignTime >= time;
        }

        public bool IsArriveSomeDayTargerTime(TimeSpan targetSpan, long assignTime, int days)
        {
            long time = GetTodayTargerTime(targetSpan);
            // Moves today's target back by the given number of whole days before comparing. With
            // days equal to 1, it tests against yesterday's time.
            return assignTime >= time - days * MilliSecondsPerDay;
        }

        /// <summary> 现在时间减去当天指定的时间, 算上这回刷新过去的时间 </summary>
        [IFix.Core.IDTagAttribute(2)]
        public long GetLastResetTime(string resetTimeOfDay)
        {
            // The most recent reset moment at or before now. With a 05:00 reset, a call at 03:00
            // returns yesterday at 05:00, and a call at 05:00 exactly returns today's. An invalid
            // string makes TimeSpan.Parse throw.
            var timeSpan = TimeSpan.Parse(resetTimeOfDay);
            var lastResetTime = GetTodayTargerTime(timeSpan);
            if (lastResetTime > ServerTime)
            {
                lastResetTime -= MilliSecondsPerDay;
            }
            return lastResetTime;
        }

        //获取当日指定时间的时间戳,判断是否已经超过了
        public bool TryGetTodayResetTime(TimeSpan timeSpanOfDay, out long resetTime)
        {
            // resetTime is always set to today's time, whether or not it has passed. The result is
            // true only while that time is still ahead.
            resetTime = GetTodayTargerTime(timeSpanOfDay);
            return resetTime > ServerTime;
        }

        /// <summary> 现在时间减去当天指定的时间,上次刷新时间 </summary>
        [IFix.Core.IDTagAttribute(1)]
        public long GetLastResetTime(TimeSpan timeSpanOfDay)
        {
            // The same rule as the string overload, without parsing. If today's time is still
            // ahead, it falls back one day.
            long lastResetTime = GetTodayTargerTime(timeSpanOfDay);
            if (lastResetTime > ServerTime)
            {
                lastResetTime -= MilliSecondsPerDay;
            }

            return lastResetTime;
        }
        /// <summary> 现在时间减去当周指定时间,上回刷新时间 </summary>
        [IFix.Core.IDTagAttribute(0)]
        public long GetLastResetTime(int weekDay, TimeSpan timeSpanOfDay)
        {
            // The weekly version: if this week's moment is still ahead, last week's is used. With
            // a Monday 05:00 reset and a call on Monday at 04:00, it returns the previous Monday
            // at 05:00.
            long lastResetTime = GetThisWeekTargerTime(weekDay, timeSpanOfDay);
            if (lastResetTime > ServerTime)
            {
                lastResetTime -= MilliSecondsPerWeek;
            }

            return lastResetTime;
        }

        /// <summary> 是否应该今天进行重置工作 </summary>
        [IFix.Core.IDTagAttribute(0)]
        public bool NeedReset(int weekDay, TimeSpan resetTimeSpan, long lastResetTime)
        {
            // True when the stored reset time is earlier than the latest weekly boundary, which
            // means at least one reset has been missed since then.
            return lastResetTime < GetLastResetTime(weekDay, resetTimeSpan);
        }

        [IFix.Core.IDTagAttribute(1)]
        public bool NeedReset(TimeSpan resetTimeSpan, long lastResetTime)
        {
            // The daily version. If the last reset stored is exactly the latest boundary, it
            // returns false, so the same boundary never triggers twice.
            return lastResetTime < GetLastResetTime(resetTimeSpan);
        }
        /// <summary>
        /// Tests the half-open window from start up to, but not including, end, using today's
        /// times. If start is after end, it logs and returns false, so windows that cross midnight
        /// are never reported. If start equals end, the window is empty.
        /// </summary>
        [IFix.Core.IDTagAttribute(0)]
        public bool IsInTimQuantumSystemTime(TimeSpan startTimeSpan, TimeSpan sndTimeSpan)
        {
            if (startTimeSpan > sndTimeSpan)
            {
                LogManager.LogError("开始时间大于结束时间", startTimeSpan, sndTimeSpan);
                return false;
            }
            return IsArriveTargerTime(startTimeSpan) && !IsArriveTargerTime(sndTimeSpan);
        }
        [IFix.Core.IDTagAttribute(1)]
        public bool IsInTimQuantumSystemTime(string startTime, string endTime)
        {
            // Each string is parsed with TimeSpan.Parse, which throws if the format is invalid.
            // The same window rules as the TimeSpan overload then apply.
            TimeSpan startTimeSpan = TimeSpan.Parse(startTime);
            TimeSpan sndTimeSpan = TimeSpan.Parse(endTime);
            if (startTimeSpan > sndTimeSpan)
            {
                LogManager.LogError("开始时间大于结束时间", startTimeSpan, sndTimeSpan);
                return false;
            }
            return IsArriveTargerTime(startTimeSpan) && !IsArriveTargerTime(sndTimeSpan);
        }

        //起始时间(毫秒)，经历时间(分钟)
        public int GetRemainTimeSeconds(long startTimeMilliseconds, int existTimeMinutes)
        {
            // Elapsed time is read through the shared ManagerMediator instance and clamped at 0.
            // Started 10 minutes ago with a 30-minute life, it returns (1,800,000 - 600,000) /
            // 1000 = 1,200. Once the time is used up, the result clamps to 0.
            long existTime = ManagerMediator.SystemTimeManager.GetTargetTimeToCurrentTime(startTimeMilliseconds);
            long remainTime = (existTimeMinutes * MilliSecondsPerMinute - existTime) / MilliSecondsPerSecond;
            return (int)Math.Max(0, remainTime);
        }

        /// <summary>
        /// Returns the earliest time of day in the list that has not yet arrived today. A null list
        /// gives TimeSpan.MinValue. If none remain, for example with an empty list, it gives
        /// TimeSpan.MaxValue, so callers need to check both values.
        /// </summary>
        public TimeSpan GetNearestTime(List<TimeSpan> timeSpans)
        {
            if (timeSpans == null)
                return TimeSpan.MinValue;

            TimeSpan nearestTime = TimeSpan.MaxValue;
            foreach (var timeSpan in timeSpans)
            {
                if (!IsArriveTargerTime(timeSpan))
                {
                    if (nearestTime > timeSpan)
                    {
                        nearestTime = timeSpan;
                    }
                }
            }
            return nearestTime;
        }

        /// <summary>获取当天时间到指定时间的间隔秒数</summary>
        public int GetCurrentTimeInSecondsToTargerTime(TimeSpan timeSpan)
        {
            // The same calculation as the TimeSpan overload of GetCurrentTimeToTargerTime: a time
            // that has passed rolls over to tomorrow.
            long res = GetTodayTargerTime(timeSpan) - ServerTime;
            if (res < 0)
            {
                res += MilliSecondsPerDay;
            }
            // Integer division truncates toward zero, as in the TimeSpan overload.
            return (int)(res / MilliSecondsPerSecond);
        }

        /// <summary>
        /// Turns .NET's Sunday-as-0 numbering into 1 for Monday through 7 for Sunday. The
        /// week-start and weekly target methods depend on this numbering.
        /// </summary>
        public int GetDayOfWeek(long utc)
        {
            DateTime dateTime = ConvertUTCDateTime(utc);
            if (dateTime.DayOfWeek == DayOfWeek.Sunday)
            {
                return (int)DaysPerWeek;
            }
            else
            {
                return (int)dateTime.DayOfWeek;
            }
        }

        public int GetTodayOfWeek()
        {
            // Today's weekday on the 1 to 7 scale, using server time.
            return GetDayOfWeek(ServerTime);
        }

        //获取当月天数
        public int DaysInMonth(long utc)
        {
            // The year and month come from the local DateTime, so February 2024 gives 29.
            DateTime dateTime = ConvertUTCDateTime(utc);
            return DateTime.DaysInMonth(dateTime.Year, dateTime.Month);
        }

        /// <summary> 相隔多少天(这个时刻计算,不是每日刷新时刻计算),绝对值</summary>
        [IFix.Core.IDTagAttribute(0)]
        public int GetDaysBetween1And2(long firstT, long secondT)
        {
            //计算timeStart和timeNow之间相差的天数
            long timeStart = GetStartTimeOfThisDay(firstT);
            // Both timestamps are brought to local midnight first, so only calendar days count.
            // 23:59 and 00:01 the next day are 1 day apart. The sign is dropped.
            return Math.Abs((int)MathUtils.SafeDivideLong(GetStartTimeOfThisDay(secondT) - timeStart, MilliSecondsPerDay));
        }

        /// <summary>相隔多少天(这个时刻计算,不是每日刷新时刻计算),绝对值</summary>
        [IFix.Core.IDTagAttribute(1)]
        public int GetDaysBetween1And2(long secondT)
        {
            // The same as the two-argument overload, with server time as the first value.
            long timeStart = GetStartTimeOfThisDay(ServerTime);
            return Math.Abs((int)MathUtils.SafeDivideLong(GetStartTimeOfThisDay(secondT) - timeStart, MilliSecondsPerDay));
        }

        public bool IsMaxSencondTime(long secondT)
        {
            // True when secondT falls on an earlier calendar day than the current server day. The
            // same day or a later day gives false.
            long todayStartT = GetStartTimeOfThisDay(ServerTime);
            long secondStartT = GetStartTimeOfThisDay(secondT);
            return todayStartT > secondStartT;
        }

        /// <summary>发送时间距离现在相差天数</summary>
        public int BetweenDaysWithCurrent(long utc)
        {
            // Counts whole 24-hour periods, not calendar days, and truncates. 30 hours ago gives
            // 1. Future timestamps give zero or negative values.
            return (int)((ServerTime - utc) / MilliSecondsPerDay);
        }
        public string GetTimeByTimestamp(long timestamp)
        {
            return string.Empty;
        }

        //今天显示同今天
        public bool IsToday(long time)
        {
            // Uses CompareToDay with no delay, so the day boundary is local midnight.
            return CompareToDay(time, ServerTime) == 0;
        }

        //昨天及以前
        public bool IsYesterdayOrEarlier(long time)
        {
            // True for any timestamp before today's local midnight.
            return CompareToDay(time, ServerTime) < 0;
        }

        //明天或以后
        public bool IsTomorrowOrLater(long time)
        {
            // True for any timestamp on or after tomorrow's local midnight.
            return CompareToDay(time, ServerTime) > 0;
        }

        public static DateTime ConvertUTCDateTime(long utc)
        {
            // The inverse of ConvertDateTimeToUTC. The result is a local DateTime, so the
            // time-of-day methods read local fields.
            return EpochTime.AddMilliseconds(utc);
        }

        public static long ConvertDateTimeToUTC(DateTime time)
        {
            // Works for DateTime.Now because both values are local. The fractional part of
            // TotalMilliseconds is dropped by the cast.
            return (long)(time - EpochTime).TotalMilliseconds;
        }

        /// <summary>
        /// Hours appear only when there is at least one whole hour. 3,725 gives 01:02:05 and 125
        /// gives 02:05. Hours are not capped at 24.
        /// </summary>
        public static string GetTimeHourMinuteSecondFormat(long seconds)
        {
            if (seconds / SecondsPerHour > 0)
            {
                return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / SecondsPerHour, (seconds % SecondsPerHour) / SecondsPerMinute, (seconds % SecondsPerHour) % SecondsPerMinute);
            }
            else
            {
                return string.Format("{0:D2}:{1:D2}", (seconds % SecondsPerHour) / SecondsPerMinute, (seconds % SecondsPerHour) % SecondsPerMinute);
            }
        }

        public static string GetTimeSecondFormat(long seconds)
        {
            // Zero-pads to two digits and appends the seconds character, so 5 gives 05秒.
            return string.Format("{0:D2}秒", seconds);
        }

        public string GetTimeMinuteSecondFormat(long timestamp)
        {
            // Formats the time passed since the timestamp as hours and minutes only, with seconds
            // dropped. 3,725,000 ms gives 01时02分. A future timestamp gives the zero string.
            long residue = ServerTime - timestamp;
            if (residue < 0)
            {
                return "00时00分";
            }
            else
            {
                return string.Format("{0:D2}时{1:D2}分", residue / MilliSecondsPerHour, (residue % MilliSecondsPerHour) / MilliSecondsPerMinute);
            }
        }

        /// <summary>
        /// Picks the largest unit needed and shows every smaller unit. 45 gives 45秒, 125 gives
        /// 02分05秒, and 90,061 gives 01天01时01分01秒.
        /// </summary>
        public static string GetTimeDayMinuteSecondFormat(long seconds)
        {
            if (seconds < SecondsPerMinute)
            {
                return string.Format("{0:D2}秒", seconds % SecondsPerMinute);
            }
            if (seconds < SecondsPerHour)
            {
                return string.Format("{0:D2}分{1:D2}秒", seconds / SecondsPerMinute, seconds % SecondsPerMinute);
            }
            else if (seconds < SecondsPerDay)
            {
                return string.Format("{0:D2}时{1:D2}分{2:D2}秒", seconds / (SecondsPerHour), (seconds / SecondsPerMinute) % MinutesPerHour, seconds % SecondsPerMinute);
            }
            else
            {
                return string.Format("{0:D2}天{1:D2}时{2:D2}分{3:D2}秒", seconds / SecondsPerDay, (seconds / SecondsPerHour) % HoursPerDay, (seconds / SecondsPerMinute) % MinutesPerHour, seconds % SecondsPerMinute);
            }
        }

        public static string GetDayHourMinuteSecondFormat(long seconds)
        {
            // Always shows all four units, even when they are zero. 59 gives 00天00时00分59秒.
            return string.Format("{0:D2}天{1:D2}时{2:D2}分{3:D2}秒", seconds / SecondsPerDay, (seconds / SecondsPerHour) % HoursPerDay, (seconds / SecondsPerMinute) % MinutesPerHour, seconds % SecondsPerMinute);

        }

        public static string GetTimeDayHourMinuteSecondFormat(long seconds)
        {
            // Under an hour it shows minutes and seconds. Under a day it adds hours. After that,
            // it puts an unpadded day count and the day character in front. 90,061 gives
            // 1天01:01:01.
            if (seconds < SecondsPerHour)
            {
                return string.Format("{0:D2}:{1:D2}", (seconds / SecondsPerMinute) % SecondsPerHour, seconds % SecondsPerMinute);
            }
            else if (seconds < SecondsPerDay)
            {
                return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / (SecondsPerHour), (seconds / SecondsPerMinute) % MinutesPerHour, seconds % SecondsPerMinute);
            }
            else
            {
                return string.Format("{0}天{1:D2}:{2:D2}:{3:D2}", seconds / SecondsPerDay, (seconds / SecondsPerHour) % HoursPerDay, (seconds / SecondsPerMinute) % MinutesPerHour, seconds % SecondsPerMinute);
            }
        }

        public static string GetTimeMonthDayFormat(long timestamp)
        {
            var time = ConvertUTCDateTime(timestamp);
            // Month and day come from the local DateTime, each padded to two digits.
            return string.Format("{0:D2}月{1:D2}日", time.Month, time.Day);
        }

        public static string GetTimeMonthDayHourMinuteFormat(long timestamp)
        {
            var time = ConvertUTCDateTime(timestamp);
            // Local month, day, hour and minute. Seconds are dropped.
            return string.Format("{0:D2}-{1:D2} {2:D2}:{3:D2}", time.Month, time.Day, time.Hour, time.Minute);
        }

        public static string GetTimeMonthDayHourMinuteSecondFormat(long timestamp)
        {
            var time = ConvertUTCDateTime(timestamp);
            return string.Format("{0:D2}-{1:D2} {2:D2}:{3:D2}:{4:D2}", time.Month, time.Day, time.Hour, time.Minute, time.Second);
        }

        public static string GetTimeYearMonthDayHourMinuteSecondFormat(long timestamp)
        {
            var time = ConvertUTCDateTime(timestamp);
            // The year is padded to four digits, and every other part to two.
            return string.Format("{0:D4}年 {1:D2}月{2:D2}日{3:D2}时{4:D2}分{5:D2}秒",
                time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second);
        }

        public static string GetTimeFormat(long seconds, string format)
        {
            if (seconds < 0)
            {
                return string.Empty;
            }
            // Starts from 0001-01-01 at midnight, so the given format applies to an offset from
            // that point. A format showing only HH:mm:ss wraps every day: 90,000 s gives 01:00:00.
            DateTime dateTime = new DateTime().AddSeconds(seconds);
            return dateTime.ToString(format);
        }

        /// <summary>
        /// Scratch values for GetUniformedTimeString, kept in static fields that every call shares.
        /// </summary>
        private static int _temptimesec = 0;
        private static int _temptimehour = 0;

        private static int _temptimemin = 0;
        // 取得formate的时间: 1 变为 0:1,2004 变为 33:24
        public static string GetUniformedTimeString(int mTime)
        {
            // Splits the value into hours, minutes and seconds without zero-padding. 3,725 gives
            // 1:2:5. The hour part is left out when it is 0, so 2,004 gives 33:24.
            _temptimesec = mTime % (int)SecondsPerMinute;
            _temptimemin = mTime / (int)SecondsPerMinute;
            _temptimehour = _temptimemin / (int)MinutesPerHour;
            _temptimemin = _temptimemin % (int)MinutesPerHour;
            if (_temptimehour > 0 )
                return StringUtils.LinkText(_temptimehour.ToString(), ":",_temptimemin.ToString(),":",_temptimesec.ToString());
            else
                return StringUtils.LinkText(_temptimemin.ToString(),":",_temptimesec.ToString());

        }


        /// <summary>
        /// A value equal to int.MaxValue, checked through MathUtils.IsEqual, means there is no
        /// clamp on that side. Otherwise the time is clamped to the range, scaled to the largest
        /// unit that fits, and floored. 5,400 s becomes 1.5 hours and shows as 1 plus the hour
        /// name. Anything under 60 s stays in seconds.
        /// </summary>
        public string GetRoughTime(float timeInSeconds, float minShowTime = int.MaxValue, float maxShowTime = int.MaxValue)
        {
            float tempTime = MathUtils.IsEqual(maxShowTime, int.MaxValue) ? timeInSeconds : Math.Min(timeInSeconds, maxShowTime);
            tempTime = MathUtils.IsEqual(minShowTime, int.MaxValue) ? tempTime : Math.Max(tempTime, minShowTime);
            TextDictType timeType;
            if (tempTime < MinRoughTimeAgo)
            {
                timeType = TextDictType.SecondsName;
            }
            else if (tempTime < SecondsPerHour)
            {
                timeType = TextDictType.MinuteName;
                tempTime *= MinutesPerSecond;
            }
            else if (tempTime < SecondsPerDay)
            {
                timeType = TextDictType.HourName;
                tempTime *= HoursPerSecond;
            }
            else if (tempTime < SecondsPerWeek)
            {
                timeType = TextDictType.DayName;
                tempTime *= DaysPerSecond;
            }
            else
            {
                timeType = TextDictType.WeekName;
                tempTime *= WeeksPerSecond;
            }
            return StringUtils.LinkText(Math.Floor(tempTime).ToString(CultureInfo.InvariantCulture), ManagerMediator.TextDict.GetString(timeType));
        }

        public string GetRoughTimeAgo(float timeInSeconds, float minShowTime = MinRoughTimeAgo, float maxShowTime = MaxRoughTimeAgo)
        {
            // The default clamp runs from 60 seconds to 3 days, so 10 s shows as 1 minute and 10
            // days shows as 3 days. The rough string is then placed into the TimeAgo text.
            return ManagerMediator.TextDict.GetString(TextDictType.TimeAgo, GetRoughTime(timeInSeconds, minShowTime, maxShowTime));
        }

        public static long GetSecendTimesByDays(int days)
        {
            // The int is promoted to long before it is multiplied by 86,400, so large day counts
            // do not overflow int.
            return days * SecondsPerDay;
        }

        public long GetAfterTargetTime(long time)
        {
            // The offset is in milliseconds and is added to the current server time.
            return ServerTime + time;
        }

        public int GetServerKaiFuDays()
        {
            return 0;
        }
    }
}
