/*
 * Wraps a list of times of day and keeps the caller's list by reference, so later changes to that
 * list show up here.
 */
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 一天中的若干时刻。
    /// </summary>
    public class TimeSpanOfDayArray
    {
        public TimeSpanOfDayArray(List<TimeSpanOfDayArrayElement> elements)
        {
            Elements = elements;
        }

        public List<TimeSpanOfDayArrayElement> Elements { get; private set; }
    }
}
