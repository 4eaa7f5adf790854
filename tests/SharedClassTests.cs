/*
 * Uses the shared helpers the way their callers do: shipped tables against their packed bytes,
 * cell parsing on a hand-made table, SystemTimeManager calendar maths, the daily and centre-server
 * refresh observers, timers, the task queue, collections, string, maths and path helpers, and
 * AppInfoConfig. Clock tests build a fresh clock and set ServerTime in milliseconds from Day(), so
 * the results do not depend on when they run. Tests that need frames run the shared BootedGame.
 * Those that swap a ManagerMediator clock, an environment variable or Application.version put the
 * old value back in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Loader;
using System.Text;
using System.Threading;
using com.bribevex;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using DataPacker;
using UnityEngine;
using Wintellect.PowerCollections;
using Xunit;
using AudioType = com.bribevex.SDK.Audio.AudioManager.AudioTypeSource.AudioType;

namespace Tests
{
    /// <summary>
    /// The shared classes as their callers use them: tables, clocks, task queue, collections, text,
    /// maths, paths and the app config.
    /// </summary>
    [Collection("game")]
    public class SharedClassTests
    {
        /// <summary>
        /// Hour is in milliseconds, so day + 10 * Hour is 10:00 on the fixed day.
        /// </summary>
        const long Hour = SystemTimeManager.MilliSecondsPerHour;

        readonly BootedGame _game;

        public SharedClassTests(BootedGame game)
        {
            _game = game;
        }

        /// <summary>Local midnight of Wednesday 4 March 2026 on the given clock's scale.</summary>
        static long Day(SystemTimeManager clock)
        {
            // Local noon is turned into milliseconds on the UTC scale and the clock rounds it down
            // to its own day start, which is the base the clock tests add hours to.
            return clock.GetStartTimeOfThisDay(SystemTimeManager.ConvertDateTimeToUTC(new DateTime(2026, 3, 4, 12, 0, 0)));
        }

        // ---- Tables ----

        [Fact]
        public void ShippedTablesLoadAndAreLookedUpByIdLineAndForeach()
        {
            var data = ManagerMediator.DataManager;
            var names = new List<string>();
            // Each of the three packed files is unpacked again from Resources so its row counts
            // can be compared with what DataManager loaded.
            foreach (var file in new[] { PathUtils.PublicTableFileResourcePath, PathUtils.ClientTableFileResourcePath, PathUtils.LanguageTableFileResourcePath })
            {
                var unpacker = new TableUnPacker(Resources.Load<TextAsset>(PathUtils.GetPathWithoutExtension(file)).bytes);
                unpacker.UnpackAll();
                for (int i = 0; i < unpacker.TableCount; i++)
                {
                    // Reflection is needed because the template type is only known at run time,
                    // from the table's name through TableLoader.TableTemplate.
                    var rowCount = typeof(DataManager).GetMethod("GetTableRowCount").MakeGenericMethod(TableLoader.TableTemplate(unpacker.TableNames[i]));
                    Assert.Equal(unpacker.TableContents[i].Count, rowCount.Invoke(data, null));
                    names.Add(unpacker.TableNames[i]);
                }
            }
            // These tables must be among those loaded; others may be too.
            Assert.Superset(new HashSet<string> { "audio", "client_guangbo", "message_box", "phone_draw_show", "sprite", "language", "text_dict", "channel" }, new HashSet<string>(names));

            var collision = data.GetTableData<TableTemplateAudio>(300000);
            Assert.Equal(AudioType.Scene, collision.AudioType);
            Assert.Equal(0.6f, collision.DefaultVolume, 5);
            Assert.False(collision.IsLoop);
            var exit = data.GetTableData<TableTemplateMessageBox>(14);
            Assert.Equal(UIDefine.Name.MessageBox1, exit.UIName);
            // An empty int cell is read as -1, as TableCellsFollowTheirTypeRules shows.
            Assert.Equal(-1, exit.Content2Id);
            Assert.True(exit.IsClose);

            var ids = new List<int>();
            data.TableTemplatesForeach<TableTemplateSprite>(row => ids.Add(row.TemplateId));
            Assert.Equal(data.GetTableRowCount<TableTemplateSprite>(), ids.Count);
            // The foreach visits every row in ascending id order, and the last line index gives
            // the last id, so line order and id order agree.
            Assert.Equal(ids.OrderBy(id => id), ids);
            Assert.Equal(ids[ids.Count - 1], data.GetTableDataByLine<TableTemplateSprite>(ids.Count - 1).TemplateId);
            Assert.Equal(ids[0], data.GetTableData<TableTemplateSprite>(ids[0]).TemplateId);

            // A missing id and a line one past the end both give null rather than throwing.
            Assert.Null(data.GetTableData<TableTemplateAudio>(12345));
            Assert.Null(data.GetTableDataByLine<TableTemplateSprite>(ids.Count));
        }

        [Fact]
        public void TableCellsFollowTheirTypeRules()
        {
            // A "#table" header line, a "#" comment line and one tab-separated row: id, an empty
            // int, a float, a bool, a known enum name, an unknown one, an int list, a float list,
            // a vector and a colour.
            var text = "#table cells\n# comment\n7\t\t2.5\ttrue\tScene\tNope\t1|2|3\t0.5|1\t1|2|3\t255|128|0\n";
            var unpacker = new TableUnPacker(Encoding.UTF8.GetBytes(text));
            unpacker.UnpackAll();
            var cells = new TableSerializer("cells", unpacker.TableContents[0], unpacker.StringCache);
            Assert.True(cells.CheckRow(0));

            int id = 0, empty = 0;
            float number = 0;
            bool flag = false;
            AudioType named = AudioType.Music, unknown = AudioType.Music;
            int[] ints = null;
            float[] floats = null;
            Vector3 vector = Vector3.zero;
            Color colour = default(Color);
            // Every call reads row 0 and the chain moves to the next cell each time, so these
            // calls must follow the column order.
            cells.Parse(0, ref id).Parse(0, ref empty).Parse(0, ref number).Parse(0, ref flag)
                .Parse(0, ref named, AudioType.UI).Parse(0, ref unknown, AudioType.UI)
                .Parse(0, ref ints).Parse(0, ref floats).Parse(0, ref vector).Parse(0, ref colour);

            // The empty int cell becomes -1.
            Assert.Equal(new[] { 7, -1 }, new[] { id, empty });
            Assert.Equal(2.5f, number);
            Assert.True(flag);
            Assert.Equal(AudioType.Scene, named);
            // An unknown enum name gives the fallback passed in instead of throwing.
            Assert.Equal(AudioType.UI, unknown);
            Assert.Equal(new[] { 1, 2, 3 }, ints);
            Assert.Equal(new[] { 0.5f, 1f }, floats);
            Assert.Equal(new Vector3(1, 2, 3), vector);
            // A colour cell is opaque.
            Assert.Equal(new Color(1f, 128f / 255f, 0f, 1f), colour);
        }

        // ---- Clocks ----

        [Fact]
        public void SystemTimeManagerGivesCalendarCountdownsResetsAndFormats()
        {
            // A fresh clock, so setting its ServerTime leaves the game's own clock alone.
            var clock = new SystemTimeManager();
            long day = Day(clock);
            // Half a second before 10:00, so that the few ms the clock runs on do not change whole seconds.
            long set = day + 10 * Hour - 500;
            clock.ServerTime = set;
            Thread.Sleep(30);
            // After it is set, ServerTime keeps running with real time: at least the 30 ms slept,
            // with room for a slow machine.
            Assert.InRange(clock.ServerTime - set, 30, 5000);

            Assert.Equal(3, clock.GetTodayOfWeek());
            Assert.Equal(31, clock.DaysInMonth(clock.ServerTime));
            // The week starts two days before a day that reports 3, that is on a Monday.
            Assert.Equal(day - 2 * 24 * Hour, clock.GetStartTimeOfThisWeek(clock.ServerTime));
            // A day's first millisecond is today, the millisecond before is yesterday, and exactly
            // 24 hours on counts as tomorrow.
            Assert.True(clock.IsToday(day + 1));
            Assert.True(clock.IsYesterdayOrEarlier(day - 1));
            Assert.True(clock.IsTomorrowOrLater(day + 24 * Hour));

            // From about 09:59:59.5, 12:00:00 is 7200.5 s away, giving 7200 whole seconds;
            // 09:00:00 has passed, so it counts to tomorrow: 82800.5 s gives 82800.
            Assert.Equal(7200, clock.GetCurrentTimeToTargerTime("12:00:00"));
            Assert.Equal(23 * 3600, clock.GetCurrentTimeToTargerTime("09:00:00"));
            // A target 5500 ms ahead gives 5; a target already past gives 0, not a negative count.
            Assert.Equal(5, clock.GetCurrentTimeToTargerTime(clock.ServerTime + 5500));
            Assert.Equal(0, clock.GetCurrentTimeToTargerTime(day));
            // The start is 124.5 s back on the shared clock; 475 fits a ten-minute span: 600 −
            // 124.5 = 475.5, kept as whole seconds.
            long start = ManagerMediator.SystemTimeManager.ServerTime - 124500;
            Assert.Equal(475, clock.GetRemainTimeSeconds(start, 10));

            // With a 05:00 reset, the last reset is today's 05:00; a stamp at 04:00 is before it
            // and needs a reset, one at 06:00 does not.
            Assert.Equal(day + 5 * Hour, clock.GetLastResetTime(TimeSpan.FromHours(5)));
            Assert.True(clock.NeedReset(TimeSpan.FromHours(5), day + 4 * Hour));
            Assert.False(clock.NeedReset(TimeSpan.FromHours(5), day + 6 * Hour));
            Assert.True(clock.IsInTimQuantumSystemTime("09:00:00", "11:00:00"));
            // A window whose end is before its start counts as empty rather than wrapping past
            // midnight.
            Assert.False(clock.IsInTimQuantumSystemTime("11:00:00", "09:00:00"));

            // 3725 s is 1 h 2 min 5 s, 90061 s is 1 day 1 h 1 min 1 s and 3665 s is 1 h 1 min 5 s;
            // the uniform string leaves out the leading zeros.
            Assert.Equal("01:02:05", SystemTimeManager.GetTimeHourMinuteSecondFormat(3725));
            Assert.Equal("1天01:01:01", SystemTimeManager.GetTimeDayHourMinuteSecondFormat(90061));
            Assert.Equal("01时01分05秒", SystemTimeManager.GetTimeDayMinuteSecondFormat(3665));
            Assert.Equal("03月04日", SystemTimeManager.GetTimeMonthDayFormat(day));
            Assert.Equal("1:2:5", SystemTimeManager.GetUniformedTimeString(3725));
        }

        [Fact]
        public void NearestTimeSkipsTimesThatHavePassed()
        {
            var clock = new SystemTimeManager();
            // The clock reads 19:23, so 01:00 has passed and 20:00 is nearer than 23:59; a null
            // list gives TimeSpan.MinValue.
            clock.ServerTime = Day(clock) + 19 * Hour + 23 * 60000;
            var times = new List<TimeSpan> { TimeSpan.FromHours(1), new TimeSpan(23, 59, 0), new TimeSpan(20, 0, 0) };
            Assert.Equal(new TimeSpan(20, 0, 0), clock.GetNearestTime(times));
            Assert.Equal(TimeSpan.MinValue, clock.GetNearestTime(null));
        }

        [Fact]
        public void SecondsAreCountedInWholeMilliseconds()
        {
            long before = SystemTimeManager.ConvertDateTimeToUTC(DateTime.Now) / 1000;
            // The stamp is current wall-clock time in whole seconds, so it falls between the two
            // readings around it.
            long stamp = SystemTimeManager.GetTimeStampBeforeGetServerTime();
            Assert.InRange(stamp, before, SystemTimeManager.ConvertDateTimeToUTC(DateTime.Now) / 1000);

            // 86,188,999 ms ahead is 86,188 whole seconds; through a float it read 86,189.
            var clock = new SystemTimeManager();
            clock.ServerTime = Day(clock) + 1;
            // 23:56:29 is 86189 s after midnight and the clock already stands 1 ms past it.
            Assert.Equal(86188, clock.GetCurrentTimeToTargerTime(new TimeSpan(23, 56, 29)));
            Assert.Equal(86188, clock.GetCurrentTimeToTargerTime(clock.ServerTime + 86188999));
        }

        [Fact]
        public void DailyObserverRunsAtItsResetTimeAndTellsTheNextRefresh()
        {
            // The shared clock is swapped for a fresh one while the daily manager runs on the
            // booted game's frames; OnHumanLogout and the saved clock undo this in finally.
            var saved = ManagerMediator.SystemTimeManager;
            var clock = new SystemTimeManager();
            ManagerMediator.SystemTimeManager = clock;
            var daily = ManagerMediator.DailyRefreshTimeManager;
            try
            {
                long day = Day(clock);
                // At 2.5 s before 10:00 the next refresh is 2 whole seconds away, and one frame
                // there must not run the observer.
                clock.ServerTime = day + 10 * Hour - 2500;
                int calls = 0;
                string name = daily.AddObserver("10:00:00", () => calls++);
                Assert.Equal(2, daily.GetNextRefreshIntervalTime(name));
                _game.Run("frames 1");
                Assert.Equal(0, calls);

                // At 0.5 s past 10:00 the observer runs once, and the next refresh is 86399.5 s
                // away, counted as SecondsPerDay − 1.
                clock.ServerTime = day + 10 * Hour + 500;
                _game.Run("frames 2");
                Assert.Equal(1, calls);
                Assert.Equal(SystemTimeManager.SecondsPerDay - 1, daily.GetNextRefreshIntervalTime(name));
                // An unknown observer name gives int.MaxValue.
                Assert.Equal(int.MaxValue, daily.GetNextRefreshIntervalTime("no such observer"));
            }
            finally
            {
                daily.OnHumanLogout();
                ManagerMediator.SystemTimeManager = saved;
            }
        }

        [Fact]
        public void CentreServerZeroObserverRunsAfterMidnightOnTheCentreClock()
        {
            var saved = ManagerMediator.CentreServerSystemTimeManager;
            var clock = new CentreServerSystemTimeManager();
            ManagerMediator.CentreServerSystemTimeManager = clock;
            var centre = ManagerMediator.CentreServerDailyRefreshTimeManager;
            try
            {
                long day = Day(clock);
                // At 1.5 s past midnight the interval is 1. Moved to 4 s, the reported next time
                // is day + 3000; once frames have run the observer it is called once and the value
                // is int.MaxValue again.
                clock.ServerTime = day + 1500;
                int calls = 0;
                string name = centre.AddZeroObserver(() => calls++);
                Assert.Equal(1, centre.GetNextRefreshIntervalTime(name));
                Assert.Equal(int.MaxValue, centre.GetNextRefreshTime(name));

                clock.ServerTime = day + 4000;
                Assert.Equal(day + 3000, centre.GetNextRefreshTime(name));
                _game.Run("frames 2");
                Assert.Equal(1, calls);
                Assert.Equal(int.MaxValue, centre.GetNextRefreshTime(name));
            }
            finally
            {
                centre.OnHumanLogout();
                ManagerMediator.CentreServerSystemTimeManager = saved;
            }
        }

        [Fact]
        public void TimerCountsUpFromItsStart()
        {
            // A whole second at least one second ahead of real time, so each step below lands on
            // an exact second; the Tick(0) first fixes that base.
            float t = (float)Math.Ceiling(Time.realtimeSinceStartup) + 1;
            var timer = TimerTimeManager.Instance;
            var seen = new List<int>();
            Time.realtimeSinceStartup = t;
            timer.Tick(0);
            // Counting up from 10: the start value is reported at once, then one more for each
            // second, giving 10, 11, 12, 13 over three ticks.
            timer.AddEveryDelegateToTimeCalc("r5 timer", 10, value => seen.Add(value));
            for (int second = 1; second <= 3; second++)
            {
                Time.realtimeSinceStartup = t + second;
                timer.Tick(1);
            }
            Assert.Equal(new[] { 10, 11, 12, 13 }, seen);
            Assert.True(timer.RemoveFromTimeCalc("r5 timer"));
            // RemoveFromTimeCalc is true for a known name; adding with -1 is refused.
            Assert.False(timer.AddEveryDelegateToTimeCalc("r5 timer", -1));
        }

        [Fact]
        public void CountDownTicksEveryWholeSecond()
        {
            // A clock that reaches each whole second exactly: every second is counted.
            float t = (float)Math.Ceiling(Time.realtimeSinceStartup) + 1;
            var seen = new List<int>();
            Time.realtimeSinceStartup = t;
            CountDownTimeManager.Instance.Tick(0);
            // Counting down from 4: reported at once, then 3, 2, 1, 0 over four whole seconds.
            CountDownTimeManager.Instance.AddEveryDelegateToTimeCalc("r5 whole seconds", 4, left => seen.Add(left));
            for (int second = 1; second <= 4; second++)
            {
                Time.realtimeSinceStartup = t + second;
                CountDownTimeManager.Instance.Tick(1);
            }
            CountDownTimeManager.Instance.RemoveFromTimeCalc("r5 whole seconds");
            Assert.Equal(new[] { 4, 3, 2, 1, 0 }, seen);
        }

        // ---- Task queue ----

        [Fact]
        public void TaskQueueDelaysTicksAndStopsGroups()
        {
            var tasks = ManagerMediator.TaskQueueManager;
            int delayed = 0, ticks = 0, ended = 0, stopped = 0;
            // A zero delay runs at once, before DelayAction returns.
            tasks.DelayAction(() => delayed++, 0);
            Assert.Equal(1, delayed);
            tasks.DelayAction(() => delayed++, 0.5f);
            tasks.TickAction(dt => ticks++, () => ended++, 0.25f);
            tasks.DelayAction(() => stopped++, 0.2f, "r5 stopped");
            tasks.StopGroup("r5 stopped");
            // 20 frames is 320 ms: the 0.25 s tick action has ended after about 250 / 16 = 15.6
            // ticks, the 0.5 s delay has not fired, and the stopped group never does.
            _game.Run("frames 20");
            Assert.Equal(1, delayed);
            Assert.Equal(1, ended);
            Assert.InRange(ticks, 15, 16);
            _game.Run("frames 20");
            Assert.Equal(2, delayed);
            Assert.Equal(0, stopped);
        }

        [Fact]
        public void LoopActionStopsAfterItsTimesFromOutsideAndFromInside()
        {
            var tasks = ManagerMediator.TaskQueueManager;
            int counted = 0, outside = 0, inside = 0, refused = 0;
            // A loop that runs at once, here for three runs; the one marked false waits for its
            // first interval.
            tasks.LoopAction(() => counted++, () => 0.1f, true, "r5 times", 3);
            tasks.LoopAction(() => outside++, 0.1f, false, "r5 outside");
            tasks.LoopAction(() =>
            {
                if (++inside == 2)
                {
                    tasks.StopGroup("r5 inside");
                }
            }, 0.1f, true, "r5 inside");
            // A zero interval is refused and the action never runs, not even once.
            tasks.LoopAction(() => refused++, 0f);
            Assert.Equal(1, counted);
            _game.Run("frames 20");
            // After 320 ms a 0.1 s loop has run two or three times; stopping its group must end it
            // there.
            tasks.StopGroup("r5 outside");
            int outsideAtStop = outside;
            _game.Run("frames 40");
            Assert.Equal(3, counted);
            Assert.InRange(outsideAtStop, 2, 3);
            Assert.Equal(outsideAtStop, outside);
            Assert.Equal(2, inside);
            Assert.Equal(0, refused);
        }

        // ---- Collections ----

        [Fact]
        public void TwoWayDictionaryKeepsBothMapsInStep()
        {
            // Values are unique too: adding a taken value throws and leaves no half-added key.
            var names = new TwoWayDictionary<string, int> { { "a", 1 } };
            Assert.Throws<ArgumentException>(() => names.Add("b", 1));
            Assert.False(names.ContainsKey("b"));
            // A pair is only removed if key and value both match.
            Assert.False(names.Remove(new KeyValuePair<string, int>("a", 2)));
            Assert.Equal(1, names["a"]);

            // Setting a taken value through the indexer moves it: the old key "a" goes, leaving
            // one entry.
            names["b"] = 1;
            Assert.False(names.ContainsKey("a"));
            Assert.True(names.TryGetKey(1, out var key) && key == "b");
            Assert.Single(names);
        }

        [Fact]
        public void PairKeyDictionariesFindValuesByBothKeys()
        {
            var plain = new PairKeyDictionary<int, string, string>();
            plain.Add(1, "x", "one-x");
            var ordered = new OrderredPairKeyDictionary<int, string, string>();
            ordered.Add(2, "a", "two-a");
            ordered.Add(1, "b", "one-b");
            ordered.AddAll(plain);
            ordered[2, "a"] = "changed";

            Assert.Equal("one-x", plain[1, "x"]);
            // The ordered keys sort by the first key, then the second, including those copied in
            // by AddAll.
            Assert.Equal(new[] { new Pair<int, string>(1, "b"), new Pair<int, string>(1, "x"), new Pair<int, string>(2, "a") }, ordered.Keys);
            Assert.True(ordered.TryGetValue(2, "a", out var value) && value == "changed");
            Assert.False(plain.TryGetValue(1, "y", out _));
            // Adding a pair already present throws; removing a pair that is absent returns false.
            Assert.Throws<ArgumentException>(() => ordered.Add(1, "x", "again"));
            Assert.True(ordered.Remove(1, "x"));
            Assert.False(plain.Remove(2, "a"));
        }

        // ---- Text, maths, paths ----

        [Fact]
        public void StringUtilsFormatsNumbersColoursAndRichText()
        {
            // Below ten thousand the number is shown as is; 123456 becomes 12W and 1234567890
            // becomes 12Y, whole units only.
            Assert.Equal("1234", StringUtils.ShowMillionUnits(1234));
            Assert.Equal("12W", StringUtils.ShowMillionUnits(123456));
            Assert.Equal("12Y", StringUtils.ShowMillionUnits(1234567890));
            Assert.Equal("12万", "12W".ShowMillionUnits());
            // The hex string carries alpha, FF for an opaque colour.
            Assert.Equal("FF8000FF", StringUtils.ColorToHex(new Color(1f, 128f / 255f, 0f)));
            Assert.Equal(new Color(1f, 128f / 255f, 0f, 1f), "FF8000FF".HexToColor());
            Assert.Equal("<color=#FF0000>hot</color>", "hot".FormatColor(StringUtils.Red));
            Assert.Equal("<size=30>big</size>", "big".FormatSize(30));
            // A size of 0 gives an empty string, dropping the text as well.
            Assert.Equal(string.Empty, "big".FormatSize(0));
            Assert.Equal(-12, "-12".ToInt());
            // Text that is not a number gives -1, while an empty piece in ToIntArray gives 0.
            Assert.Equal(-1, "1x".ToInt());
            Assert.Equal(new[] { 1, 0, 3 }, "1,,3".ToIntArray(","));
            Assert.Equal(-2.5f, "-2.5".ToFloat());
            // "&n" turns into a newline and "&r" into a space.
            Assert.Equal("a\nb c", "a&nb&rc".TransformString());
        }

        [Fact]
        public void StringUtilsRulesGiveYellowSixDecimalsAndChineseUnits()
        {
            // The "#" is stripped and the hex padded with F to eight digits, so the alpha reads
            // full.
            Assert.Equal(new Color(1f, 1f, 0f, 1f), StringUtils.Yellow.Substring(1).PadRight(8, 'F').HexToColor());
            // Digits past the sixth decimal are dropped, so both strings read 0 and the long one
            // does not throw.
            Assert.Equal(0f, "0.0000009".ToFloat());
            Assert.Equal(0f, ("0." + new string('0', 50) + "5").ToFloat());
            // Whole numbers end with a space; a decimal adds the 角 and 分 part after it.
            Assert.Equal("一十 ", StringUtils.ArabNumberToChn(10));
            Assert.Equal("一十万零一十 ", StringUtils.ArabNumberToChn(100010));
            Assert.Equal("一千二百三十四 五角六分", StringUtils.ArabNumberToChn(1234.56m));
            Assert.Equal("负七 ", StringUtils.ArabNumberToChn(-7));
        }

        [Fact]
        public void MathUtilsClampsDividesAndAddsSafely()
        {
            // The two bounds are passed in either order across these calls.
            Assert.Equal(3, 5.MinMax(3, 0));
            // Ints are clamped without going through float.
            Assert.Equal(16777217, 16777217.MinMax(0, int.MaxValue));
            // Like 16777217 (2^24 + 1), int.MaxValue cannot be held exactly by a float, yet both
            // come back unchanged.
            Assert.Equal(int.MaxValue, int.MaxValue.MinMax(0, int.MaxValue));
            Assert.Equal(2.5f, 2.5f.MinMax(0f, 10f));
            Assert.Equal(2L, 7L.SafeDivideLong(3));
            // A zero divisor gives 0 instead of throwing or giving infinity.
            Assert.Equal(0L, 7L.SafeDivideLong(0));
            Assert.Equal(0f, 1f.SafeDivideFloat(0f));
            Assert.Equal(1.23f, 1.23456f.HoldPrecision(2));
            Assert.True(MathUtils.IsOdd(7));
            // The upper bound is exclusive: 2 to 4.
            Assert.InRange(MathUtils.Random(2, 5), 2, 4);
        }

        [Theory]
        [InlineData(30000, 10000, true, short.MaxValue)]
        [InlineData(-30000, 10000, false, -20000)]
        public void ShortAdditionDetectsOverflow(int a, int b, bool overflow, int sum)
        {
            // 30000 + 10000 = 40000 is above 32767, so it overflows and the safe add stops at
            // short.MaxValue; −30000 + 10000 = −20000 fits.
            Assert.Equal(overflow, ((short)a).IsShortAddOverflow((short)b));
            Assert.Equal(sum, ((short)a).SafeAddShort((short)b));
        }

        [Fact]
        public void PathUtilsConvertsPathsAndHandlesFolders()
        {
            // "Assets/Resources/" and the extension are stripped; a path outside Resources gives
            // an empty string.
            Assert.Equal("Bytes/A", PathUtils.GetResourcePathFromAssetPath("Assets/Resources/Bytes/A.bytes"));
            Assert.Equal("Bytes/A.bytes", PathUtils.GetResourcePathFromAssetPathWithExtension("Assets/Resources/Bytes/A.bytes"));
            Assert.Equal(string.Empty, PathUtils.GetResourcePathFromAssetPath("Assets/Other/A.bytes"));
            Assert.Equal("Assets/Resources/Bytes/A.bytes", PathUtils.GetAssetPathFromResourcePath("Bytes/A.bytes"));
            // The bundle key is the asset path in lower case with '/' replaced by '_'.
            Assert.Equal("assets_ui_a.png", PathUtils.GetPatchBundleKeyFromAssetPath("Assets/UI/A.png"));
            // Backslashes and doubled separators become single '/'.
            Assert.Equal("a/b/c", PathUtils.CombinePath("a\\", "/b", "c"));
            Assert.Equal("Bytes/A", PathUtils.GetPathWithoutExtension("Bytes/A.bytes"));
            Assert.Equal("png", PathUtils.GetExtensionWithoutPoint("a.png"));

            // Under the game's data path; the whole tree is deleted in finally, even when an
            // assert fails.
            string root = Path.Combine(_game.DataPath, "r5-folders");
            try
            {
                File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(root, "from", "sub")).FullName, "x.txt"), "x");
                PathUtils.DirectoryCopy(Path.Combine(root, "from"), Path.Combine(root, "to"));
                Assert.Equal(Path.Combine("sub", "x.txt"), PathUtils.MakeRelativePath(Path.Combine(root, "to"), Path.Combine(root, "to", "sub", "x.txt")));
                Assert.Single(PathUtils.GetFilesInDirectory(Path.Combine(root, "to")));
                PathUtils.DirectoryDelete(Path.Combine(root, "from"));
                // Afterwards the source counts as empty, and a missing directory gives an empty
                // file list rather than throwing.
                Assert.True(PathUtils.IsEmptyDirectory(Path.Combine(root, "from")));
                Assert.Empty(PathUtils.GetFilesInDirectory(Path.Combine(root, "missing")));
            }
            finally
            {
                PathUtils.DirectoryDelete(root);
            }
        }

        [Fact]
        public void DeleteUnityDirectoryRemovesFilesFoldersAndTheirMetaFiles()
        {
            string root = Path.Combine(_game.DataPath, "r5-unity");
            try
            {
                Directory.CreateDirectory(Path.Combine(root, "Folder"));
                foreach (var name in new[] { "Folder.meta", "A.png", "A.png.meta", "A.meta" })
                {
                    File.WriteAllText(Path.Combine(root, name), name);
                }
                // Deleting an entry also deletes its ".meta" file; A.meta belongs to no deleted
                // entry and stays, and a missing path does not throw.
                PathUtils.DeleteUnityDirectory(Path.Combine(root, "Folder"));
                PathUtils.DeleteUnityDirectory(Path.Combine(root, "A.png"));
                PathUtils.DeleteUnityDirectory(Path.Combine(root, "Missing.png"));
                Assert.Equal(new[] { "A.meta" }, Directory.GetFileSystemEntries(root).Select(Path.GetFileName));
            }
            finally
            {
                PathUtils.DirectoryDelete(root);
            }
        }

        [Fact]
        public void DownloadedBundleIsFoundUnderAnArchiveRootWithCapitals()
        {
            // A fresh copy of the game assembly, so that PathUtils takes a persistentDataPath with capitals.
            string root = Path.Combine(_game.DataPath, "Persistent-R5");
            string saved = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
            // A collectible load context, unloaded in finally. Types from the copy differ from the
            // compiled-against ones, so they are reached by reflection.
            var context = new AssemblyLoadContext("r5 capitals", true);
            try
            {
                Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", root);
                var pathUtils = context.LoadFromAssemblyPath(typeof(PathUtils).Assembly.Location).GetType(typeof(PathUtils).FullName);
                string download = (string)pathUtils.GetField("DownloadArchivePath").GetValue(null);
                string bundle = (string)pathUtils.GetField("StreamingAssetsWWWPath").GetValue(null) + "UI/Main.bundle";
                // The archived copy is stored all lower case while the requested bundle path has
                // capitals.
                string archived = PathUtils.CombinePath(download, "assets/streamingassets/ui/main.bundle");
                Directory.CreateDirectory(Path.GetDirectoryName(archived));
                File.WriteAllText(archived, "bundle");

                // The download archive lies under the capitalised persistent root.
                Assert.StartsWith(root, download);
                Assert.Equal(archived, pathUtils.GetMethod("GetStreamingAssetsBundlePath").Invoke(null, new object[] { bundle }));
                // A bundle with no archived copy comes back unchanged.
                Assert.Equal(bundle + "2", pathUtils.GetMethod("GetStreamingAssetsBundlePath").Invoke(null, new object[] { bundle + "2" }));
            }
            finally
            {
                Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", saved);
                context.Unload();
            }
        }

        // ---- App config ----

        [Fact]
        public void AppInfoConfigAnswersVersionAndFeatureQueriesForThisPackage()
        {
            var config = ConfigManager.AppInfoConfig;
            // The values this package's config gives; an unknown bundle id gives null.
            Assert.Equal(10000, config.GetAppVersion());
            Assert.Equal("1", config.GetAppFValue());
            Assert.Equal(3, config.GetAppAdRate());
            Assert.Equal(30, config.GetAppMaxTiliCount());
            Assert.True(config.GetAppIsTurn());
            Assert.False(config.GetAppIsIOSScore());
            Assert.False(config.IsForceUpdate());
            Assert.False(config.IsUpdateByBrowser());
            Assert.False(config.IsNextVersion());
            Assert.Null(config.GetAppByBundleID("com.example.other"));
        }

        [Theory]
        [InlineData("1.0.1", true)]
        [InlineData("1.0", false)]
        public void NextVersionMatchesWholeEntriesOnly(string appVersion, bool next)
        {
            string saved = Application.version;
            try
            {
                // Application.version is set for the check and restored in finally. "1.0.1" counts
                // as the next version and "1.0" does not, so a partial match is not enough.
                Application.version = appVersion;
                Assert.Equal(next, ConfigManager.AppInfoConfig.IsNextVersion());
            }
            finally
            {
                Application.version = saved;
            }
        }
    }
}
