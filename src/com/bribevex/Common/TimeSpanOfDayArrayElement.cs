/*
 * One time of day plus a Valid flag; WeekTimeSpanOfDayArray copies only the entries marked valid.
 */
using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 一天中的一个时刻。
    /// </summary>
    public class TimeSpanOfDayArrayElement
    {
        public TimeSpan TimeSpan { get; set; }

        public bool Valid { get; set; }
    }
}
