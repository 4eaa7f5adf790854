/*
 * Turns a list of times of day into refresh entries that can be daily or weekly. The constructor
 * copies only the valid entries and marks each one daily, leaving WeekDay at 0.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 按天或按星期几的刷新时刻；由 TimeSpanOfDayArray 构造时全部是每天的有效时刻。
    /// </summary>
    public class WeekTimeSpanOfDayArray
    {
        public class Element
        {
            /// <summary>
            /// When false, the entry repeats every day at TimeSpan and WeekDay is not set.
            /// </summary>
            public bool IsWeek;
            public int WeekDay;
            public TimeSpan TimeSpan;
        }

        public WeekTimeSpanOfDayArray(TimeSpanOfDayArray timeSpanOfDayArray)
        {
            Elements = new List<Element>();
            foreach (var element in timeSpanOfDayArray.Elements)
            {
                if (element.Valid)
                {
                    Elements.Add(new Element { IsWeek = false, TimeSpan = element.TimeSpan });
                }
            }
        }

        public List<Element> Elements { get; private set; }
    }
}
