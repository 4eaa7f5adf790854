/*
 * Routes the game's log calls to Unity's console, to an optional in-game console callback and to
 * one file per severity, and adds profiling helpers built on stopwatches. The static Log, LogInfo,
 * LogWarning, LogError, LogException and LogDataInfo methods build a prefixed message under one
 * shared lock and pass it to the singleton's private _Log methods, which call UnityEngine.Debug.
 * Unity then raises logMessageReceived, and OutPutLog, subscribed in the constructor, appends the
 * text to the file for that LogType and rotates the file once it grows past MathUtils.BytesPerMb.
 * CompressAllLogFiles later moves that folder aside, merges its files and stores an LZMA archive
 * in the zip folder. The stopwatch, atlas, sprite and FPS methods collect timings and resource
 * statistics in memory, and the outPut and Save methods write them as text and tab-separated files
 * into the same log folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using com.bribevex.Context.UI;
using com.bribevex.Framework.FrameWork;
using com.bribevex.SDK;
using UnityEngine;
using Debug = UnityEngine.Debug;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace com.bribevex.Common
{
    /// <summary>
    /// The single instance is reached through Singleton&lt;LogManager&gt;.Instance. Its constructor
    /// hooks Unity's log event, so OnDestroy must run to unhook it. Until then, Unity's event keeps
    /// a reference to the handler and keeps calling it.
    /// </summary>
    public class LogManager : Singleton<LogManager>
    {
        public const long Recvtime = 150;

        /// <summary>
        /// When false, every _Log* method returns before calling Debug. This class's messages then
        /// reach neither Unity, the console callback nor the files, while log output from other
        /// code still reaches OutPutLog.
        /// </summary>
        public bool IsShowLog = true;
        /// <summary>
        /// Only Log checks this flag. When it is false, Log is silent unless Debug.isDebugBuild is
        /// true. LogInfo, LogWarning, LogError, LogException and LogDataInfo ignore it.
        /// </summary>
        public bool DebugLogInReleaseBuild = true;

        /// <summary>
        /// Payload handed to the console callback: the severity this class logged with and the
        /// finished message text, stored as object.
        /// </summary>
        public struct ConsoleLogData
        {
            public LogType Type;
            public object ConsoleLog;
        }

        public delegate void AddLogInConsoleDelegate(ConsoleLogData logData);
        /// <summary>
        /// Backing field for PlayCombatStatus. Assign through the property so that _oldTime is
        /// reset when combat starts.
        /// </summary>
        private bool _PlayCombatStatus=false;

        /// <summary>
        /// Optional receiver set by SetAddLogInConsoleDelegate. It only sees messages logged
        /// through this class's _Log* methods, not other Unity log output.
        /// </summary>
        private AddLogInConsoleDelegate _addLogInConsoleDelegate;

        private readonly string _logStorePath;//log路径
        private readonly string _logZipStorePath; //压缩用log路径
        private string _lastUInameStr;

        /// <summary>
        /// Full path of each live log file, indexed by (int)LogType, so the array order must match
        /// Unity's LogType numbering.
        /// </summary>
        private readonly string[] _logFilePath;
        /// <summary>
        /// Next rotation suffix for each LogType, using the same indexing as _logFilePath.
        /// CompressAllLogFiles sets them back to zero.
        /// </summary>
        private readonly int[] _logFileCount = new int[5];

        /// <summary>
        /// Serializes message building across threads. C# lock is reentrant on the same thread, so
        /// LogDataInfo can call LogError while it already holds it.
        /// </summary>
        private static readonly object s_LogLock = new object();
        /// <summary>
        /// Per-file locks keyed by bare file name. For example, Path.ChangeExtension("Error",
        /// "log") gives "Error.log". GetLogLocker hands these out only for the five live files in
        /// the log folder; rotated files have no entry.
        /// </summary>
        private readonly Dictionary<string, object> _logFileLocker = new Dictionary<string, object>
        {
            {Path.ChangeExtension(LogType.Assert.ToString(), "log"), new object()},
            {Path.ChangeExtension(LogType.Log.ToString(), "log"), new object()},
            {Path.ChangeExtension(LogType.Warning.ToString(), "log"), new object()},
            {Path.ChangeExtension(LogType.Error.ToString(), "log"), new object()},
            {Path.ChangeExtension(LogType.Exception.ToString(), "log"), new object()}
        };

        /// <summary>
        /// Per-UI timing and atlas rows keyed by the UIDefine.Name text. PrintWatch stages and
        /// GetObjAtlas fill it, and outPutStopWatchLog writes it as the CSV body.
        /// </summary>
        private readonly Dictionary<string, StopWatchPrefabPerReport> _reports = new Dictionary<string, StopWatchPrefabPerReport>();
        /// <summary>
        /// AssetBuildPipeLine gets no stopwatch in _stopwatchDict, so the typed methods do nothing
        /// for it, and PrintWatch returns -1.
        /// </summary>
        public enum StopWatchType
        {
            UI = 0,//UI=0
            PreloadScene,
            PreloadSceneSingleDetail,
            Monitoring,
            AssetBuildPipeLine
        }
        /// <summary>
        /// These two flags gate the stopwatch and atlas helpers. Monitoring follows
        /// IsPrintUIStopWatch, and the parameterless methods run when either flag is set.
        /// </summary>
        public bool IsPrintUIStopWatch;
        public bool IsPrintScneStopWatch;
        private readonly string _watchLogPath;
        /// <summary>
        /// Lines collected by PrintWatch and GetObjAtlas. outPutStopWatchLog writes them to
        /// watchLog.txt.
        /// </summary>
        private readonly List<string> _watchLogList;
        private readonly List<float> _playCombatFpsData;//切后台的时候保存数据
        /// <summary>
        /// Parallel to _playCombatFpsData. Entry i holds the seconds between _oldTime and the
        /// moment sample i was added.
        /// </summary>
        private readonly List<float> _palyComboatFpsTime;
        private readonly string _watchLogName;
        /// <summary>
        /// The one untyped stopwatch, shared by StartWatch(), StopWatch(), ResetWatch() and
        /// PrintWatch(string).
        /// </summary>
        private readonly Stopwatch _stopwatch;
        /// <summary>
        /// Maps a UI name string to its prefab name. AddatlasObjList uses it so that GetObjAtlas
        /// runs only once per UI name.
        /// </summary>
        public System.Collections.Hashtable _atlasObjList; //图集相同　合并　统计
        /// <summary>
        /// Only the values of this table are written, one line each, by outPutDrawCallLog.
        /// Hashtable enumeration order is unspecified, so row order is too.
        /// </summary>
        private readonly System.Collections.Hashtable DrawCallList;

        /// <summary>
        /// Typed stopwatches, created once in the constructor and cleared in OnDestroy. After
        /// OnDestroy, every typed lookup fails and the methods return early.
        /// </summary>
        private readonly Dictionary<StopWatchType, Stopwatch> _stopwatchDict;

        /// <summary>
        /// Keyed by the stopwatch type name combined with a caller-chosen subType. Entries are
        /// created on start and removed on print.
        /// </summary>
        private readonly Dictionary<string, Stopwatch> _singleStepStopWatches;//只用到了打开UI的记录
        /// <summary>
        /// Static, so it is shared by every instance. It holds Time.time from the last time
        /// PlayCombatStatus was set to true.
        /// </summary>
        public static float _oldTime;
        /// <summary>
        /// Replaces any earlier callback; passing null turns console forwarding off.
        /// </summary>
        public void SetAddLogInConsoleDelegate(AddLogInConsoleDelegate dele)
        {
            _addLogInConsoleDelegate = dele;
        }

        public LogManager()
        {
            _watchLogName="watchLog";
            // Subscribed first, so every later Unity log, including those from this class, flows
            // into OutPutLog.
            Application.logMessageReceived += OutPutLog;
            _PlayCombatStatus = false;
            _logStorePath = Application.persistentDataPath + "/" + "log/";
            // The watch, CSV and FPS outputs share the "log/" folder with the per-type log files,
            // so CompressAllLogFiles also moves and archives any of them present at that time.
            _watchLogPath = Application.persistentDataPath + "/" + "log/";
            _logZipStorePath =Application.persistentDataPath + "/" + "logzip/";
            _watchLogList = new List<string>();
            _stopwatch = new Stopwatch();
            _atlasObjList = new System.Collections.Hashtable();
            _playCombatFpsData = new List<float>();//切后台的时候保存数据
            _palyComboatFpsTime = new List<float>();
            DrawCallList = new System.Collections.Hashtable();//最终写入表格的时候只用这个
            _lastUInameStr = string.Empty;
            // Only four of the five StopWatchType values get an entry.
            _stopwatchDict = new Dictionary<StopWatchType, Stopwatch>
        {
            {StopWatchType.UI, new Stopwatch()},
            {StopWatchType.PreloadScene, new Stopwatch()},
            {StopWatchType.PreloadSceneSingleDetail, new Stopwatch()},
            {StopWatchType.Monitoring, new Stopwatch()}
        };
            _singleStepStopWatches = new Dictionary<string, Stopwatch>();

            // Unity numbers LogType as Error 0, Assert 1, Warning 2, Log 3 and Exception 4, which
            // is why the array is in this order. For example, _logFilePath[(int)LogType.Warning]
            // ends in "Warning.log".
            _logFilePath = new[]{
                Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Error.ToString()), "log"),
                Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Assert.ToString()), "log"),
                Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Warning.ToString()), "log"),
                Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Log.ToString()), "log"),
                Path.ChangeExtension(Path.Combine(_logStorePath, LogType.Exception.ToString()), "log")
            };
        }

        /// <summary>
        /// Call outPutStopWatchLog before this if the collected watch lines are wanted, because
        /// clearing _watchLogList discards them.
        /// </summary>
        public void OnDestroy()
        {
            Application.logMessageReceived -= OutPutLog;
            _stopwatchDict.Clear();
            _watchLogList.Clear();
        }


        /// <summary>
        /// Builds "D/[ClientLog]:" followed by local time as day of month, hours, minutes, seconds
        /// and milliseconds, then ":" and the joined contents. It logs at LogType.Log.
        /// </summary>
        public static void Log(params object[] contents)
        {
            lock (s_LogLock)
            {
                // Checked inside the lock, so the gate and the write see the same flag values.
                if (!Singleton<LogManager>.Instance.DebugLogInReleaseBuild && !Debug.isDebugBuild) return;
                var message = StringUtils.LinkText("D/[ClientLog]:", DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture), ":", StringUtils.LinkText(contents));
                Singleton<LogManager>.Instance._Log(message);
            }
        }

        /// <summary>
        /// With no arguments, the format string is logged as it is. For example, LogFormat("{0}")
        /// logs "{0}" instead of making string.Format throw FormatException. The same rule holds
        /// for the other *Format methods.
        /// </summary>
        public static void LogFormat(string format, params object[] contents)
        {
            Log(contents.Length == 0 ? format : string.Format(format, contents));
        }


        /// <summary>
        /// Same layout as Log but with an "I/" prefix. It ignores DebugLogInReleaseBuild and still
        /// ends up at LogType.Log in Log.log.
        /// </summary>
        public static void LogInfo(params object[] contents)
        {
            lock (s_LogLock)
            {
                var message = StringUtils.LinkText("I/[ClientLog]:", DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture), ":", StringUtils.LinkText(contents));
                Singleton<LogManager>.Instance._Log(message);
            }
        }

        public static void LogInfoFormat(string format, params object[] contents)
        {
            LogInfo(contents.Length == 0 ? format : string.Format(format, contents));
        }


        /// <summary>
        /// Each value's number becomes the event ID and its name becomes the event name in
        /// LogDataInfo's output line.
        /// </summary>
        public enum DaDianDefine //打点存日志
        {
            InitAfterHotUpdate_1 = 1,
            Login_2 = 2,
            LoginSDK_3 = 3,
            LoginResult_4 = 4,
            Enter_5 = 5,
            PlayBattle0_6 = 6,
            PlayStory2_7 = 7
        }
        /// <summary>
        /// Writes one pipe-separated event line at LogType.Log. Unlike Log, it adds no local
        /// timestamp of its own and ignores DebugLogInReleaseBuild.
        /// </summary>
        public static void LogDataInfo(DaDianDefine daDianDefine)
        {
            lock (s_LogLock)
            {
                // A value that fails TypeUtils.IsEnumDefined, such as a cast integer with no
                // matching member, is reported as an error, and no event line is written.
                if (!TypeUtils.IsEnumDefined(daDianDefine))
                {
                    LogError("not found DaDianDefineName");
                    return;
                }
                // The channel row supplies the last field. Without it, the method logs an error
                // and writes nothing.
                TableTemplateChannel channelData = ManagerMediator.DataManager.GetTableData<TableTemplateChannel>(ManagerMediator.ConfigManager.ChannelConfig.ChannelID);
                if (channelData == null)
                {
                    LogError("未找到目标渠道数据  渠道Id:" + ManagerMediator.ConfigManager.ChannelConfig.ChannelID);
                    return;
                }
                // Field order: start time, numeric ID, member name, device Udid, last account,
                // operating system, device model, channel English name. For example, Login_2
                // contributes "|2|Login_2|".
                string message = StringUtils.LinkText
                (
                    "[DataLog]",
                    ManagerMediator.SystemTimeManager.StartTime,
                    "|",
                    (int)daDianDefine, //事件枚举ID
                    "|",
                    daDianDefine.ToString(), //事件枚举名
                    "|",
                    UnitySingletonPersistent<PlatformDevice>.Instance.Udid,
                    "|",
                    ManagerMediator.GameRecord.System.LastAccount,
                    "|",
                    UnitySingletonPersistent<PlatformDevice>.Instance.OperatingSystem,
                    "|",
                    UnitySingletonPersistent<PlatformDevice>.Instance.DeviceModel,
                    "|",
                    channelData.ChannelEnglishName
                );
                Singleton<LogManager>.Instance._Log(message);
            }
        }
        /// <summary>
        /// Same layout as Log with a "W/" prefix. It ends up in Warning.log and is not gated by
        /// DebugLogInReleaseBuild.
        /// </summary>
        public static void LogWarning(params object[] contents)
        {
            lock (s_LogLock)
            {
                var message = StringUtils.LinkText("W/[ClientLog]:", DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture), ":", StringUtils.LinkText(contents));
                Singleton<LogManager>.Instance._LogWarning(message);
            }
        }

        public static void LogWarningFormat(string format, params object[] contents)
        {
            LogWarning(contents.Length == 0 ? format : string.Format(format, contents));
        }

        /// <summary>
        /// Same layout as Log with an "E/" prefix. It ends up in Error.log and is not gated by
        /// DebugLogInReleaseBuild.
        /// </summary>
        public static void LogError(params object[] contents)
        {
            lock (s_LogLock)
            {
                var message = StringUtils.LinkText("E/[ClientLog]:", DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture), ":", StringUtils.LinkText(contents));
                Singleton<LogManager>.Instance._LogError(message);
            }
        }

        public static void LogErrorFormat(string format, params object[] contents)
        {
            LogError(contents.Length == 0 ? format : string.Format(format, contents));
        }

        /// <summary>
        /// Unlike the other methods, the timestamp uses the invariant culture's general pattern
        /// (month/day/year hours:minutes:seconds) without milliseconds. The result goes to
        /// Exception.log.
        /// </summary>
        public static void LogException(params object[] contents)
        {
            lock (s_LogLock)
            {
                var message = StringUtils.LinkText("FAULT_[ClientLog]:", DateTime.Now.ToString(CultureInfo.InvariantCulture), ":", StringUtils.LinkText(contents));
                Singleton<LogManager>.Instance._LogException(message);
            }
        }

        public static void LogExceptionFormat(string format, params object[] contents)
        {
            LogException(contents.Length == 0 ? format : string.Format(format, contents));
        }

        /// <summary>
        /// Restarts the untyped stopwatch from zero, but only when at least one print flag is set.
        /// </summary>
        public void StartWatch()
        {
            if (!IsPrintUIStopWatch && !IsPrintScneStopWatch) return;
            _stopwatch.Reset();
            _stopwatch.Start();
        }
        /// <summary>
        /// The same three gates appear in every typed method, except that StopWatch(type) has only
        /// the first two.
        /// </summary>
        public void StartWatch(StopWatchType stopWatchType)
        {
            if (!IsPrintUIStopWatch && stopWatchType == StopWatchType.UI) return;//是不是打印UIStopWatch
            if (!IsPrintScneStopWatch && (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)) return;//是不是打印场景
            if (!IsPrintUIStopWatch && stopWatchType == StopWatchType.Monitoring) return; //暂时由UI统计的开关控制

            // AssetBuildPipeLine never has an entry.
            if (!_stopwatchDict.TryGetValue(stopWatchType, out var stopwatch)) return;
            // Monitoring is started without a reset, so it accumulates across start and stop
            // pairs. For example, 40 ms, a stop, then 60 ms more reads 100. The other types
            // restart from zero.
            if (stopWatchType == StopWatchType.Monitoring)
            {
                stopwatch.Start();
            }
            else
            {
                stopwatch.Reset();
                stopwatch.Start();
            }


        }
        /// <summary>
        /// Creates the stopwatch for this type and subType on first use. Monitoring accumulates
        /// across starts in the same way as in StartWatch.
        /// </summary>
        public void StartSingleStepWatch(StopWatchType stopWatchType, string subType)
        {
            if (!IsPrintUIStopWatch && stopWatchType == StopWatchType.UI) return;//是不是打印UIStopWatch
            if (!IsPrintScneStopWatch && (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)) return;//是不是打印场景
            if (!IsPrintUIStopWatch && stopWatchType == StopWatchType.Monitoring) return; //暂时由UI统计的开关控制

            string fullKey = StringUtils.LinkText(stopWatchType.ToString(), subType);

            if (!_singleStepStopWatches.TryGetValue(fullKey, out var stopwatch))
            {
                stopwatch = new Stopwatch();
                _singleStepStopWatches.Add(fullKey, stopwatch);
            }
            if (stopWatchType == StopWatchType.Monitoring)
            {
                stopwatch.Start();
            }
            else
            {
                stopwatch.Reset();
                stopwatch.Start();
            }


        }

        /// <summary>
        /// Only the UI and scene gates are checked here, so a Monitoring stopwatch is stopped
        /// whatever IsPrintUIStopWatch says. Stop keeps the elapsed time for a later PrintWatch.
        /// </summary>
        public void StopWatch(StopWatchType stopWatchType)
        {
            if (!IsPrintUIStopWatch && stopWatchType == StopWatchType.UI) return;//是不是打印UIStopWatch
            if (!IsPrintScneStopWatch && (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)) return;//是不是打印场景


            if (!_stopwatchDict.TryGetValue(stopWatchType, out var stopwatch)) return;
            stopwatch.Stop();
        }

        /// <summary>
        /// Reset both stops and zeroes each typed stopwatch, whatever the flags are. The untyped
        /// stopwatch and the single-step stopwatches are left untouched.
        /// </summary>
        public void StopAllWatch()
        {
            foreach (var item in _stopwatchDict)
            {
                if (item.Value != null) item.Value.Reset();
            }
        }
        /// <summary>
        /// Pauses the untyped stopwatch without clearing it, so StartWatch() or PrintWatch(string)
        /// decides what happens next.
        /// </summary>
        public void StopWatch()
        {
            if (!IsPrintUIStopWatch && !IsPrintScneStopWatch) return;
            _stopwatch.Stop();
        }
        public void ResetWatch()
        {
            if (!IsPrintUIStopWatch && !IsPrintScneStopWatch) return;
            _stopwatch.Reset();
        }

        /// <summary>
        /// Works as a lap timer: it logs the elapsed time as a warning, then restarts from zero.
        /// For example, calls made 120 ms and 300 ms after StartWatch() log 120 and 180.
        /// </summary>
        public void PrintWatch(string watchName)
        {
            if (!IsPrintUIStopWatch && !IsPrintScneStopWatch) return;
            LogWarning(watchName, "运行时间：", _stopwatch.ElapsedMilliseconds, "毫秒");

            _stopwatch.Reset();
            _stopwatch.Start();

        }





        /// <summary>
        /// Returns the elapsed milliseconds, or -1 when a gate blocks the call or the type has no
        /// stopwatch. It also feeds _watchLogList and, for the four UI stage markers, the per-UI
        /// report.
        /// </summary>
        public long PrintWatch(StopWatchType stopWatchType, string watchName)
        {
            if (!IsPrintUIStopWatch && stopWatchType == StopWatchType.UI) return -1;//是不是打印UIStopWatch
            if (!IsPrintScneStopWatch && (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)) return -1;//是不是打印场景
            if (!IsPrintUIStopWatch && stopWatchType == StopWatchType.Monitoring) return -1; //暂时由UI统计的开关控制

            if (!_stopwatchDict.TryGetValue(stopWatchType, out var stopwatch)) return -1;

            string watchInfo = string.Empty;
            // The elapsed time is read once here, so the return value and the report field match
            // the time before any reset below.
            long ReadTime = stopwatch.ElapsedMilliseconds;
            // Built while watchInfo is still empty. The line stored in _watchLogList is therefore
            // this timestamped prefix followed by watchInfo.
            string message = StringUtils.LinkText("D/[StopWatchLog]:", DateTime.Now.ToString("dd HH:mm:ss fff", CultureInfo.InvariantCulture), ":", StringUtils.LinkText(watchInfo));
            // UI and scene types are lapped (logged, then restarted from zero). Monitoring is
            // logged and keeps running. AssetBuildPipeLine never gets here because it has no
            // stopwatch.
            switch (stopWatchType)
            {
                case StopWatchType.UI:
                case StopWatchType.PreloadScene:
                case StopWatchType.PreloadSceneSingleDetail:
                    watchInfo = string.Format("{0}_类型,{1}运行时间：{2}毫秒", stopWatchType, watchName, stopwatch.ElapsedMilliseconds);
                    LogWarning(watchInfo);
                    stopwatch.Reset();
                    stopwatch.Start();
                    break;
                case StopWatchType.Monitoring:
                    watchInfo = string.Format("{0}_类型,{1}运行时间：{2}毫秒", stopWatchType, watchName, stopwatch.ElapsedMilliseconds);
                    LogWarning(watchInfo);
                    break;
            }


            if (!string.IsNullOrEmpty(watchInfo)) _watchLogList.Add(message + watchInfo);

            // Only names containing one of the four stage markers update a report; any other name
            // just returns the time.
            if (!watchName.Contains("CreateUIView:") &&
                !watchName.Contains("GetUIInject:") &&
                !watchName.Contains("instantiate:") &&
                !watchName.Contains("InitAfterShow:"))
            {
                return ReadTime;
            }
            // Stage numbers: 1 CreateUIView, 2 GetUIInject, 3 instantiate, 4 InitAfterShow. If
            // several markers appear, the last check that matches wins. Only that marker is
            // removed, so "instantiate:PayUI" gives stage 3 and uiName "PayUI".
            int watchNum = 0;
            string uiName = string.Empty;
            if (watchName.Contains("CreateUIView:"))
            {
                watchNum = 1;
                uiName = watchName.Replace("CreateUIView:", "");
            }//CreateUIView:SystemExitUI运行时间：209毫秒IsNotStatic:False

            if (watchName.Contains("GetUIInject:"))
            {
                watchNum = 2;
                uiName = watchName.Replace("GetUIInject:", "");
            }//GetUIInject:MainUILotteryResultUI运行时间：1355毫秒
            if (watchName.Contains("instantiate:"))
            {
                watchNum = 3;
                uiName = watchName.Replace("instantiate:", "");
            }//instantiate:PayUI运行时间：1343毫秒
            if (watchName.Contains("InitAfterShow:"))
            {
                watchNum = 4;
                uiName = watchName.Replace("InitAfterShow:", "");
            }//InitAfterShow:RaidsUI运行时间：29毫秒0

            if (watchNum == 0) return ReadTime;

            // Converts uiName to UIDefine.Name, falling back to TypeUtils' invalid value. The name
            // must have an entry in UIDefine.NameDefineDict, or the method logs an error and skips
            // the report.
            UIDefine.Name name = StringUtils.ToEnum<UIDefine.Name>(uiName, TypeUtils.GetEnumInvalid<UIDefine.Name>());
            if (!UIDefine.NameDefineDict.TryGetValue(name, out var value))
            {
                LogError(name, "没有定义类型");
                return ReadTime;
            }

            StopWatchPrefabPerReport report = null;
            // Updating an existing report sets only that stage's time. Stage 4 also marks the
            // report complete and remembers this UI as _lastUInameStr.
            if (_reports.TryGetValue(name.ToString(), out report))
            {
                switch (watchNum)
                {
                    case 1:
                        report.CreateUIviewTime = ReadTime;
                        break;
                    case 2:
                        report.UiInjectTime = ReadTime;
                        break;
                    case 3:
                        report.InstiateTime = ReadTime;
                        break;
                    case 4:
                        report.InitAfterShowTime = ReadTime;
                        report.IsFull = true;
                        _lastUInameStr = name.ToString();
                        break;
                }
            }
            else
            {
                // A new report starts with IsFull false. In this branch, stage 4 records the time
                // without changing IsFull.
                report = new StopWatchPrefabPerReport()
                {
                    IsFull = false
                };
                switch (watchNum)
                {
                    case 1:
                        report.CreateUIviewTime = ReadTime;
                        break;
                    case 2:
                        report.UiInjectTime = ReadTime;
                        break;
                    case 3:
                        report.InstiateTime = ReadTime;
                        break;
                    case 4:
                        report.InitAfterShowTime = ReadTime;
                        break;
                }
                _reports.Add(name.ToString(), report);
            }

            return ReadTime;
        }
        /// <summary>
        /// Logs the elapsed time and removes the entry without stopping it, so the next
        /// StartSingleStepWatch for this key gets a new stopwatch. A key that was never started is
        /// ignored.
        /// </summary>
        public void PrintSingleStepWatch(StopWatchType stopWatchType, string subType)
        {
            if (!IsPrintUIStopWatch && stopWatchType == StopWatchType.UI) return;//是不是打印UIStopWatch
            if (!IsPrintScneStopWatch && (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)) return;//是不是打印场景
            if (!IsPrintUIStopWatch && stopWatchType == StopWatchType.Monitoring) return; //暂时由UI统计的开关控制

            string fullKey = StringUtils.LinkText(stopWatchType.ToString(), subType);
            if (!_singleStepStopWatches.TryGetValue(fullKey, out var stopwatch)) return;
            LogWarning(subType, "运行时间：", stopwatch.ElapsedMilliseconds, "毫秒");

            _singleStepStopWatches.Remove(fullKey);
        }


        /// <summary>
        /// Reset already stops the stopwatch. It is left at zero and not running, unlike
        /// StartWatch(type), which restarts it.
        /// </summary>
        public void ResetWatch(StopWatchType stopWatchType)
        {
            if (!IsPrintUIStopWatch && stopWatchType == StopWatchType.UI) return;//是不是打印UIStopWatch
            if (!IsPrintScneStopWatch && (stopWatchType == StopWatchType.PreloadScene || stopWatchType == StopWatchType.PreloadSceneSingleDetail)) return;//是不是打印场景
            if (!IsPrintUIStopWatch && stopWatchType == StopWatchType.Monitoring) return; //暂时由UI统计的开关控制

            if (!_stopwatchDict.TryGetValue(stopWatchType, out var stopwatch)) return;
            stopwatch.Reset();
            stopwatch.Stop();

        }




        /// <summary>
        /// Returns the full paths of the archive files. It returns null when the zip folder is
        /// missing or listing it throws IOException, so callers must check for null.
        /// </summary>
        public string[] GetLogZipFiles()
        {
            string[] filePaths;

            try
            {
                filePaths = Directory.Exists(_logZipStorePath) ? Directory.GetFiles(_logZipStorePath) : null;
            }
            catch (IOException e)
            {
                LogManager.LogException(e);
                filePaths = null;
            }
            return filePaths;
        }

        /// <summary>
        /// Removes every file in the zip folder and then the folder itself. An IOException is
        /// logged and not rethrown.
        /// </summary>
        public void DeleteLogZipFiles()
        {
            try
            {
                DirectoryDelete(_logZipStorePath);
            }
            catch (IOException e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// A coroutine that must be driven by StartCoroutine, because it yields while
        /// LZMAFile.CompressAsync runs. The steps are: move the log folder, merge its files,
        /// compress, then put the archive in the zip folder and clean up.
        /// </summary>
        public IEnumerator CompressAllLogFiles()
        {
            // The folder is moved out first. New log lines go to a fresh log folder, which
            // OutPutLog recreates on its next write.
            string tempDirectory = MoveLogDirectory();
            string tempFile = MergeAllLogFileIntoOne(tempDirectory);

            // When no log folder existed, the merge returns an empty path and the coroutine ends
            // here.
            if (!File.Exists(tempFile)) yield break;

            // ChangeExtension replaces only the last ".log". For example, "yyyyMMddHHmmss.log"
            // becomes "yyyyMMddHHmmss.log.lzma".
            string destFile = Path.ChangeExtension(tempFile, "log.lzma");
            if (string.IsNullOrEmpty(destFile)) yield break;
            yield return LZMAFile.CompressAsync(tempFile, destFile, null);

            try
            {
                FileDelete(tempFile);
                FileMove(destFile, Path.Combine(_logZipStorePath, Path.GetFileName(destFile)));

                DirectoryDelete(tempDirectory);
                // The counters restart only after the rotated files have left the log folder. New
                // rotations then reuse _0, _1 and so on without clashing with older files.
                for (int i = 0; i < _logFileCount.Length; i++)
                {
                    _logFileCount[i] = 0;
                }
            }
            catch (IOException e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Shared by Log, LogInfo and LogDataInfo. Debug.Log triggers OutPutLog, which writes the
        /// file; the console callback then gets the same text.
        /// </summary>
        private void _Log(object message)
        {
            if (!IsShowLog) return;
            Debug.Log(message);
            AddLogInConsole(LogType.Log, message);
        }

        private void _LogWarning(object message)
        {
            if (!IsShowLog) return;
            Debug.LogWarning(message);
            AddLogInConsole(LogType.Warning, message);
        }

        private void _LogError(object message)
        {
            if (!IsShowLog) return;
            Debug.LogError(message);
            AddLogInConsole(LogType.Error, message);
        }

        /// <summary>
        /// Wrapping the text in an Exception makes Unity report it as LogType.Exception, so it
        /// lands in Exception.log. The console callback receives only the plain string.
        /// </summary>
        private void _LogException(string message)
        {
            if (!IsShowLog) return;
            Debug.LogException(new Exception(message));
            AddLogInConsole(LogType.Exception, message);
        }

        /// <summary>
        /// Handler for every Unity log message, including those raised by this class, so each of
        /// Log, Warning, Error, Assert and Exception ends up in its own file under _logStorePath.
        /// IO failures are logged as exceptions with this handler detached, so they reach Unity only.
        /// </summary>
        private void OutPutLog(string condition, string stackTrace, LogType type)
        {
            // Covers every file step. Only IOException is caught; other exception types propagate
            // to the caller.
            try
            {
                string time = DateTime.Now.ToString(CultureInfo.InvariantCulture);
                // Each entry is the invariant-culture time, the severity in brackets and the
                // message on one line, followed by the stack trace and a newline.
                string context = string.Format("{0} [{1}] {2}\n{3}\n", time, type, condition, stackTrace);
                switch (type)
                {
                    case LogType.Exception:
                    case LogType.Assert:
                    case LogType.Log:
                    case LogType.Warning:
                    case LogType.Error:
                        // The folder is recreated on each write because CompressAllLogFiles may
                        // have moved it away since the last one.
                        DirectoryCreate(_logStorePath);
                        FileAppendText(_logFilePath[(int)type], context);

                        // The size is checked after appending, so the entry that pushes the file
                        // past the limit is the last one in the rotated file.
                        FileInfo logFile = new FileInfo(_logFilePath[(int)type]);
                        if (logFile.Length > MathUtils.BytesPerMb)
                        {
                            // The rotated file sits beside it as "Error_0.log". The counter restarts
                            // at zero only after a successful compression pass, so an existing
                            // rotated file of the same name is deleted by FileMove.
                            string logPath = _logFilePath[(int)type];
                            FileMove(logPath, Path.Combine(Path.GetDirectoryName(logPath), Path.GetFileNameWithoutExtension(logPath) + "_" + _logFileCount[(int)type]++ + ".log"));
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (IOException e)
            {
                // Logged with this handler detached, so a file that keeps failing is not re-entered.
                Application.logMessageReceived -= OutPutLog;
                LogException(e);
                Application.logMessageReceived += OutPutLog;
            }
        }

        /// <summary>
        /// Only messages logged through this class's _Log* methods reach the callback, and only
        /// when IsShowLog was true.
        /// </summary>
        private void AddLogInConsole(LogType type, object linkedContent)
        {
            if (_addLogInConsoleDelegate == null) return;
            ConsoleLogData consoleLogData;
            consoleLogData.Type = type;
            consoleLogData.ConsoleLog = linkedContent;
            _addLogInConsoleDelegate(consoleLogData);
        }

        /// <summary>
        /// Gives the copy a unique name under temporaryCachePath. If the log folder does not exist,
        /// nothing is moved, but the path is still returned, and the merge then finds no folder. An
        /// IOException propagates to CompressAllLogFiles, where it is not caught.
        /// </summary>
        private string MoveLogDirectory()
        {
            try
            {
                string destDirName = Path.Combine(Application.temporaryCachePath, System.Guid.NewGuid().ToString());
                DirectoryMove(_logStorePath, destDirName);
                return destDirName;
            }
            catch (IOException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Appends every file of the folder, in name order, to one new temporary file and returns
        /// its path; an empty string when the folder does not exist.
        /// </summary>
        private string MergeAllLogFileIntoOne(string filePath)
        {
            string temExportFilePath = string.Empty;
            if (!Directory.Exists(filePath)) return temExportFilePath;
            string[] files = Directory.GetFiles(filePath);
            Array.Sort(files, StringComparer.Ordinal);
            // The using block closes the stream before the path is returned, so the file can be
            // compressed and deleted afterwards. FileStream.Name gives the full path.
            using (FileStream tempFile = GetTempFile())
            {
                temExportFilePath = tempFile.Name;
                foreach (string file in files)
                {
                    byte[] bytes = File.ReadAllBytes(file);
                    tempFile.Write(bytes, 0, bytes.Length);
                }
            }
            return temExportFilePath;
        }

        private void DirectoryCreate(string dirName)
        {
            if (!Directory.Exists(dirName))
            {
                Directory.CreateDirectory(dirName);
            }
        }

        /// <summary>
        /// Copies and then deletes rather than calling Directory.Move. Only top-level files are
        /// carried over.
        /// </summary>
        private void DirectoryMove(string sourceDirName, string destDirName)
        {
            if (!Directory.Exists(sourceDirName)) return;
            DirectoryCopy(sourceDirName, destDirName);
            DirectoryDelete(sourceDirName);
        }

        /// <summary>
        /// Top-level files only. CopyTo with overwrite false throws if the destination already has
        /// a file of that name; a destination named by a new GUID starts empty.
        /// </summary>
        private void DirectoryCopy(string sourceDirName, string destDirName)
        {
            if (!Directory.Exists(sourceDirName)) return;

            DirectoryInfo dirInfo = new DirectoryInfo(sourceDirName);

            if (!Directory.Exists(destDirName)) Directory.CreateDirectory(destDirName);

            FileInfo[] files = dirInfo.GetFiles();
            foreach (FileInfo file in files)
            {
                string tempPath = Path.Combine(destDirName, file.Name);
                file.CopyTo(tempPath, false);
            }
        }

        /// <summary>
        /// Directory.Delete without the recursive flag throws IOException if any subfolder remains,
        /// since only top-level files are removed first.
        /// </summary>
        private void DirectoryDelete(string dirName)
        {
            if (!Directory.Exists(dirName)) return;

            DirectoryInfo dirInfo = new DirectoryInfo(dirName);
            FileInfo[] files = dirInfo.GetFiles();

            for (int i = 0; i < files.Length; i++)
            {
                files[i].Delete();
            }
            Directory.Delete(dirName);
        }

        /// <summary>
        /// Does nothing when the source is missing, and replaces an existing destination. It
        /// creates the destination folder if needed, so a move into the zip folder works on first
        /// use.
        /// </summary>
        private void FileMove(string sourceFileName, string destFileName)
        {
            if (!File.Exists(sourceFileName)) return;
            if (File.Exists(destFileName)) FileDelete(destFileName);

            string destDienctory = Path.GetDirectoryName(destFileName);
            if (!Directory.Exists(destDienctory))
            {
                Directory.CreateDirectory(destDienctory);
            }

            // For the five live log files, this shares the lock with FileAppendText, so a move
            // never overlaps an append to the same file.
            object locker = GetLogLocker(sourceFileName);
            if (locker != null)
            {
                lock (locker)
                {
                    File.Move(sourceFileName, destFileName);
                }
            }
            else
            {
                File.Move(sourceFileName, destFileName);
            }
        }

        /// <summary>
        /// Takes the same per-file lock as FileMove and FileAppendText when the file is one of the
        /// live logs.
        /// </summary>
        private void FileDelete(string fileName)
        {
            if (!File.Exists(fileName)) return;

            object locker = GetLogLocker(fileName);
            if (locker != null)
            {
                lock (locker)
                {
                    File.Delete(fileName);
                }
            }
            else
            {
                File.Delete(fileName);
            }
        }

        /// <summary>
        /// File.AppendAllText creates the file if it is missing, so a fresh log folder needs only
        /// DirectoryCreate.
        /// </summary>
        private void FileAppendText(string fileName, string content)
        {

            object locker = GetLogLocker(fileName);
            if (locker != null)
            {
                lock (locker)
                {
                    File.AppendAllText(fileName, content);
                }
            }
            else
            {
                File.AppendAllText(fileName, content);
            }
        }

        /// <summary>
        /// _logStorePath ends in "/", so its GetDirectoryName is the log folder itself. For
        /// example, ".../log/Error.log" and ".../log/" both give ".../log". A rotated file such as
        /// "Error_0.log" has no key, so null is returned.
        /// </summary>
        private object GetLogLocker(string fileName)
        {
            object locker = null;
            if (!string.Equals(Path.GetDirectoryName(fileName), Path.GetDirectoryName(_logStorePath)))
            {
                return null;
            }

            string key = Path.GetFileName(fileName);
            if (_logFileLocker.TryGetValue(key, out locker))
            {
                return locker;
            }
            return null;
        }

        /// <summary>
        /// The name has one-second resolution, and FileInfo.Create truncates an existing file of
        /// that name. The caller owns the returned stream and must dispose it.
        /// </summary>
        private FileStream GetTempFile()
        {
            string tempLogName = Path.ChangeExtension(DateTime.Now.ToString("yyyyMMddHHmmss"), ".log");
            string tempFilePath = Path.Combine(Application.temporaryCachePath, tempLogName);
            FileInfo tempFile = new FileInfo(tempFilePath);
            return tempFile.Create();
        }


        /// <summary>
        /// Runs only while a print flag is set, and only the first time each UI name is seen. Later
        /// prefabs under the same name are ignored.
        /// </summary>
        public void AddatlasObjList(GameObject item, UIDefine.Name name)
        {
            if (!IsPrintUIStopWatch && !IsPrintScneStopWatch) return;
            if (!_atlasObjList.ContainsKey(name.ToString()))
            {
                _atlasObjList.Add(name.ToString(), item.name);
                GetObjAtlas(item, name);
            }
        }
        /// <summary>
        /// Only active child Images are scanned, because GetComponentsInChildren is called without
        /// includeInactive. Sprites whose names do not map to a SpriteId are skipped.
        /// </summary>
        public void GetObjAtlas(GameObject gameObject, UIDefine.Name name)
        {
            Image[] components = gameObject.GetComponentsInChildren<Image>();
            List<string> atliasNameList = new List<string>();
            foreach (Image image in components)
            {
                if (image.sprite != null && !string.IsNullOrEmpty(image.sprite.name))
                {
                    SpriteId spriteId = StringUtils.ToEnum<SpriteId>(image.sprite.name, TypeUtils.GetEnumInvalid<SpriteId>());
                    if (spriteId != TypeUtils.GetEnumInvalid<SpriteId>())
                    {
                        TableTemplateSprite con = ManagerMediator.DataManager.GetTableData<TableTemplateSprite>((int)spriteId);
                        if (con == null)
                        {
                            LogError("找不到图集", spriteId);
                            continue;
                        }

                        // The atlas name is the third "/" segment. For example, "a/b/c/d" gives
                        // "c". A path with fewer than three segments throws
                        // IndexOutOfRangeException.
                        string atlasName = (con.AtlasResourcePath.Split('/'))[2];
                        if (!atliasNameList.Contains(atlasName)) atliasNameList.Add(atlasName);

                    }

                }
            }
            // Every name gets a "+++" prefix. For example, atlases X and Y give "+++X+++Y".
            string joinedAtlasNames = string.Empty;
            foreach (string atliasName in atliasNameList)
            {
                joinedAtlasNames = joinedAtlasNames + "+++" + atliasName;
            }

            string message = "预设体名字:" + gameObject + "图集数量:" + atliasNameList.Count + "图集的名字:" + joinedAtlasNames;
            _watchLogList.Add(message);

            // An undefined UI name is only reported here; the report below is still created or
            // updated.
            if (!UIDefine.NameDefineDict.TryGetValue(name, out var value))
            {
                LogError(name, "没有定义类型");
            }

            StopWatchPrefabPerReport report = null;
            // An existing report keeps its stage timings and gains the atlas list, count and
            // prefab name.
            if (_reports.TryGetValue(name.ToString(), out report))
            {
                report.AtliasNameList = atliasNameList;
                report.AtlasCount = atliasNameList.Count;
                report.GameObjectName = gameObject.name;
            }
            else
            {
                report = new StopWatchPrefabPerReport()
                {
                    GameObjectName = gameObject.name,
                    AtliasNameList = atliasNameList,
                    AtlasCount = atliasNameList.Count
                };
                _reports.Add(name.ToString(), report);
            }
            LogWarning(message);

        }
        /// <summary>
        /// Writes watchLog.txt, then the report CSV, then the FPS table. Each of the first two
        /// writes has its own try, so one failing does not stop the other.
        /// </summary>
        public void outPutStopWatchLog()
        {
            try
            {
                FileUtils.WriteAllLines(PathUtils.CombinePath(_watchLogPath, _watchLogName + ".txt"), _watchLogList.ToArray());
                // The output folder path is logged at error level.
                LogError("watchLogPath == ", _watchLogPath);
            }
            catch (IOException e)
            {
                LogException(e);
            }

            try
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(StopWatchPrefabPerReport.GetFileHead());
                foreach (var report in _reports)
                {
                    stringBuilder.AppendLine(report.Value.GetFileContent());
                }
                FileUtils.WriteAllText(_watchLogPath + _watchLogName + ".csv", stringBuilder.ToString());
            }
            catch (IOException e)
            {
                LogException(e);
            }
            // Called outside any try, so an IOException from SaveFpsData reaches the caller.
            SaveFpsData();
        }

        /// <summary>
        /// Writes a tab-separated header, then each stored value as one line. Every exception is
        /// caught and logged, not only IOException.
        /// </summary>
        public void outPutDrawCallLog()
        {
            try
            {
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                string fileHead = "预设体名字\tsetPassCalls\tTotal DrawCall\tBatch\tStatic Batch DC\tStatic Batch\tDynamicBatch DC\tDynamicBatch\tTri\tVer\tAnimationsCout";
                stringBuilder.AppendLine(fileHead);
                foreach (System.Collections.DictionaryEntry item in DrawCallList)
                {
                    stringBuilder.AppendLine((string)item.Value);
                }
                FileUtils.WriteAllText(_watchLogPath + "DrawCallList.csv", stringBuilder.ToString());
            }
            catch (System.Exception e)
            {
                LogException(e);
            }
        }
        /// <summary>
        /// Builds two reports from every UI prefab under Resources "Prefabs/UIs": which prefabs use
        /// each sprite, and which sprite table entries no prefab uses.
        /// </summary>
        public void SpriteCollectionAllData()
        {

            // Starts with every table sprite whose name maps to a valid SpriteId. Sprites found in
            // prefabs are removed as they are seen.
            List<SpriteId> UnUsedSpriteIdList = new List<SpriteId>();
            var rowCount = ManagerMediator.DataManager.GetTableRowCount<TableTemplateSprite>();
            int TotalSpriteCount = 0;
            for (var i = 0; i < rowCount; i++)
            {
                TableTemplateSprite con = ManagerMediator.DataManager.GetTableDataByLine<TableTemplateSprite>(i);
                SpriteId spriteId = StringUtils.ToEnum<SpriteId>(con.SpriteName, TypeUtils.GetEnumInvalid<SpriteId>());
                if (spriteId != TypeUtils.GetEnumInvalid<SpriteId>())
                {
                    UnUsedSpriteIdList.Add(spriteId);
                }
            }

            Dictionary<string, List<string>> SpriteCollectionDict = new Dictionary<string, List<string>>();

            List<string> objFileList = PathUtils.GetFilesInDirectory(PathUtils.GetFullPathFromResourcePath("Prefabs/UIs"), "*.prefab", true);
            // With no prefab files found, an error is logged and neither CSV is written.
            if (objFileList == null || objFileList?.Count <= 0) { LogError("一个预设都没找到"); return; }
            foreach (string objName in objFileList)
            {
                GameObject prefab = Resources.Load(PathUtils.GetPathWithoutExtension(PathUtils.GetResourcePathFromFullPath(objName))) as GameObject;
                if (prefab != null)
                {
                    // Includes inactive children, unlike GetObjAtlas and AtlasCollectionAllData.
                    // Sprites on hidden Images therefore still count as used.
                    Image[] components = prefab.GetComponentsInChildren<Image>(true);
                    foreach (Image image in components)
                    {
                        if (image.sprite != null && !string.IsNullOrEmpty(image.sprite.name))
                        {
                            SpriteId spriteId = StringUtils.ToEnum<SpriteId>(image.sprite.name, TypeUtils.GetEnumInvalid<SpriteId>());
                            if (spriteId != TypeUtils.GetEnumInvalid<SpriteId>())
                            {
                                List<string> objNameList = null;
                                if (SpriteCollectionDict.TryGetValue(spriteId.ToString(), out objNameList))
                                {
                                    if (!objNameList.Contains(prefab.name)) objNameList.Add(prefab.name);
                                }
                                else
                                {
                                    objNameList = new List<string>() { prefab.name };
                                    SpriteCollectionDict.Add(spriteId.ToString(), objNameList);
                                }
                                //使用过的移除
                                if (UnUsedSpriteIdList.Contains(spriteId)) UnUsedSpriteIdList.Remove(spriteId);

                            }
                        }


                    }
                }
            }
            // Each row has the atlas name, sprite name, prefab count and then each prefab name,
            // separated by tabs. Sprites without a table row are logged and left out.
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            stringBuilder.AppendLine("所属图集\t图片名字\t预设体总数\t预设体名字\t");
            foreach (var item in SpriteCollectionDict)
            {
                SpriteId spriteId = StringUtils.ToEnum<SpriteId>(item.Key, TypeUtils.GetEnumInvalid<SpriteId>());
                TableTemplateSprite con = ManagerMediator.DataManager.GetTableData<TableTemplateSprite>((int)spriteId);
                if (con == null)
                {
                    LogError("找不到图集", spriteId);
                    continue;
                }
                string atlasName = (con.AtlasResourcePath.Split('/'))[2];
                string str = atlasName + "\t" + item.Key + "\t" + item.Value.Count;
                foreach (string prefabName in item.Value)
                {
                    str = str + "\t" + prefabName;
                }
                stringBuilder.AppendLine(str);
            }
            // AtlasCollectionAllData writes the same file name, so whichever of the two runs last
            // determines its contents.
            FileUtils.WriteAllText(_watchLogPath + "SpriteName.csv", stringBuilder.ToString());
            //未使用的Sprite
            stringBuilder = new StringBuilder();
            // The output is the count, then each unused sprite on its own line. When every sprite
            // is used, an empty file is still written.
            if (UnUsedSpriteIdList.Count > 0)
            {
                string str = UnUsedSpriteIdList.Count + "个尚未使用的图片\t";
                foreach (var item in UnUsedSpriteIdList)
                {
                    str = str + "\n" + item.ToString();
                }
                stringBuilder.AppendLine(str);

            }
            FileUtils.WriteAllText(_watchLogPath + "SpriteNotUse.csv", stringBuilder.ToString());

        }
        /// <summary>
        /// Samples are kept only while PlayCombatStatus is true. Each one is stored with its time
        /// offset from the start of combat.
        /// </summary>
        public void AddFPSData(float fps)
        {
            if (PlayCombatStatus)
            {
                _playCombatFpsData.Add(fps);
                _palyComboatFpsTime.Add(UnityEngine.Time.time - _oldTime);
            }
        }
        /// <summary>
        /// Setting true restarts the time base. For example, at Time.time 30, a sample added at
        /// 32.5 gets offset 2.5.
        /// </summary>
        public bool PlayCombatStatus
        {
            get { return _PlayCombatStatus; }
            set
            {
                _PlayCombatStatus = value;
                if (_PlayCombatStatus) _oldTime = Time.time;//新开战斗进来的时候把时间设置成当前时间
            }
        }
        /// <summary>
        /// Rows are written newest first by walking the lists backwards. The lists are not cleared,
        /// so a later call writes every sample again.
        /// </summary>
        public void SaveFpsData()
        {
            if (_playCombatFpsData.Count <= 0) return;
            string fpsStr = "本帧时间\t帧率\n";
            for (int i = _playCombatFpsData.Count - 1; i > -1; i--)
            {
                fpsStr = fpsStr + _palyComboatFpsTime[i] + "\t" + _playCombatFpsData[i] + "\n";
            }
            FileUtils.WriteAllText(_watchLogPath + "playCombatFpsData.csv", fpsStr);

        }
        /// <summary>
        /// Maps each atlas to the distinct prefabs whose active Images use one of its sprites, then
        /// writes atlas, prefab count and prefab names per row.
        /// </summary>
        public void AtlasCollectionAllData()
        {
            Dictionary<string, List<string>> AtlasCollectionDict = new Dictionary<string, List<string>>();

            List<string> objFileList = PathUtils.GetFilesInDirectory(PathUtils.GetFullPathFromResourcePath("Prefabs/UIs"), "*.prefab", true);
            if (objFileList == null || objFileList?.Count <= 0) { LogError("一个预设都没找到"); return; }
            foreach (string objName in objFileList)
            {
                GameObject prefab = Resources.Load(PathUtils.GetPathWithoutExtension(PathUtils.GetResourcePathFromFullPath(objName))) as GameObject;
                if (prefab != null)
                {
                    Image[] components = prefab.GetComponentsInChildren<Image>();
                    foreach (Image image in components)
                    {
                        if (image.sprite != null && !string.IsNullOrEmpty(image.sprite.name))
                        {
                            SpriteId spriteId = StringUtils.ToEnum<SpriteId>(image.sprite.name, TypeUtils.GetEnumInvalid<SpriteId>());
                            if (spriteId != TypeUtils.GetEnumInvalid<SpriteId>())
                            {
                                TableTemplateSprite con = ManagerMediator.DataManager.GetTableData<TableTemplateSprite>((int)spriteId);
                                if (con == null)
                                {
                                    LogError("找不到图集", spriteId);
                                    // A sprite with no table row is logged and only that Image is
                                    // skipped; the scan goes on.
                                    continue;
                                }

                                string atlasName = (con.AtlasResourcePath.Split('/'))[2];

                                List<string> objNameList = null;
                                if (AtlasCollectionDict.TryGetValue(atlasName, out objNameList))
                                {
                                    if (!objNameList.Contains(prefab.name)) objNameList.Add(prefab.name);
                                }
                                else
                                {
                                    objNameList = new List<string>() { prefab.name };
                                    AtlasCollectionDict.Add(atlasName, objNameList);
                                }

                            }
                        }


                    }
                }
            }
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            stringBuilder.AppendLine("图片名字\t预设体总数\t预设体名字\t");
            foreach (var item in AtlasCollectionDict)
            {
                string str = item.Key + "\t" + item.Value.Count;
                foreach (string prefabName in item.Value)
                {
                    str = str + "\t" + prefabName;
                }
                stringBuilder.AppendLine(str);
            }
            FileUtils.WriteAllText(_watchLogPath + "SpriteName.csv", stringBuilder.ToString());

        }
    }
}
